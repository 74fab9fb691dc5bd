/*
 * Unit tests of the static DALI helpers. They cover frame decoding into a description and address,
 * the group number taken from group bit masks, per-byte updates of a device config, and building
 * one gateway request (DaliCmdOnce) from a DaliCmdReq. Both bus commands and local reads of
 * channel properties are built. Device and channel state is static, so tests that build requests
 * call dalidev.InitConfig first.
 */
using System.Collections.Generic;
using FalconDemo.devRes;
using Xunit;

namespace KnxDali.Tests
{
    public class DaliDecodeTests
    {
        /// <summary>
        /// Per the DALI frame layout, 0x02FE is short address 1 (0x02 &gt;&gt; 1) with S=0, so the
        /// low byte is an arc power of 254. 0x03xx frames carry commands to address 1, where scene,
        /// group and query commands take their number from the low nibble (0x45 → scene 5, 0x7F →
        /// group 15). 0x8305 is a group frame for group 1, and 0xFF05 is a broadcast reported as
        /// address 0xFF. 0xB705 takes its address 2 from data byte 0x05 &gt;&gt; 1.
        /// </summary>
        [Theory]
        [InlineData(0xA100, false, 0, "TERMINATE")]
        [InlineData(0xB705, false, 2, "PROGRAM SHORT ADDRESS")]
        [InlineData(0x02FE, true, 1, "DIRECT ARC POWER(254)")]
        [InlineData(0x0310, true, 1, "go to scene (0)")]
        [InlineData(0x0345, true, 1, "store DTR as scene (5)")]
        [InlineData(0x0352, true, 1, "remove from scene (2)")]
        [InlineData(0x0367, true, 1, "add to group (7)")]
        [InlineData(0x037F, true, 1, "remove from goup (15)")]
        [InlineData(0x03B3, true, 1, "query scene level,scene (3)")]
        [InlineData(0x03E1, true, 1, "query application Ext. command.1)")]
        [InlineData(0x0390, true, 1, "QUERY STATUS")]
        [InlineData(0x8305, false, 1, "RECALL MAX LEVEL")]
        [InlineData(0xFF05, false, 0xFF, "RECALL MAX LEVEL")]
        [InlineData(0x0309, true, 1, "NOT DEFINE")]
        public void GetCmdDescDecodesEachKindOfFrame(int pFrame, bool pShortAddr, int pAddr, string pDesc)
        {
            DaliCmdDesc nDesc = dalidecode.get_cmd_desc((ushort)pFrame);
            Assert.Equal(pDesc, nDesc.nCmdDesc);
            Assert.Equal(pShortAddr, nDesc.nIsShortAddr);
            Assert.Equal(pAddr, nDesc.nAddr);
        }

        /// <summary>
        /// The lowest set bit wins. 0x04 is bit 2, giving group 2. Bit 1 of the high mask gives
        /// 8+1=9. A value of 0x100 in the low field counts as group 8. No bit set gives 0xFFFF.
        /// </summary>
        [Theory]
        [InlineData(0x04, 0x00, 2)]
        [InlineData(0x00, 0x02, 9)]
        [InlineData(0x100, 0x01, 8)]
        [InlineData(0x00, 0x00, 0xFFFF)]
        public void GetGroupNoTakesTheFirstGroupBit(int pGroup0_7, int pGroup8_15, int pGroupNo)
        {
            DEVICE_CONFIG nDevice = new DEVICE_CONFIG { nGroup0_7 = pGroup0_7, nGroup8_15 = pGroup8_15 };
            dalidecode.get_group_no(ref nDevice);
            Assert.Equal(pGroupNo, nDevice.nGroupNo);
        }

        [Fact]
        public void ConfigUpdateByIndexFollowsTheGatewaysByteOrder()
        {
            // nGroupNo starts at 0xFF, so the expected 13 proves it is recomputed. Index 10 sets
            // the high mask to 0x20 (bit 5), and 8+5=13.
            DEVICE_CONFIG nDevice = new DEVICE_CONFIG { nSceneLevel = new int[16], nGroupNo = 0xFF };
            byte[] nConfig = { 0x01, 0x06, 0x55, 0xC8, 0xFE, 0x55, 0xF0, 0xE0, 0x47, 0x00, 0x20, 0x80 };
            for (int i = 0; i < nConfig.Length; i++)
            {
                dalidecode.config_update_by_index(ref nDevice, i, nConfig[i]);
            }
            dalidecode.config_update_by_index(ref nDevice, 26, 0x33);
            dalidecode.config_update_by_index(ref nDevice, 27, 0x44);
            dalidecode.config_update_by_index(ref nDevice, 40, 0x44);
            // Index 8 (0x47) splits into fade time 4 from the high nibble and fade rate 7 from the
            // low nibble. Indices 11 to 26 are scenes 0 to 15, and indices 27 and 40 change
            // nothing.
            Assert.Equal(new[] { 1, 6, 0x55, 0xC8, 0xFE, 0x55, 0xF0, 0xE0, 4, 7, 0x20, 13 },
                new[] { nDevice.nBallastStatus, nDevice.nDeviceTye, nDevice.nPhysMinLevel, nDevice.nActualLevel, nDevice.nMaxLevel, nDevice.nMinLevel,
                    nDevice.nPowerOnLevel, nDevice.nSystemFailureLevel, nDevice.nFadeTime, nDevice.nFadeRate, nDevice.nGroup8_15, nDevice.nGroupNo });
            Assert.Equal(0x80, nDevice.nSceneLevel[0]);
            Assert.Equal(0x33, nDevice.nSceneLevel[15]);
        }

