/*
 * Decodes 16-bit DALI frames into readable command descriptions and keeps per-device configuration
 * records up to date from query replies. get_cmd_desc sorts a frame into special commands, direct
 * arc power or indirect commands, and fills a DaliCmdDesc with type, address, parameter and text.
 * get_cmd_by_index and config_update_by_index map a position in a fixed query sequence to its
 * query command. config_update then stores the reply byte in the matching DEVICE_CONFIG field.
 * get_group_no and get_groupNo_by_query both reduce a group bitmap to the number of its lowest set
 * bit.
 */
using System;
using FalconDemo.knx;

namespace FalconDemo.devRes
{
    static class dalidecode
    {
        /// <summary>
        /// Shared result holder; get_cmd_desc replaces it with a new instance on every call, so no
        /// field carries over from an earlier call.
        /// </summary>
        static DaliCmdDesc mDaliCmd;

        /// <summary>
        /// The high byte carries the address or special-command code, and the low byte carries the
        /// command or level. Example 0x0A80: the top nibble 0 is not special, and bit 15 is clear.
        /// Bits 9 to 14 give 0x0A80/512 = 5, which is short address 5. Bit 8 is clear, so this is
        /// direct arc power with level 0x80, described as DIRECT ARC POWER(128).
        /// </summary>
        public static DaliCmdDesc get_cmd_desc(UInt16 pdata)
        {
            mDaliCmd = new DaliCmdDesc();
            UInt16 lCmd;
            // Only the top four bits decide whether the frame is a special command; frames from
            // 0xA000 to 0xBFFF take this branch and return early.
            lCmd = (UInt16)(pdata & 0xF000);
            if (lCmd == 0xA000 || lCmd == 0xB000)
            {
                mDaliCmd.nCmdType = DaliTelegramType.ADDR_CMD;
                // The whole high byte selects the special command; the low byte is decoded only
                // for the address-programming cases below.
                DALI_SPEC_CList lTmpDaliCmd = (DALI_SPEC_CList)(pdata/256&0xFF);
                // A high byte not listed here leaves nCmdDesc unset, while nCmdType is still
                // ADDR_CMD.
                switch (lTmpDaliCmd)
                {
                    case DALI_SPEC_CList.TERMINATE:
                        mDaliCmd.nCmdDesc = "TERMINATE";
                        break;
                    case DALI_SPEC_CList.DTR:
                        mDaliCmd.nCmdDesc = "DATA TRANSFER REGISTER (DTR)";
                        break;
                    case DALI_SPEC_CList.INITIALISE:
                        mDaliCmd.nCmdDesc = "INITIALISE";
                        break;
                    case DALI_SPEC_CList.RANDOMISE:
                        mDaliCmd.nCmdDesc = "RANDOMISE";
                        break;
                    case DALI_SPEC_CList.COMPARE:
                        mDaliCmd.nCmdDesc = "COMPARE";
                        break;
                    case DALI_SPEC_CList.WITHDRAW:
                        mDaliCmd.nCmdDesc = "WITHDRAW";
                        break;
                    case DALI_SPEC_CList.SEARCHADDRH:
                        mDaliCmd.nCmdDesc = "SEARCHADDRH";
                        break;
                    case DALI_SPEC_CList.SEARCHADDRM:
                        mDaliCmd.nCmdDesc = "SEARCHADDRM";
                        break;
                    case DALI_SPEC_CList.SEARCHADDRL:
                        mDaliCmd.nCmdDesc = "SEARCHADDRL";
                        break;
                    case DALI_SPEC_CList.PROG_SHORT_ADDR:
                        mDaliCmd.nCmdDesc = "PROGRAM SHORT ADDRESS";
                        // pdata/2 & 0x3F takes bits 1 to 6; a low byte of 0x0B gives 5.
                        mDaliCmd.nAddr = (byte)(pdata/2&0x3F);
                        break;
                    case DALI_SPEC_CList.VERIFY_SHORT_ADDR:
                        mDaliCmd.nCmdDesc = "VERIFY SHORT ADDRESS";
                        mDaliCmd.nAddr = (byte)(pdata/2&0x3F);
                        break;
                    case DALI_SPEC_CList.QUERY_SHORT_ADDR:
                        mDaliCmd.nCmdDesc = "QUERY SHORT ADDRESS";
                        break;
                }
                return mDaliCmd;
            }

            // This test comes before the bit-15 test because these frames also have bit 15 set.
            // Any frame from 0xFE00 up is reported with address 0xFF and not as a short address.
            if ((pdata & 0xFE00) == 0xFE00)
            {
                mDaliCmd.nIsShortAddr = false;
                mDaliCmd.nAddr = 0xFF;
            }
            else if ((pdata & 0x8000) > 0)
            {
                // With bit 15 set, the group number sits in bits 9 to 12. For example, 0x8600/512
                // = 67, and masking with 0xF gives group 3.
                mDaliCmd.nIsShortAddr = false;
                mDaliCmd.nAddr = pdata/512 & 0xF;
            }
            else
            {
                // With bit 15 clear, bits 9 to 14 hold the short address, 0 to 63.
                mDaliCmd.nIsShortAddr = true;
                mDaliCmd.nAddr = pdata/512 & 0x3F;
            } 
            // A clear bit 8 marks direct arc power, where the whole low byte is the level.
            if ((pdata & 0x100) < 1)
            {
                mDaliCmd.nCmdType = DaliTelegramType.DIRECT_CTRL;
                mDaliCmd.nPara = (byte)(pdata & 0xFF);
                mDaliCmd.nCmdDesc = "DIRECT ARC POWER("+mDaliCmd.nPara.ToString()+")";
                return mDaliCmd;
            }

            mDaliCmd.nCmdType = DaliTelegramType.INDIRECT_CTRL;
            
            // With bit 8 set, the low byte is the command. The ranged families are tested first
            // and each returns early; the fixed codes are left to the switch below.
            DALI_CList lCmd_Id = (DALI_CList)(pdata & 0xFF);
            if (lCmd_Id >= DALI_CList.GO_TO_SCENE_B && lCmd_Id <= DALI_CList.GO_TO_SCENE_E)
            {
                // Within each family the low nibble is reported as the parameter; a command byte
                // of 0x13 inside one of these ranges gives 3.
                mDaliCmd.nPara = (byte)((byte)lCmd_Id & 0xF);
                mDaliCmd.nCmdDesc = "go to scene (" + mDaliCmd.nPara.ToString() + ")";
                return mDaliCmd;
            }

            if (lCmd_Id >= DALI_CList.STORE_DTR_TO_SCENE_B && lCmd_Id <= DALI_CList.STORE_DTR_TO_SCENE_E)
            {
                mDaliCmd.nPara = (byte)((byte)lCmd_Id & 0xF);
                mDaliCmd.nCmdDesc = "store DTR as scene (" + mDaliCmd.nPara.ToString() + ")";
                return mDaliCmd;
            }

            if (lCmd_Id >= DALI_CList.REMOVE_FROM_SCENE_B && lCmd_Id <= DALI_CList.REMOVE_FROM_SCENE_E)
            {
                mDaliCmd.nPara = (byte)((byte)lCmd_Id & 0xF);
                mDaliCmd.nCmdDesc = "remove from scene (" + mDaliCmd.nPara.ToString() + ")";
                return mDaliCmd;
            }

            if (lCmd_Id >= DALI_CList.ADD_TO_GROUP_B && lCmd_Id <= DALI_CList.ADD_TO_GROUP_E)
            {
                mDaliCmd.nPara = (byte)((byte)lCmd_Id & 0xF);
                mDaliCmd.nCmdDesc = "add to group (" + mDaliCmd.nPara.ToString() + ")";
                return mDaliCmd;
            }

            if (lCmd_Id >= DALI_CList.REMOVE_FROM_GOURP_B && lCmd_Id <= DALI_CList.REMOVE_FROM_GOURP_E)
            {
                mDaliCmd.nPara = (byte)((byte)lCmd_Id & 0xF);
                mDaliCmd.nCmdDesc = "remove from goup (" + mDaliCmd.nPara.ToString() + ")";
                return mDaliCmd;
            }

            if (lCmd_Id >= DALI_CList.QUERY_SCENE_LEVEL_B && lCmd_Id <= DALI_CList.QUERY_SCENE_LEVEL_E)
            {
                mDaliCmd.nPara = (byte)((byte)lCmd_Id & 0xF);
                mDaliCmd.nCmdDesc = "query scene level,scene (" + mDaliCmd.nPara.ToString() + ")";
                return mDaliCmd;
            }

            if (lCmd_Id >= DALI_CList.QUERY_APP_EXT_CMD_B && lCmd_Id <= DALI_CList.QUERY_APP_EXT_CMD_E)
            {
                mDaliCmd.nPara = (byte)((byte)lCmd_Id & 0xF);
                mDaliCmd.nCmdDesc = "query application Ext. command." + mDaliCmd.nPara.ToString() + ")";
                return mDaliCmd;
            }

            // Casting to byte lets the raw command value match literal codes. Any code that is
            // neither listed nor in the ranges above is described as NOT DEFINE.
            switch ((byte) lCmd_Id)
            {
                case 0x0:
                    mDaliCmd.nCmdDesc = "OFF";
                    break;
                case 0x1:
                    mDaliCmd.nCmdDesc = "UP";
                    break;
                case 0x2:
                    mDaliCmd.nCmdDesc = "DOWN";
                    break;
                case 0x3:
                    mDaliCmd.nCmdDesc = "STEP UP";
                    break;
                case 0x4:
                    mDaliCmd.nCmdDesc = "STEP DOWN";
                    break;
                case 0x5:
                    mDaliCmd.nCmdDesc = "RECALL MAX LEVEL";
                    break;
                case 0x6:
                    mDaliCmd.nCmdDesc = "RECALL MIN LEVEL";
                    break;
                case 0x7:
                    mDaliCmd.nCmdDesc = "STEP DOWN AND OFF";
                    break;
                case 0x8:
                    mDaliCmd.nCmdDesc = "ON AND STEP UP";
                    break;
                case 0x20:
                    mDaliCmd.nCmdDesc = "RESET";
                    break;
                case 0x21:
                    mDaliCmd.nCmdDesc = "STORE ACTUAL LEVEL IN THE DTR";
                    break;
                case 0x2A:
                    mDaliCmd.nCmdDesc = "STORE THE DTR AS MAX LEVEL";
                    break;
                case 0x2B:
                    mDaliCmd.nCmdDesc = "STORE THE DTR AS MIN LEVEL";
                    break;
                case 0x2C:
                    mDaliCmd.nCmdDesc = "STORE THE DTR AS SYSTEM FAILURE LEVEL";
                    break;
                case 0x2D:
                    mDaliCmd.nCmdDesc = "STORE THE DTR AS POWER ON LEVEL";
                    break;
                case 0x2E:
                    mDaliCmd.nCmdDesc = "STORE THE DTR AS FADE TIME";
                    break;
                case 0x2F:
                    mDaliCmd.nCmdDesc = "TORE THE DTR AS FADE RATE";
                    break;
                case 0x80:
                    mDaliCmd.nCmdDesc = "STORE DTR AS SHORT ADDRESS";
                    break;
                case 0x90:
                    mDaliCmd.nCmdDesc = "QUERY STATUS";
                    break;
                case 0x91:
                    mDaliCmd.nCmdDesc = "QUERY BALLAST";
                    break;
                case 0x92:
                    mDaliCmd.nCmdDesc = "QUERY LAMP FAILURE";
                    break;
                case 0x93:
                    mDaliCmd.nCmdDesc = "QUERY LAMP POWER ON";
                    break;
                case 0x94:
                    mDaliCmd.nCmdDesc = "QUERY LIMIT ERROR";
                    break;
                case 0x95:
                    mDaliCmd.nCmdDesc = "QUERY RESET STATE";
                    break;
                case 0x96:
                    mDaliCmd.nCmdDesc = "QUERY MISSING SHORT ADDRESS";
                    break;
                case 0x97:
                    mDaliCmd.nCmdDesc = "QUERY VERSION NUMBER";
                    break;
                case 0x98:
                    mDaliCmd.nCmdDesc = "QUERY CONTENT DTR ";
                    break;
                case 0x99:
                    mDaliCmd.nCmdDesc = "QUERY DEVICE TYPE";
                    break;
                case 0x9A:
                    mDaliCmd.nCmdDesc = "QUERY PHYSICAL MINIMUM LEVEL";
                    break;
                case 0x9B:
                    mDaliCmd.nCmdDesc = "QUERY POWER FAILURE";
                    break;
                case 0xA0:
                    mDaliCmd.nCmdDesc = "QUERY ACTUAL LEVEL";
                    break;
                case 0xA1:
                    mDaliCmd.nCmdDesc = "QUERY MAX LEVEL";
                    break;
                case 0xA2:
                    mDaliCmd.nCmdDesc = "QUERY MIN LEVEL";
                    break;
                case 0xA3:
                    mDaliCmd.nCmdDesc = "QUERY POWER ON LEVEL";
                    break;
                case 0xA4:
                    mDaliCmd.nCmdDesc = "QUERY SYSTEM FAILURE LEVEL";
                    break;
                case 0xA5:
                    mDaliCmd.nCmdDesc = "QUERY FADE TIME / FADE RATE";
                    break;
                case 0xC0:
                    mDaliCmd.nCmdDesc = "QUERY GROUPS 0-7";
                    break;
                case 0xC1:
                    mDaliCmd.nCmdDesc = "QUERY GROUPS 8-15";
                    break;
                case 0xC2:
                    mDaliCmd.nCmdDesc = "QUERY RANDOM ADDRESS (H)";
                    break;
                case 0xC3:
                    mDaliCmd.nCmdDesc = "QUERY RANDOM ADDRESS (M)";
                    break;
                case 0xC4:
                    mDaliCmd.nCmdDesc = "QUERY RANDOM ADDRESS (L)";
                    break;

                default:
                    mDaliCmd.nCmdDesc = "NOT DEFINE";
                    break;
            }

            return mDaliCmd;
        }

