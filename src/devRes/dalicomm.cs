/*
 * Turns a Dali request into the parameters of one KNX property access, and supplies display labels
 * for Dali settings. CreateDaliOncebyDaliReq reads the active channel from dalidev and picks a
 * property ID for that channel from two-entry tables. For bus commands it packs the command byte
 * and parameters into a raw list; for local status reads it selects an element range instead. It
 * also sets the wait count, the wait interval and the finish code that ends the command. The
 * dictionaries map numeric settings to the strings shown for them, and each ends with a Not Change
 * entry.
 */
using FalconDemo;
using Knx.Bus.Common;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;

namespace FalconDemo.devRes
{
    /// <summary>
    /// Holds no per-call state; every value comes from the request, from the static tables below,
    /// or from dalidev's channel and device configuration.
    /// </summary>
    static class dalicomm
    {
        /// <summary>
        /// Property IDs per channel: index 0 is used when dalidev.DaliChn is 0 and index 1 when it
        /// is 1, so each table needs exactly two entries.
        /// </summary>
        public static byte[] PID_OP_STATUS = new byte[2]{ 201, 202};
        public static byte[] PID_BUS_STATUS = new byte[2] { 203, 204 };
        /// <summary>
        /// Within this class only CreateDaliOncebyDaliReq reads the request and device-list tables,
        /// while the operation and bus status tables are public.
        /// </summary>
        private static byte[] PID_REQ_STATUS = new byte[2] { 205, 206 };
        private static byte[] PID_DEVS_STATUS = new byte[2] { 207, 208 };

