/*
 * Issues DALI bus operations through dalibus.dali_cmd_request and asks for the affected devices'
 * configuration to be reread afterwards. Every operation except bus_Terminal goes through
 * bus_check, which shows a localized message and returns false when dalibus reports the bus as not
 * connected. Operations that change configuration follow their command with Local_BusDev and
 * Local_DevConfig requests for the affected addresses. A true result means the requests were
 * issued.
 */
using System.Collections.Generic;
using Knx.Bus.Common;
using System.Linq;
using Knx.Bus.Common.Configuration;
using System.Windows;
using System.Windows.Forms;
using FalconDemo.knx;
using FalconDemo.Model;

namespace FalconDemo.devRes
{
    static class dalireq
    {
        public static bool bus_query_device(byte pAddr,List<byte>pQCmd)
        {
            if (!bus_check())
                return false;
            List<byte> lData = new List<byte> { pAddr}; 
            lData.AddRange(pQCmd);
            dalibus.dali_cmd_request(DaliCmdType.QueryDevice, lData.ToArray());
            // An address above 63 refreshes all 64 device slots; otherwise only the queried
            // device's slot is refreshed.
            if (pAddr > 63)
            {
                lData = new List<byte> {0,64};
                dalibus.dali_cmd_request(DaliCmdType.Local_BusDev, lData.ToArray());
                for (byte i=0;i<64;i++)
                {
                    lData = new List<byte> { i, 0, 27 };
                    dalibus.dali_cmd_request(DaliCmdType.Local_DevConfig, lData.ToArray());
                }
            }
            else
            {
                lData = new List<byte> { pAddr,1 };
                dalibus.dali_cmd_request(DaliCmdType.Local_BusDev, lData.ToArray());
                lData = new List<byte> { pAddr, 0,27 };
                dalibus.dali_cmd_request(DaliCmdType.Local_DevConfig, lData.ToArray());
            }

            return true;
        }

        public static bool bus_assign_addr(byte pAssMode)
        {
            if (!bus_check())
                return false;
            byte[] lData = new byte[1] { pAssMode };
            dalibus.dali_cmd_request(DaliCmdType.AssignShortAddr, lData);
            lData = new byte[2] { 0, 64 };
            dalibus.dali_cmd_request(DaliCmdType.Local_BusDev, lData);
            // All 64 device entries are reread after the assignment request.
            for (byte i = 0; i < 64; i++)
            {
                lData = new byte[3] { i, 0, 27 };
                dalibus.dali_cmd_request(DaliCmdType.Local_DevConfig, lData);
            }

            return true;
        }

        public static bool bus_change_group(byte pAddr, byte pDestGroup)
        {
            if (!bus_check())
                return false;
            byte[] lData = new byte[2] { pAddr ,pDestGroup };
            dalibus.dali_cmd_request(DaliCmdType.ChangeGroup, lData);
            // After the group change, only a two-entry range starting at 9 is reread for the
            // device.
            bus_query_device_local(pAddr, 9, 2);
            return true;
        }

        public static bool bus_query_device_local(byte pAddr, byte pStart, byte pCnt)
        {
            if (!bus_check())
                return false;
            byte[] lData = new byte[2] { pAddr , 1 };
            dalibus.dali_cmd_request(DaliCmdType.Local_BusDev, lData);
            lData = new byte[3] { pAddr, pStart, pCnt };
            dalibus.dali_cmd_request(DaliCmdType.Local_DevConfig, lData);
            return true;
        }

        /// <summary>
        /// Stops at the first failure, so a disconnected bus produces one message, not 64.
        /// </summary>
        public static bool bus_query_device_local_all()
        {
            for (byte i = 0; i < 64; i++)
            {
                if (!bus_query_device_local(i, 0, 28))
                    return false;
            }
            return true;
        }

