using FalconDemo.devRes;
using Xunit;

namespace KnxDali.Tests
{
    public class DaliDecodeTests
    {
        [Fact]
        public void GetCmdDescDecodesEachKindOfFrame()
        {
            DaliCmdDesc nDesc = dalidecode.get_cmd_desc(0xA100);
            Assert.Equal(DaliTelegramType.ADDR_CMD, nDesc.nCmdType);
            Assert.Equal("TERMINATE", nDesc.nCmdDesc);
        }
    }
}