        /// <summary>
        /// Fills pOnceCmd from pReq and returns true, or returns false for a channel other than 0
        /// or 1, an unhandled command type, an undiscovered device or any exception. Because
        /// pOnceCmd is passed by ref, a false return after the channel check can leave it partly
        /// overwritten, so its contents only hold together on true.
        /// </summary>
        static public bool CreateDaliOncebyDaliReq(DaliCmdReq pReq, ref DaliCmdOnce pOnceCmd)
        {
            try
            {
                // The channel indexes every PID table, so anything but 0 or 1 is rejected before
                // pOnceCmd is touched.
                int nDaliChn = dalidev.DaliChn;
                if (nDaliChn < 0 || nDaliChn > 1)
                {
                    return false;
                }

                // Defaults for a single-element read starting at element 1 with wait count 0; the
                // cases below override only what differs.
                pOnceCmd.nEleStartIndex = 1;
                pOnceCmd.nEleCnt = 1;

                pOnceCmd.nWaitCnt = 0;

                pOnceCmd.nPDT = PropertyDataType.VariableLength;

                // A fresh list on each call, so a reused pOnceCmd never carries bytes from an
                // earlier request.
                pOnceCmd.nRawCmd = new List<byte>();
                // Relies on enum order: each command type declared before Local_BusDev is a bus
                // request whose raw bytes are the command type followed by the parameters, so
                // nRawCmd[1] is nPara[0] and nRawCmd[2] is nPara[1].
                if (pReq.nCmd < DaliCmdType.Local_BusDev)
                {
                    pOnceCmd.nPropId = PID_REQ_STATUS[nDaliChn];
                    pOnceCmd.nRawCmd.Add((byte)pReq.nCmd);
                    // A null parameter array leaves only the command byte; a case that then reads
                    // nRawCmd[1] or nRawCmd[2] throws and ends in the catch, returning false.
                    if (pReq.nPara != null)
                    {
                        for (int j = 0; j < pReq.nPara.Length; j++)
                        {
                            pOnceCmd.nRawCmd.Add(pReq.nPara[j]);
                        }
                    }
                }

                // Each case sets nWaitCnt, nWaitInterval and the OPFinishCode that counts as
                // completion; a case that sets none of them keeps wait count 0.
                switch (pReq.nCmd)
                {
                //vertual cmd
                    case DaliCmdType.SendOneCmd:
                        // SendOneCmd and ArcControl use 3 waits at interval 500 and finish on
                        // OPF_SEND_CMD; SaveScene and TempControl also use 3 waits but have their
                        // own finish codes, with SaveScene at interval 1000.
                        pOnceCmd.nWaitCnt = 3;
                        pOnceCmd.ResultOP = OPFinishCode.OPF_SEND_CMD;
                        pOnceCmd.nWaitInterval = 500;
                        break;
                    case DaliCmdType.SaveScene:
                        pOnceCmd.nWaitCnt = 3;
                        pOnceCmd.ResultOP = OPFinishCode.OPF_STORE_SCENE_Finished;
                        pOnceCmd.nWaitInterval = 1000;
                        break;
                    case DaliCmdType.TempControl:
                        pOnceCmd.nWaitCnt = 3;
                        pOnceCmd.ResultOP = OPFinishCode.OPF_TC_Finished;
                        pOnceCmd.nWaitInterval = 500;
                        break;
                    case DaliCmdType.ArcControl:
                        pOnceCmd.nWaitCnt = 3;
                        pOnceCmd.ResultOP = OPFinishCode.OPF_SEND_CMD;
                        pOnceCmd.nWaitInterval = 500;
                        break;
                    case DaliCmdType.Scene:
                        pOnceCmd.nWaitCnt = 3;
                        // nRawCmd[2] is the second parameter: nPara {4, 130} gives 130 >= 128 and
                        // finishes on OPF_STORE_SCENE_Finished, while {4, 3} finishes on
                        // OPF_SEND_CMD.
                        if (pOnceCmd.nRawCmd[2] >= 128)            //查询场景
                        {
                            pOnceCmd.ResultOP = OPFinishCode.OPF_STORE_SCENE_Finished;
                        }
                        else                                                        //改变场景
                        {
                            pOnceCmd.ResultOP = OPFinishCode.OPF_SEND_CMD;
                        }
                        pOnceCmd.nWaitInterval = 500;
                        break;
                    case DaliCmdType.AssignShortAddr:
                        // Address assignment gets by far the largest allowance, 480 waits at
                        // interval 1000, and ends only on the many-device finish code.
                        pOnceCmd.nWaitCnt = 480;
                        pOnceCmd.nWaitInterval = 1000;
                        pOnceCmd.ResultOP = OPFinishCode.OPF_QUERY_MANY_Finished;
                        break;
                    case DaliCmdType.QueryDevice:
                        //需要查询一个设备还是整条线
                        if (pOnceCmd.nRawCmd[1] > 63)               //整条线query
                        {
                            pOnceCmd.nWaitCnt = 120;
                            pOnceCmd.ResultOP = OPFinishCode.OPF_QUERY_MANY_Finished;
                        }
                        else                                        //单个query
                        {
                            pOnceCmd.nWaitCnt = 3;
                            pOnceCmd.ResultOP = OPFinishCode.OPF_QUERY_ONE_Finised;
                        }
                        pOnceCmd.nWaitInterval = 1000;
                        break;
                    case DaliCmdType.ChangeGroup:
                        pOnceCmd.nWaitCnt = 3;
                        pOnceCmd.ResultOP = OPFinishCode.OPF_QUERY_ONE_Finised;
                        pOnceCmd.nWaitInterval = 1000;
                        break;
                    case DaliCmdType.ConfigSave:
                        pOnceCmd.nWaitCnt = 3;
                        // The 128 test on the second parameter comes first, so it takes priority
                        // over the group test: nPara {130, 128} ends on OPF_QUERY_ONE_Finised,
                        // {130, 5} on OPF_STORE_GRP_CFG_Finished and {10, 5} on
                        // OPF_QUERY_ONE_Finised.
                        if (pOnceCmd.nRawCmd[2] == 128)               //如果查询到的值是128，那么就说明返回的是dali错误，结束操作       2013-2-5
                        {
                            pOnceCmd.ResultOP = OPFinishCode.OPF_QUERY_ONE_Finised;
                        }
                        else if (pOnceCmd.nRawCmd[1] >= 128)       //如果是查询群组
                        {
                            pOnceCmd.ResultOP = OPFinishCode.OPF_STORE_GRP_CFG_Finished;
                        }
                        else
                        {
                            pOnceCmd.ResultOP = OPFinishCode.OPF_QUERY_ONE_Finised;
                        }
                        pOnceCmd.nWaitInterval = 500;
                        break;
                //local cmd
                    case DaliCmdType.Local_OpResult:
                        // Local requests read a status property directly, so the raw list is
                        // dropped and the data type changes from VariableLength to Generic09,
                        // keeping element 1 and count 1.
                        pOnceCmd.nRawCmd = null;

                        pOnceCmd.nPDT = PropertyDataType.Generic09;
                        pOnceCmd.nPropId = PID_OP_STATUS[nDaliChn];
                        break;

                    // Same as the operation-result read, but from this channel's bus status
                    // property.
                    case DaliCmdType.Local_BusInfo:
                        pOnceCmd.nRawCmd = null;

                        pOnceCmd.nPDT = PropertyDataType.Generic09;
                        pOnceCmd.nPropId = PID_BUS_STATUS[nDaliChn];
                        break;

                    case DaliCmdType.Local_BusDev:
                        pOnceCmd.nRawCmd = null;

                        pOnceCmd.nPDT = PropertyDataType.Generic01;
                        pOnceCmd.nPropId = PID_DEVS_STATUS[nDaliChn];
                        // nPara[0] is a zero-based start and nPara[1] a count, so {0, 16} reads
                        // elements 1 to 16; a null or shorter nPara throws and returns false
                        // through the catch.
                        pOnceCmd.nEleStartIndex = (byte)(pReq.nPara[0] + 1);
                        pOnceCmd.nEleCnt = (byte)(pReq.nPara[1]);
                        break;

                    case DaliCmdType.Local_DevConfig:
                        pOnceCmd.nRawCmd = null;

                        //设备是否发现，未发现则不可读取
                        if (dalidev.mDaliDevConfig[(int)pReq.nPara[0]].nDevStatus > 240)
                        {
                            return false;
                        }

                        pOnceCmd.nPDT = PropertyDataType.Generic01;
                        // Each channel owns a block of 64 device properties: device 5 maps to
                        // property 6 on channel 0 and to 70 on channel 1, and nPara[1] and
                        // nPara[2] give the zero-based start and the count within it.
                        pOnceCmd.nPropId = pReq.nPara[0] + 1 + (64 * nDaliChn);
                        pOnceCmd.nEleStartIndex = (byte)(pReq.nPara[1] + 1);
                        pOnceCmd.nEleCnt = (byte)(pReq.nPara[2]);
                        break;

                    // Any command type without its own case is rejected here; Terminal is accepted
                    // with only the defaults set above.
                    default:
                        return false;
                    case DaliCmdType.Terminal:
                        break;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Display text for levels 0 to 254 as percentages, rising by roughly 2.8% per step from
        /// 0.100% at 1 to 100% at 254; 255 is labelled MASK, and key 256, outside any byte value,
        /// is the Not Change option.
        /// </summary>
        static public Dictionary<int, string> dicDT6CurveM = new Dictionary<int, string>()
        {
            {0,"0%"},
            {1,"0.100%"},
            {2,"0.103%"},
            {3,"0.106%"},
            {4,"0.109%"},
            {5,"0.112%"},
            {6,"0.115%"},
            {7,"0.118%"},
            {8,"0.121%"},
            {9,"0.124%"},
            {10,"0.128%"},
            {11,"0.131%"},
            {12,"0.135%"},
            {13,"0.139%"},
            {14,"0.143%"},
            {15,"0.147%"},
            {16,"0.151%"},
            {17,"0.155%"},
            {18,"0.159%"},
            {19,"0.163%"},
            {20,"0.168%"},
            {21,"0.173%"},
            {22,"0.177%"},
            {23,"0.182%"},
            {24,"0.187%"},
            {25,"0.193%"},
            {26,"0.198%"},
            {27,"0.203%"},
            {28,"0.209%"},
            {29,"0.215%"},
            {30,"0.221%"},
            {31,"0.227%"},
            {32,"0.233%"},
            {33,"0.24%"},
            {34,"0.246%"},
            {35,"0.253%"},
            {36,"0.26%"},
            {37,"0.267%"},
            {38,"0.275%"},
            {39,"0.282%"},
            {40,"0.29%"},
            {41,"0.298%"},
            {42,"0.306%"},
            {43,"0.315%"},
            {44,"0.324%"},
            {45,"0.332%"},
            {46,"0.342%"},
            {47,"0.351%"},
            {48,"0.361%"},
            {49,"0.371%"},
            {50,"0.381%"},
            {51,"0.392%"},
            {52,"0.402%"},
            {53,"0.414%"},
            {54,"0.425%"},
            {55,"0.437%"},
            {56,"0.449%"},
            {57,"0.461%"},
            {58,"0.474%"},
            {59,"0.487%"},
            {60,"0.501%"},
            {61,"0.515%"},
            {62,"0.529%"},
            {63,"0.543%"},
            {64,"0.559%"},
            {65,"0.574%"},
            {66,"0.59%"},
            {67,"0.606%"},
            {68,"0.623%"},
            {69,"0.64%"},
            {70,"0.658%"},
            {71,"0.676%"},
            {72,"0.695%"},
            {73,"0.714%"},
            {74,"0.734%"},
            {75,"0.754%"},
            {76,"0.775%"},
            {77,"0.796%"},
            {78,"0.819%"},
            {79,"0.841%"},
            {80,"0.864%"},
            {81,"0.888%"},
            {82,"0.913%"},
            {83,"0.938%"},
            {84,"0.964%"},
            {85,"0.991%"},
            {86,"1.018%"},
            {87,"1.047%"},
            {88,"1.076%"},
            {89,"1.105%"},
            {90,"1.136%"},
            {91,"1.167%"},
            {92,"1.2%"},
            {93,"1.233%"},
            {94,"1.267%"},
            {95,"1.302%"},
            {96,"1.338%"},
            {97,"1.375%"},
            {98,"1.413%"},
            {99,"1.452%"},
            {100,"1.492%"},
            {101,"1.534%"},
            {102,"1.576%"},
            {103,"1.62%"},
            {104,"1.665%"},
            {105,"1.711%"},
            {106,"1.758%"},
            {107,"1.807%"},
            {108,"1.857%"},
            {109,"1.908%"},
            {110,"1.961%"},
            {111,"2.015%"},
            {112,"2.071%"},
            {113,"2.128%"},
            {114,"2.187%"},
            {115,"2.248%"},
            {116,"2.31%"},
            {117,"2.374%"},
            {118,"2.44%"},
            {119,"2.507%"},
            {120,"2.577%"},
            {121,"2.648%"},
            {122,"2.721%"},
            {123,"2.797%"},
            {124,"2.874%"},
            {125,"2.954%"},
            {126,"3.035%"},
            {127,"3.119%"},
            {128,"3.206%"},
            {129,"3.294%"},
            {130,"3.386%"},
            {131,"3.479%"},
            {132,"3.576%"},
            {133,"3.675%"},
            {134,"3.776%"},
            {135,"3.881%"},
            {136,"3.988%"},
            {137,"4.099%"},
            {138,"4.212%"},
            {139,"4.329%"},
            {140,"4.449%"},
            {141,"4.572%"},
            {142,"4.698%"},
            {143,"4.828%"},
            {144,"4.962%"},
            {145,"5.099%"},
            {146,"5.24%"},
            {147,"5.385%"},
            {148,"5.535%"},
            {149,"5.688%"},
            {150,"5.845%"},
            {151,"6.007%"},
            {152,"6.173%"},
            {153,"6.344%"},
            {154,"6.52%"},
            {155,"6.7%"},
            {156,"6.886%"},
            {157,"7.076%"},
            {158,"7.272%"},
            {159,"7.473%"},
            {160,"7.68%"},
            {161,"7.893%"},
            {162,"8.111%"},
            {163,"8.336%"},
            {164,"8.567%"},
            {165,"8.804%"},
            {166,"9.047%"},
            {167,"9.298%"},
            {168,"9.555%"},
            {169,"9.82%"},
            {170,"10.091%"},
            {171,"10.371%"},
            {172,"10.658%"},
            {173,"10.953%"},
            {174,"11.256%"},
            {175,"11.568%"},
            {176,"11.888%"},
            {177,"12.217%"},
            {178,"12.555%"},
            {179,"12.902%"},
            {180,"13.26%"},
            {181,"13.627%"},
            {182,"14.004%"},
            {183,"14.391%"},
            {184,"14.79%"},
            {185,"15.199%"},
            {186,"15.62%"},
            {187,"16.052%"},
            {188,"16.496%"},
            {189,"16.953%"},
            {190,"17.422%"},
            {191,"17.905%"},
            {192,"18.4%"},
            {193,"18.909%"},
            {194,"19.433%"},
            {195,"19.971%"},
            {196,"20.524%"},
            {197,"21.092%"},
            {198,"21.675%"},
            {199,"22.275%"},
            {200,"22.892%"},
            {201,"23.526%"},
            {202,"24.177%"},
            {203,"24.846%"},
            {204,"25.534%"},
            {205,"26.241%"},
            {206,"26.967%"},
            {207,"27.713%"},
            {208,"28.48%"},
            {209,"29.269%"},
            {210,"30.079%"},
            {211,"30.911%"},
            {212,"31.767%"},
            {213,"32.646%"},
            {214,"33.55%"},
            {215,"34.479%"},
            {216,"35.433%"},
            {217,"36.414%"},
            {218,"37.422%"},
            {219,"38.457%"},
            {220,"39.522%"},
            {221,"40.616%"},
            {222,"41.74%"},
            {223,"42.895%"},
            {224,"44.083%"},
            {225,"45.303%"},
            {226,"46.557%"},
            {227,"47.846%"},
            {228,"49.17%"},
            {229,"50.531%"},
            {230,"51.93%"},
            {231,"53.367%"},
            {232,"54.844%"},
            {233,"56.362%"},
            {234,"57.922%"},
            {235,"59.526%"},
            {236,"61.173%"},
            {237,"62.866%"},
            {238,"64.607%"},
            {239,"66.395%"},
            {240,"68.233%"},
            {241,"70.121%"},
            {242,"72.062%"},
            {243,"74.057%"},
            {244,"76.107%"},
            {245,"78.213%"},
            {246,"80.378%"},
            {247,"82.603%"},
            {248,"84.889%"},
            {249,"87.239%"},
            {250,"89.654%"},
            {251,"92.135%"},
            {252,"94.686%"},
            {253,"97.307%"},
            {254,"100%"},
            {255,"MASK"},
            {256,"Not Change"},
        };

        /// <summary>
        /// Fade-time labels for codes 0 to 15, each step about √2 times the last (1.0s, 1.4s, 2.0s,
        /// 2.8s), with 16 as Not Change.
        /// </summary>
        static public Dictionary<int,string> dicFadeTime = new Dictionary<int,string>()
        {
            {0, "<0.7s"},
            {1, "0.7s"},
            {2, "1.0s"},
            {3, "1.4s"},
            {4, "2.0s"},
            {5, "2.8s"},
            {6, "4.0s"},
            {7, "5.6s"},
            {8, "8.0s"},
            {9, "11.3s"},
            {10, "16s"},
            {11, "22.6s"},
            {12, "32s"},
            {13, "45.2s"},
            {14, "64s"},
            {15, "90.5s"},
            {16, "Not Change"},
        };

        /// <summary>
        /// Fade-rate labels for codes 1 to 15, halving every two steps (358, 179, 89 steps per
        /// second), with 0 labelled NotUse and 16 as Not Change.
        /// </summary>
        static public Dictionary<int, string> dicFadeRate = new Dictionary<int, string>()
        {
            {0, "NotUse"},
            {1, "358 Steps/s"},
            {2, "253 Steps/s"},
            {3, "179 Steps/s"},
            {4, "127 Steps/s"},
            {5, "89 Steps/s"},
            {6, "63 Steps/s"},
            {7, "45 Steps/s"},
            {8, "32 Steps/s"},
            {9, "22 Steps/s"},
            {10, "16 Steps/s"},
            {11, "11.2 Steps/s"},
            {12, "7.9 Steps/s"},
            {13, "5.6 Steps/s"},
            {14, "4.0 Steps/s"},
            {15, "2.8 Steps/s"},
            {16, "Not Change"},
        };

        /// <summary>
        /// Labels for scenes 0 to 15, with key 16 as Not Change; indexing any of these dictionaries
        /// with a missing key throws KeyNotFoundException.
        /// </summary>
        static public Dictionary<int, string> dicScene = new Dictionary<int, string>()
        {
            {0,"sceneNo.0"},
            {1,"sceneNo.1"},
            {2,"sceneNo.2"},
            {3,"sceneNo.3"},
            {4,"sceneNo.4"},
            {5,"sceneNo.5"},
            {6,"sceneNo.6"},
            {7,"sceneNo.7"},
            {8,"sceneNo.8"},
            {9,"sceneNo.9"},
            {10,"sceneNo.10"},
            {11,"sceneNo.11"},
            {12,"sceneNo.12"},
            {13,"sceneNo.13"},
            {14,"sceneNo.14"},
            {15,"sceneNo.15"},
            {16,"Not Change"},
        };

        /// <summary>
        /// Labels for groups 0 to 15 plus two actions, 16 labelled Remove and 17 Not Change, so
        /// this table has one entry more than the scene table.
        /// </summary>
        static public Dictionary<int, string> dicGroup = new Dictionary<int, string>()
        {
            {0,"groupNo.0"},
            {1,"groupNo.1"},
            {2,"groupNo.2"},
            {3,"groupNo.3"},
            {4,"groupNo.4"},
            {5,"groupNo.5"},
            {6,"groupNo.6"},
            {7,"groupNo.7"},
            {8,"groupNo.8"},
            {9,"groupNo.9"},
            {10,"groupNo.10"},
            {11,"groupNo.11"},
            {12,"groupNo.12"},
            {13,"groupNo.13"},
            {14,"groupNo.14"},
            {15,"groupNo.15"},
            {16,"Remove"},
            {17,"Not Change"},
        };
    }
}