        /// <summary>
        /// Sets nGroupNo to the lowest-numbered group the device belongs to, checking groups 0 to 7
        /// before 8 to 15. Example: nGroup0_7 = 0x0C gives group 2, while nGroup0_7 = 0 with
        /// nGroup8_15 = 0x01 gives group 8. When neither half yields a set bit, nGroupNo becomes
        /// 0xFFFF.
        /// </summary>
        public static void get_group_no(ref DEVICE_CONFIG pDev)
        {
            int[] mc8BitMask = new int[8] {0x1, 0x2, 0x4, 0x8, 0x10, 0x20, 0x40, 0x80};
            // Values of 0x100 or more are not read as an 8-bit bitmap, so this half is skipped.
            if (pDev.nGroup0_7 < 0x100)
            {
                for (int i = 0; i < 8; i++)
                {
                    if ((pDev.nGroup0_7 & mc8BitMask[i]) > 0)
                    {
                        pDev.nGroupNo = i;
                        return;
                    }
                }
            }

            if (pDev.nGroup8_15 < 0x100)
            {
                for (int i = 0; i < 8; i++)
                {
                    if ((pDev.nGroup8_15 & mc8BitMask[i]) > 0)
                    {
                        pDev.nGroupNo = i + 8;
                        return;
                    }
                }
            }

            pDev.nGroupNo = 0xFFFF; 
        }