        public static bool bus_change_address(byte pAddr, byte pDestAddr)
        {
            if (!bus_check())
                return false;
            // The last byte is pDestAddr * 2 + 1, so destination 10 gives 21. Both the old and the
            // new address are refreshed afterwards.
            byte[] lData = new byte[3] { pAddr, 0x80, (byte)(pDestAddr * 2 + 1) };
            dalibus.dali_cmd_request(DaliCmdType.ConfigSave, lData);

            bus_query_device_local(pAddr, 0, 27);
            bus_query_device_local(pDestAddr, 0, 27);

            return true;
        }

        public static bool bus_config_store(byte pAddr, List<byte> pConfig)
        {
            if (!bus_check())
                return false;

            // Config bytes are sent in chunks of at most 8, each prefixed by the address, so 20
            // bytes go out as requests of 9, 9 and 5 bytes. An empty list sends nothing.
            int lCmdCount = 8;  // one telegram max 8 bytes
            for (int i = 0; i < pConfig.Count; i += lCmdCount)
            {
                List<byte> ldata = new List<byte>();
                ldata.Add(pAddr);
                ldata.AddRange(pConfig.Skip(i).Take(lCmdCount).ToList());
                dalibus.dali_cmd_request(DaliCmdType.ConfigSave, ldata.ToArray());
            }
            // Only addresses 0 to 63 have a device slot to refresh.
            if (pAddr < 64)
            {
                bus_query_device_local(pAddr, 0, 27);
            }
            return true;
        }

        public static bool bus_one_cmd(byte[] pConfig)
        {
            if (!bus_check())
                return false;
            dalibus.dali_cmd_request(DaliCmdType.SendOneCmd, pConfig);

            return true;
        }

        public static bool bus_arc_control(byte pAType, byte pAddr, byte pLevel)
        {
            if (!bus_check())
                return false;

            byte[] lData = new byte[3] { pAType, pAddr, pLevel };
            dalibus.dali_cmd_request(DaliCmdType.ArcControl, lData);

            return true;
        }

        public static bool bus_temperature_control(byte pAType, byte pAddr, byte pTcHi,byte pTcLo)
        {
            if (!bus_check())
                return false;

            byte[] lData = new byte[4] { pAType, pAddr, pTcHi, pTcLo };
            dalibus.dali_cmd_request(DaliCmdType.TempControl, lData);

            return true;
        }

        public static bool bus_recall_scene(byte pAType, byte pAddr,byte pSceneNo)
        {
            if (!bus_check())
                return false;
            // Scenes above 15 are rejected before anything is sent.
            if (pSceneNo > 15)
            {
                return false;
            }
            byte[] lData;
            // The first byte depends on pAType. A value of 0 gives pAddr * 2 + 1 (address 5
            // becomes 11), 1 adds 128 to that (address 3 becomes 135), and 2 uses 255. The second
            // byte is 16 plus the scene, so scene 4 gives 20. Any other pAType returns false
            // without sending.
            if (pAType == 0)
            {
                lData = new byte[4] { (byte)(pAddr*2+1), (byte)(16+pSceneNo), 0, 1 };    
            }
            else if (pAType == 1)
            {
                lData = new byte[4] { (byte)(pAddr*2+1+128), (byte)(16+pSceneNo), 0, 1 };   
            }
            else if(pAType == 2)
            {
                lData = new byte[4] { 255, (byte)(16+pSceneNo), 0, 1 };  
            }
            else
            {
                return false;
            }
            dalibus.dali_cmd_request(DaliCmdType.SendOneCmd, lData);

            return true;
        }

        public static bool bus_check()
        {
            if (!dalibus.DaliBusState)
            {
                System.Windows.Forms.MessageBox.Show(devlang.GetLangDesc("plsconnectdali"));
                return false;
            }
            return true;
        }

        public static void bus_Terminal()
        {
            // Skips bus_check, so Terminal is requested and no message is shown even when the bus
            // is reported as disconnected.
            dalibus.ClearWaitCmd();
            dalibus.dali_cmd_request(DaliCmdType.Terminal, null);
        } 

    }
}