        /// <summary>
        /// Asserts that a request was built, so callers can use the returned DaliCmdOnce directly.
        /// </summary>
        static DaliCmdOnce Once(DaliCmdType pCmd, params byte[] pPara)
        {
            DaliCmdOnce nOnce = new DaliCmdOnce();
            Assert.True(dalicomm.CreateDaliOncebyDaliReq(new DaliCmdReq { nCmd = pCmd, nPara = pPara }, ref nOnce));
            return nOnce;
        }

        [Fact]
        public void GatewayRequestsWaitForTheirFinishCode()
        {
            dalidev.InitConfig();
            // Querying with 0xFF 0xFF sends 02 FF FF to property 205 and waits up to 120 counts
            // for the query-many finish code. Querying address 3 waits for the query-one code.
            DaliCmdOnce nMany = Once(DaliCmdType.QueryDevice, 0xFF, 0xFF);
            Assert.Equal(new List<byte> { 0x02, 0xFF, 0xFF }, nMany.nRawCmd);
            Assert.Equal(205, nMany.nPropId);
            Assert.Equal(OPFinishCode.OPF_QUERY_MANY_Finished, nMany.ResultOP);
            Assert.Equal(120, nMany.nWaitCnt);
            Assert.Equal(OPFinishCode.OPF_QUERY_ONE_Finised, Once(DaliCmdType.QueryDevice, 3, 0xFF).ResultOP);
            // For ConfigSave, only the 0x82 first byte expects the group-config store code; the
            // other two cases wait for query-one.
            Assert.Equal(OPFinishCode.OPF_STORE_GRP_CFG_Finished, Once(DaliCmdType.ConfigSave, 0x82, 0x2B, 0x01).ResultOP);
            Assert.Equal(OPFinishCode.OPF_QUERY_ONE_Finised, Once(DaliCmdType.ConfigSave, 0x83, 0x80, 0x07).ResultOP);
            Assert.Equal(OPFinishCode.OPF_QUERY_ONE_Finised, Once(DaliCmdType.ConfigSave, 3, 0x40, 0xFE).ResultOP);
            Assert.Equal(OPFinishCode.OPF_TC_Finished, Once(DaliCmdType.TempControl, 0, 2, 0, 250).ResultOP);
            // Terminal sends the single byte 0xF3, which later tests look for in the printed
            // traffic.
            Assert.Equal(new List<byte> { 0xF3 }, Once(DaliCmdType.Terminal).nRawCmd);

            DaliCmdOnce nIdle = new DaliCmdOnce();
            // Idle yields no request, and the call returns false.
            Assert.False(dalicomm.CreateDaliOncebyDaliReq(new DaliCmdReq { nCmd = DaliCmdType.Idle }, ref nIdle));
        }

        [Fact]
        public void LocalReadsAddressTheChannelsProperties()
        {
            dalidev.InitConfig();
            // A local read sends no bus bytes: device 5 maps to property 207, element 6 (5+1),
            // count 1.
            DaliCmdOnce nStatus = Once(DaliCmdType.Local_BusDev, 5, 1);
            Assert.Null(nStatus.nRawCmd);
            Assert.Equal(new[] { 207, 6, 1 }, new[] { nStatus.nPropId, nStatus.nEleStartIndex, nStatus.nEleCnt });

            DaliCmdOnce nAbsent = new DaliCmdOnce();
            // Right after InitConfig this config read is refused. Once on channel 1 with device
            // 5's nDevStatus at 0, it is built as property 70, elements 1 to 27.
            Assert.False(dalicomm.CreateDaliOncebyDaliReq(new DaliCmdReq { nCmd = DaliCmdType.Local_DevConfig, nPara = new byte[] { 5, 0, 27 } }, ref nAbsent));

            dalidev.ChangeChannel(1);
            dalidev.mDaliDevConfig[5].nDevStatus = 0;
            DaliCmdOnce nConfig = Once(DaliCmdType.Local_DevConfig, 5, 0, 27);
            Assert.Equal(new[] { 70, 1, 27 }, new[] { nConfig.nPropId, nConfig.nEleStartIndex, nConfig.nEleCnt });
            Assert.Equal(202, Once(DaliCmdType.Local_OpResult).nPropId);
            // Resets the static channel and device state changed above for the tests that follow.
            dalidev.InitConfig();
        }
    }
}