        /// <summary>
        /// Fixed order of configuration queries, read by position. Entries 0 to 10 are single
        /// queries, and 11 to 26 run from QUERY_SCENE_LEVEL_B to QUERY_SCENE_LEVEL_E. The remaining
        /// 13 entries are CALL_OFF placeholders, which config_update_by_index treats as nothing to
        /// do.
        /// </summary>
        private static DALI_CList[] mConfigMap = new DALI_CList[40]  
        {
            DALI_CList.QUERY_BALLAST                ,
            DALI_CList.QUERY_DEVICE_TYPE            ,
            DALI_CList.QUERY_PHYS_MIN_LEVEL         ,
            DALI_CList.QUERY_ACTUAL_LEVEL           ,
            DALI_CList.QUERY_MAX_LEVEL              ,
            DALI_CList.QUERY_MIN_LEVEL              ,
            DALI_CList.QUEYR_POWER_ON_LEVEL         ,
            DALI_CList.QUERY_SYSTEM_FAILURE_LEVEL   ,
            DALI_CList.QUERY_FADE_TIME_RATE         ,
            DALI_CList.QUERY_GROUP_0_7              ,
            DALI_CList.QUERY_GROUP_8_15             ,
            DALI_CList.QUERY_SCENE_LEVEL_B          ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 1      ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 2      ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 3      ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 4      ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 5      ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 6      ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 7      ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 8      ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 9      ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 10     ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 11     ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 12     ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 13     ,
            DALI_CList.QUERY_SCENE_LEVEL_B + 14     ,
            DALI_CList.QUERY_SCENE_LEVEL_E          ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     ,
            DALI_CList.CALL_OFF                     
        };

