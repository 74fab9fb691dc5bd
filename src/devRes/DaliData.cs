using Knx.Bus.Common;

namespace FalconDemo.devRes
{
    /// <summary>
    /// DALI命令类型
    /// Direct_Ctrl:点对点直接控制命令
    /// Indirct_Ctrl:点对点间接控制命令
    /// Addr_Cmd:该地址表示广播命令进行发送
    /// Answer:单播接收命令
    /// </summary>  
    public enum DaliTelegramType
    {
        /// <summary>
        /// Values run 0 to 3 with no gaps, and DIRECT_CTRL is the zero default.
        /// </summary>
        DIRECT_CTRL = 0,
        INDIRECT_CTRL = 1,
        ADDR_CMD = 2,
        ANSWER = 3
    }
}