        /// <summary>
        /// Indices of 32 or more return CALL_OFF without touching the table. Indices 27 to 31 reach
        /// CALL_OFF entries in it, and a negative index throws IndexOutOfRangeException.
        /// </summary>
        public static DALI_CList get_cmd_by_index(int pindex)
        {
            if (pindex >= 32)
            {
                return DALI_CList.CALL_OFF;
            }
            else
            {
                return mConfigMap[pindex];
            }
        }

        /// <summary>
        /// Masks for bits 0 to 7, scanned in order by get_groupNo_by_query so the lowest set bit
        /// wins.
        /// </summary>
        private static byte[] mc8BitMask = new byte[8]   
        {
            0x01,0x02,0x04,0x08,0x10,0x20,0x40,0x80
        };

        /// <summary>
        /// Stores one reply byte in the field that the given query command fills. Commands that are
        /// neither listed nor in the scene range leave the record unchanged. pDevice is passed by
        /// ref so the updates land in the caller's variable.
        /// </summary>
        public static void config_update(ref DEVICE_CONFIG pDevice, DALI_CList pCmd, byte pData)
        {
            switch (pCmd)
            {
                case DALI_CList.QUERY_ACTUAL_LEVEL:
                    pDevice.nActualLevel = pData;
                    break;
                case DALI_CList.QUEYR_POWER_ON_LEVEL:
                    pDevice.nPowerOnLevel = pData;
                    break;
                case DALI_CList.QUERY_SYSTEM_FAILURE_LEVEL:
                    pDevice.nSystemFailureLevel = pData;
                    break;
                case DALI_CList.QUERY_BALLAST:
                    pDevice.nBallastStatus = pData;
                    break;
                case DALI_CList.QUERY_STATUS:
                    pDevice.nDevStatus = pData;
                    break;
                case DALI_CList.QUERY_MIN_LEVEL:
                    pDevice.nMinLevel = pData;
                    break;
                case DALI_CList.QUERY_MAX_LEVEL:
                    pDevice.nMaxLevel = pData;
                    break;
                // The raw bitmap is always kept, but nGroupNo moves to the lowest set bit only
                // when some bit is set; a zero reply leaves the previous group number. When both
                // bitmaps have bits set, whichever query is applied last decides nGroupNo.
                case DALI_CList.QUERY_GROUP_0_7:
                    pDevice.nGroup0_7 = pData;
                    int lgrpinx = get_groupNo_by_query(pData);
                    if (lgrpinx < 8)
                    {
                        pDevice.nGroupNo = lgrpinx;
                    }
                    break;
                case DALI_CList.QUERY_GROUP_8_15:
                    pDevice.nGroup8_15 = pData;
                    int lgrpinx2 = get_groupNo_by_query(pData);
                    if (lgrpinx2 < 8)
                    {
                        // Bit i of the upper bitmap stands for group i + 8, so a reply of 0x04
                        // gives group 10.
                        pDevice.nGroupNo = lgrpinx2 + 8;
                    }
                    break;
                case DALI_CList.QUERY_DEVICE_TYPE:
                    pDevice.nDeviceTye = pData;
                    break;
                case DALI_CList.QUERY_FADE_TIME_RATE:
                    // The high nibble becomes the fade time and the low nibble the fade rate, so
                    // 0x47 gives time 4 and rate 7.
                    pDevice.nFadeTime = pData/16;
                    pDevice.nFadeRate = pData%16;
                    break;
                case DALI_CList.QUERY_PHYS_MIN_LEVEL:
                    pDevice.nPhysMinLevel = pData;
                    break;
            }
            // Scene queries are handled by range after the switch. The offset from
            // QUERY_SCENE_LEVEL_B is the array index, so QUERY_SCENE_LEVEL_B + 3 writes
            // nSceneLevel[3]. nSceneLevel must already be allocated, as InitOneChannel in dalidev
            // does with 16 slots.
            if (pCmd >= DALI_CList.QUERY_SCENE_LEVEL_B && pCmd <= DALI_CList.QUERY_SCENE_LEVEL_E)
            {
                int lSceneIndex = pCmd - DALI_CList.QUERY_SCENE_LEVEL_B;
                pDevice.nSceneLevel[lSceneIndex] = pData; 
            }
        }

        /// <summary>
        /// Returns the position of the lowest set bit (0x30 gives 4), or 0xFF when no bit is set;
        /// callers test for a result below 8.
        /// </summary>
        private static int get_groupNo_by_query(byte pdata)
        {
            for (int i = 0; i < 8; i++)
            {
                if ((pdata & mc8BitMask[i]) > 0)
                {
                    return i;
                }
            }
            return 0xFF;
        }

        /// <summary>
        /// Lets a caller apply replies by sequence position. Positions that map to CALL_OFF are
        /// ignored, so replies past the real queries are dropped.
        /// </summary>
        public static void config_update_by_index(ref DEVICE_CONFIG pDevice, int pIndex, byte pData)
        {
            DALI_CList lcmd = get_cmd_by_index(pIndex);
            if (lcmd == DALI_CList.CALL_OFF)
            {
                return;
            }
            config_update(ref pDevice, lcmd, pData);
        }
    }
}
