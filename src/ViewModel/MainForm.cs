/*
 * Hosts the DALI gateway tool: embeds three sub-forms in the tab pages, subscribes to KNX bus
 * events, decodes property responses into the shared dalidev.mDaliDevConfig array and sends menu
 * commands through dalireq and dalibus. A property response goes from knxbus.On_PropResult to
 * Knxbus_On_PropResult, then to the read or write path, and the decoders set nUpdateFlag on each
 * slot they change. Every 200 ms the designer's tm_Routinue tick pushes flagged slots to the
 * config and test forms, rebuilds the gateway list and refreshes the labels. Gateway scanning
 * sends a group write, and each broadcast reply adds an address that a later tick copies into
 * cb_DevList. MainForm_Load has to create the device array and the sub-forms before InitLanguage
 * runs, because language updates and timer ticks both use the sub-forms.
 */
using Knx.Bus.Common;
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using FalconDemo.knx;

using FalconDemo.subform;
using FalconDemo.devRes;

namespace FalconDemo.ViewModel
{
    public partial class MainForm : Form
    {
        public string m_nTotalDebugInfo;

        PubDef PubOperate = new PubDef();

        /// <summary>
        /// Device slots per channel: the size of mDaliDevConfig, the highest valid slot index is
        /// 63, and the divisor that maps a config property id to a channel.
        /// </summary>
        const int DALI_DEV_COUNT = 64;
        const int DALI_DEFAULT_CONFIG = 64;
        /// <summary>
        /// Config property ids 1..128 cover two channels of 64 devices: id minus 1, divided by 64,
        /// gives the channel and the remainder gives the slot, so id 70 is channel 1, slot 5.
        /// </summary>
        const byte PID_DEV1_CONFIG = 1;
        const byte PID_DEV128_CONFIG = 128;
        /// <summary>
        /// Each status kind comes as a channel-0/channel-1 pair of consecutive ids, so subtracting
        /// the first id of a pair gives 0 or 1.
        /// </summary>
        const byte PID_OP1_STATUS = 0xC9;
        const byte PID_OP2_STATUS = 0xCA;
        const byte PID_BUS1_STATUS = 0xCB;
        const byte PID_BUS2_STATUS = 0xCC;
        const byte PID_REQ1_STATUS = 0xCD;
        const byte PID_REQ2_STATUS = 0xCE;
        const byte PID_DEVS1_STATUS = 0xCF;
        const byte PID_DEVS2_STATUS = 0xD0;

        const int Dali_EachQueryCnt = 40;

        const int OP_ERR_ASS_Finished = 1;
        const int OP_ERR_ASS_QueryFast = 2;


        const int OP_ERR_CHGG_Add_Finised = 8;
        const int OP_ERR_CHGG_Remove_Finished = 9;

        const int OP_ERR_QUERY_ONE_Finised = 16;
        const int OP_ERR_QUERY_MANY_Finished = 17;

        const int OP_ERR_STORE_DEV_CFG_Finished = 36;
        const int OP_ERR_STORE_GRP_CFG_Finished = 37;
        const int OP_ERR_STORE_SCENE_Finished = 40;

        /// <summary>
        /// Reads and writes dalidev.TwoChannelConfig as JSON for config_save and config_read.
        /// </summary>
        json.DALI_CONFIG_SAVE mSaveConfig = new json.DALI_CONFIG_SAVE();
        /// <summary>
        /// Bus voltage/current text shown in tsl_BusInfo; set by dali_bus_info_resp and put back to
        /// "- / -" by RefeshLanguage whenever the DALI bus is disconnected.
        /// </summary>
        string nBusInfo = "- / -";
        /// <summary>
        /// Sub-forms shown inside the tab pages; form_dev_base_update_list and update_app_language
        /// call into them, so all three must exist before the first timer tick.
        /// </summary>
        private dev_config mformDevConfig;
        private dev_test mformDevTest;
        private dev_monitor mformDevMonitor;

        /// <summary>
        /// Filled by Knxbus_On_Broadcast; mGatewayCnt is the count last copied into cb_DevList, and
        /// update_gateway_list rebuilds the combo box only when the two differ.
        /// </summary>
        private List<IndividualAddress> mGatewayList = new List<IndividualAddress>();
        private int mGatewayCnt;

        /// <summary>
        /// Starts at 0xFFFF and is set from cb_DevList text on each change, or to 0 when that text
        /// does not parse.
        /// </summary>
        private IndividualAddress mCurrentGatewayAddr = 0xFFFF;
        /// <summary>
        /// Selected DALI channel, 0 or 1; config and device-status responses for the other channel
        /// are dropped.
        /// </summary>
        private byte CurrentChn = 0;

        public DEVICE_CONFIG[] mSavedDevConfig = new DEVICE_CONFIG[DALI_DEV_COUNT];
        public GROUP_CONFIG[] mSavedGrpConfig = new GROUP_CONFIG[16];
        public MainForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The order matters: the device array is built before the sub-forms so the first tick
        /// finds data, and InitLanguage comes last because update_app_language calls all three
        /// sub-forms.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // DEVICE_CONFIG_init runs after this and replaces dalidev.mDaliDevConfig with a new
            // 64-entry array.
            dalidev.InitConfig();
            // Disposes both bus objects when the window closes.
            this.FormClosing += MainForm_FormClosing;
            cb_DevList.TextChanged += cb_DevList_TextChanged;
            DEVICE_CONFIG_init();
            sub_form_init();
            KnxBus_EvenInit();
            InitLanguage();

        }
        /// <summary>
        /// 切换语言
        /// </summary>
        public void InitLanguage()
        {
            // Only the exact culture names "de-DE" and "zh-CN" are matched; any other name, for
            // example "de-AT" or "zh-TW", falls through to English.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "de-DE")
            {
                MultiLanguage.SetDefaultLanguage("de-DE");

                foreach (Form fm in Application.OpenForms)
                {
                    LoadAll(fm);
                }
                update_app_language("de-DE");
            }else if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "zh-CN")
            {
                MultiLanguage.SetDefaultLanguage("zh-CN");

                foreach (Form fm in Application.OpenForms)
                {
                    LoadAll(fm);
                }
                update_app_language("zh-CN");


            }
            else
            {
                MultiLanguage.SetDefaultLanguage("en-US");

                foreach (Form fm in Application.OpenForms)
                {
                    LoadAll(fm);
                }
                update_app_language("en-US");
            }
        }
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            knxbus.Dispose();
            dalibus.Dispose();
        }
        /// <summary>
        /// Splits a 16-bit address into 4-bit area, 4-bit line and 8-bit device: 0x1205 gives
        /// "1.2.5".
        /// </summary>
        public string PhysAddrToString(ushort pAddr)
        {
            return ((pAddr >> 12) & 0x0F).ToString() + '.' + ((pAddr>>8) &0x0F) +  '.' + (pAddr & 0xFF);
        }

        /// <summary>
        /// Inverse of PhysAddrToString: "1.2.5" gives 0x1000 + 0x200 + 5 = 0x1205. Fewer than three
        /// parts or a non-number returns -1, parts past the third are ignored, and parts are not
        /// masked, so a middle part above 15 carries into the area digits.
        /// </summary>
        public int StringToPhyAddr(string pString)
        {
            int nResult;
            try
            {
                string[] nSplit = pString.Split('.');
                nResult = int.Parse(nSplit[0]) * 0x1000 + int.Parse(nSplit[1]) * 0x100 + int.Parse(nSplit[2]);
                return nResult;
            }
            catch
            {
                return -1;
            }

        }
        /// <summary>
        /// Two hex digits per byte, joined by commas without a trailing one: {0x0A, 0xFF} gives
        /// "0A,FF". Null and empty arrays both give "".
        /// </summary>
        private string BytesToHexString(byte[] bytes)
        {
            string result = String.Empty;
            if (bytes != null)
            {
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    builder.Append(bytes[i].ToString("X2"));
                    if (i != bytes.Length - 1)
                    {
                        builder.Append(',');
                    }
                }
                result = builder.ToString();
                return result;
            }
            else
            {
                return "";
            }
        }

        private void DebugInfo_Update(string nData)
        {
        }

        /// <summary>
        /// Two hex digits and a space per byte, so {1, 2} gives "01 02 " with a trailing space; a
        /// null array throws.
        /// </summary>
        private string print_bytes(byte[] nData)
        {
            string nResult = "";
            for (int i = 0; i < nData.Length; i++)
            {
                nResult = nResult + nData[i].ToString("X2") +" ";
            }
            return nResult;
        }

        private void Ts_Status_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Built only once and hosted as a borderless child that fills tp_Device; TopLevel must be
        /// false before it is added, because WinForms rejects a top-level form as a child control.
        /// </summary>
        private void form_dev_base_init()
        {
            if (mformDevConfig == null)
            {
                mformDevConfig = new dev_config();
                mformDevConfig.FormBorderStyle = FormBorderStyle.None;
                mformDevConfig.TopLevel = false;
                this.tp_Device.Controls.Add(mformDevConfig);
                mformDevConfig.Dock = DockStyle.Fill;

            }
            mformDevConfig.Show();

        }
        /// <summary>
        /// Flags all 64 slots so the next timer tick pushes every device to the sub-forms again.
        /// </summary>
        public void form_dev_base_order_display()
        {
            for (byte n = 0; n < DALI_DEV_COUNT; n++)
            {
                dalidev.mDaliDevConfig[n].nUpdateFlag = true;
            }
        }

        /// <summary>
        /// Runs on each tick: every flagged slot goes to the config form and, with the low byte of
        /// nDevStatus and its group, to the test form, and then its flag is cleared so it is sent
        /// only once per change.
        /// </summary>
        private void form_dev_base_update_list()
        {
            for (byte n = 0; n < DALI_DEV_COUNT; n++)
            {
                if (dalidev.mDaliDevConfig[n].nUpdateFlag == true)
                {
                    mformDevConfig.update_device_config(n, dalidev.mDaliDevConfig[n]);
                    mformDevTest.update_light(n,(byte)(dalidev.mDaliDevConfig[n].nDevStatus & 0xFF),dalidev.mDaliDevConfig[n].nGroupNo);
                    dalidev.mDaliDevConfig[n].nUpdateFlag = false;
                }
            }
        }

        /// <summary>
        /// Creates the monitor form when it is missing or disposed, then embeds it in tp_monitor.
        /// </summary>
        private void form_monitor_dali_init()
        {
            if (mformDevMonitor == null)
            {
                mformDevMonitor = new dev_monitor(this);
            }else if (mformDevMonitor.IsDisposed)
            {
                mformDevMonitor = new dev_monitor(this);
            }
            mformDevMonitor.FormBorderStyle = FormBorderStyle.None;
            mformDevMonitor.TopLevel = false;
            this.tp_monitor.Controls.Add(mformDevMonitor);
            mformDevMonitor.Dock = DockStyle.Fill;
            mformDevMonitor.Show();
        }
        private delegate void invoke_monitor(byte[] pdata);
        public void monitor_list_append(byte[] pdata)
        {
            if (mformDevMonitor.InvokeRequired)
            {
                invoke_monitor d = new invoke_monitor(monitor_list_append); // invoke itself
                this.Invoke(d, new object[] { pdata });
                return;
            }
        }
        private delegate void invoke_monitor_log(string pdata);
        /// <summary>
        /// A call from another thread re-enters this method through this.Invoke, so
        /// add_to_dali_status runs only on the UI thread.
        /// </summary>
        public void lbDaliAppendStatus(string pdata)
        {
            if (mformDevMonitor.InvokeRequired)
            {
                invoke_monitor_log d = new invoke_monitor_log(lbDaliAppendStatus); // invoke itself
                this.Invoke(d, new object[] { pdata });
                return;
            }
            mformDevMonitor.add_to_dali_status(pdata);
        }
        private delegate void invoke_debug_log(byte pAddr,byte[] pBytes,string pstring);
        /// <summary>
        /// Shared log sink for all decoders; pAddr is the device slot, or 0xFF for entries that
        /// concern the bus or a command rather than one device.
        /// </summary>
        private void lbDaliDebugOut(byte pAddr, byte[] pBytes,string pstring)
        {
            if (this.InvokeRequired)
            {
                invoke_debug_log d = new invoke_debug_log(lbDaliDebugOut); // invoke itself
                // Only on the cross-thread path does a null payload become the single byte {0};
                // calls already on the UI thread pass null through unchanged.
                if (pBytes == null)
                {
                    pBytes = new byte[1] { 0 };
                }
                this.Invoke(d, new object[] { pAddr, pBytes, pstring });
                return;
            }
            mformDevMonitor.add_to_dali_debug(pAddr,pBytes,pstring) ;
        }

        private void 删除设备地址ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Index 2 is the third tab, tp_monitor, after tp_Device and tp_test.
            sub_form_select(2);
        }

        private void m_nFormDev_refresh_light()
        {
            if (mformDevTest == null)
            {
                return;
            }
        }
        /// <summary>
        /// Like form_monitor_dali_init, but also calls form_init on the test form after showing it.
        /// </summary>
        private void form_test_init()
        {
            if (mformDevTest == null)
            {
                mformDevTest = new dev_test(this);
            }
            else if (mformDevTest.IsDisposed)
            {
                mformDevTest = new dev_test(this);
            }
            mformDevTest.FormBorderStyle = FormBorderStyle.None;
            mformDevTest.TopLevel = false;
            this.tp_test.Controls.Add(mformDevTest);
            mformDevTest.Dock = DockStyle.Fill;
            mformDevTest.Show();
            mformDevTest.form_init();
            m_nFormDev_refresh_light();
        }
        /// <summary>
        /// Indexes at or beyond TabCount are ignored rather than selecting a missing tab.
        /// </summary>
        private void sub_form_select(int pPageIndex)
        {
            if (pPageIndex >= tabControl1.TabCount)
            {
                return;
            }
            tabControl1.SelectedIndex = pPageIndex;
        }
        private void sub_form_init()
        {
            form_dev_base_init();

            form_monitor_dali_init();

            form_test_init();
        }
        /// <summary>
        /// Gives each of the 64 slots 16 scene levels and 0xFFFF for status and group (the same
        /// group marker the decoders set for a status above 240), and sets every update flag so the
        /// first tick pushes all slots.
        /// </summary>
        private void DEVICE_CONFIG_init()
        {
            dalidev.mDaliDevConfig = new DEVICE_CONFIG[DALI_DEV_COUNT];
            for (int i = 0; i < DALI_DEV_COUNT; i++)
            {
                dalidev.mDaliDevConfig[i].nSceneLevel = new int[16];
                dalidev.mDaliDevConfig[i].nDevStatus = 0xFFFF;
                dalidev.mDaliDevConfig[i].nGroupNo = 0xFFFF;
                dalidev.mDaliDevConfig[i].nUpdateFlag = true;
            }
        }
       

        /// <summary>
        /// Toggles the KNX connection depending on the current KnxBusState.
        /// </summary>
        private void Btn_KNXConnect_Click(object sender, EventArgs e)
        {
            if (knxbus.KnxBusState == true)
            {
                knxbus.knx_Disconnect();
            }
            else
            {
                knxbus.knx_Connect();
            }
        }

        /// <summary>
        /// Id 66 with CurrentChn 1: (66 - 1) / 64 = 1 matches, so slot (66 - 1) % 64 = 1 is
        /// updated; with CurrentChn 0 the response is dropped and 0 is returned. The caller ignores
        /// the return value.
        /// </summary>
        private int Prop_Resp_Read(byte[] pData, PropReqData pPropReq)
        {
            if (pPropReq.nPropId >= PID_DEV1_CONFIG && pPropReq.nPropId <= PID_DEV128_CONFIG)
            {
                if (((pPropReq.nPropId - PID_DEV1_CONFIG) / DALI_DEV_COUNT) != CurrentChn)
                {
                    return 0;
                }
                dali_dev_config_in((pPropReq.nPropId - PID_DEV1_CONFIG) % DALI_DEV_COUNT, pData, pPropReq);
                lbDaliDebugOut((byte)((pPropReq.nPropId - PID_DEV1_CONFIG) % DALI_DEV_COUNT), pData,devlang.GetLangDesc("read_local_config"));
                return 1;
            }

            // Device-status ids pass their channel on for checking; op and bus status responses
            // are shown whatever CurrentChn is.
            switch (pPropReq.nPropId)
            {
                case PID_DEVS1_STATUS:
                case PID_DEVS2_STATUS:
                    dali_byte_status_in((pPropReq.nPropId - PID_DEVS1_STATUS), pData, pPropReq);
                    break;
                case PID_OP1_STATUS:
                case PID_OP2_STATUS:
                    dali_op_status_resp(pPropReq.nPropId - PID_OP1_STATUS, pData);
                    break;
                case PID_BUS1_STATUS:
                case PID_BUS2_STATUS:
                    dali_bus_info_resp(pData);
                    break;
            }

            return 1;
                
        }
        /// <summary>
        /// A write confirmation is only logged, under the bus-wide address 0xFF.
        /// </summary>
        private void Prop_Resp_Write(byte[] pData, PropReqData pPropReq)
        {
            lbDaliDebugOut(0xFF,pData, devlang.GetLangDesc("send_cmd"));            
        }



        /// <summary>
        /// startPos is a zero-based byte offset into the device record. When the received bytes
        /// span offset 9, for example startPos 8 with 4 bytes covering 8..11, nGroupNo is reset to
        /// 0xFF before the bytes are applied; a chunk starting at 10 leaves it unchanged.
        /// </summary>
        private void Decode_QueryStatus(int pAddr, int startPos, byte[] pStatus)
        {
            if (pAddr > 63)
            {
                return;
            }

            if (startPos <= 9 && startPos + pStatus.Length >= 10)
            {
                dalidev.mDaliDevConfig[pAddr].nGroupNo = 0xFF;
            }
           
            // Each byte is applied at its absolute offset startPos + i, so partial reads update
            // only their own fields.
            for (int i = 0; i < pStatus.Length; i++)
            {
                dalidecode.config_update_by_index(ref dalidev.mDaliDevConfig[pAddr], startPos + i, pStatus[i]);
            }

        }

        /// <summary>
        /// A status above 0xF0 marks the slot as having no device: its group becomes 0xFFFF, the
        /// data is discarded and the slot is not flagged. nStartIndex is one-based, so index 1
        /// gives offset 0.
        /// </summary>
        private void dali_dev_config_in(int pAddr, byte[] pData,PropReqData pPropReq)
        {
            if (dalidev.mDaliDevConfig[pAddr].nDevStatus > 0xF0)
            {
                dalidev.mDaliDevConfig[pAddr].nGroupNo = 0xFFFF;
                return;
            }

            int pPoseIndex = pPropReq.nStartIndex - 1;
            Decode_QueryStatus(pAddr, pPoseIndex, pData);

            dalidev.mDaliDevConfig[pAddr].nUpdateFlag = true;
        }
        /// <summary>
        /// One status byte per device, starting at the one-based nStartIndex: index 61 with 8
        /// elements updates slots 60..63 and then returns at slot 64. A byte above 240 also sets
        /// the group to 0xFFFF.
        /// </summary>
        private void dali_byte_status_in(int pChn,byte[] pData, PropReqData pPropReq)
        {
            if (pChn != CurrentChn)
            {
                return;
            }

            int nAddr;
            int startIndex = pPropReq.nStartIndex - 1;
            
            lbDaliDebugOut(0xFF,pData, devlang.GetLangDesc("get_device_config_byte"));
            
            for (int n = 0; n < pPropReq.nElementNo; n++)
            {
                nAddr = n + startIndex;
                if (nAddr > 63)
                {
                    return;
                }
                
                dalidev.mDaliDevConfig[nAddr].nDevStatus = pData[n];
                if (pData[n] > 240)
                {
                    dalidev.mDaliDevConfig[nAddr].nGroupNo = 0xFFFF;
                }

                dalidev.mDaliDevConfig[nAddr].nUpdateFlag = true;
            }
        }
        

        /// <summary>
        /// Byte 0 is the frame acknowledge, followed by four (mode, value) pairs in bytes 1-2, 3-4,
        /// 5-6 and 7-8, so at least 9 bytes are needed; a pair with mode 0 is skipped. Example:
        /// {0xC0, 0x01, 5, 0, ...} logs "accepted" and then an address assignment of 5.
        /// </summary>
        private void dali_op_status_resp(int pChn,byte[] pStatus)
        {
            if (pStatus == null)
            {
                return;
            }
            
            lbDaliDebugOut(0xFF, pStatus, devlang.GetLangDesc("query_bus_status"));
            dali_decode_frame_ack(pStatus[0]);
            for (int i = 1; i < 9; i += 2)
            {
                if (pStatus[i] != 0)
                {
                    dali_decode_status_resp(pStatus[i], pStatus[i + 1]);
                }

            }

        }
        /// <summary>
        /// Voltage in tenths of a volt and current in mA, both low byte first: bytes 0x9C, 0x00
        /// give 156, shown as 15.6V, and bytes 0x50, 0x00 give 80mA. Byte 4 at zero logs a bus
        /// error and leaves nBusInfo unchanged; byte 5 equal to 1 logs a short circuit; byte 6 is
        /// logged in hex. At least 7 bytes are read.
        /// </summary>
        private void dali_bus_info_resp(byte[] pStatus)
        {
            lbDaliDebugOut(0xFF, pStatus, devlang.GetLangDesc("dalibus_info"));
            float nValue = pStatus[1] * 256 + pStatus[0];
            int nCurrent = pStatus[3] * 256 + pStatus[2];
            if (pStatus[4] > 0)
            {
                lbDaliDebugOut(0xFF, new byte[2] { pStatus[1], pStatus[0] }, devlang.GetLangDesc("voltage") + (nValue / 10.0f).ToString() + "V");
                lbDaliDebugOut(0xFF, new byte[2] { pStatus[3], pStatus[2] }, devlang.GetLangDesc("current") + nCurrent.ToString() + "mA");
                nBusInfo = (nValue / 10.0f).ToString() + "V / " + (nCurrent).ToString() + "mA";
            }else
            {
                lbDaliDebugOut(0xFF, null, devlang.GetLangDesc("dalibus_error"));
            }
                
            if (pStatus[5] == 1)
            {
                lbDaliDebugOut(0xFF, new byte[1] { pStatus[5] }, devlang.GetLangDesc("dalibus_shortcut"));
            }
            
            lbDaliDebugOut(0xFF, new byte[1] { pStatus[6] }, devlang.GetLangDesc("dalifm_verion") + pStatus[6].ToString("X2"));
        }
        /// <summary>
        /// 0x00 logs nothing; any code not listed is logged with the "unknown command" text.
        /// </summary>
        private void dali_decode_frame_ack(byte pAck)
        {
            string nDecodeResult = devlang.GetLangDesc("cmd_unknow");
            switch (pAck)
            {
                case 0xC0:
                    nDecodeResult = devlang.GetLangDesc("cmd_accept");
                    break;
                case 0xC1:
                    nDecodeResult = devlang.GetLangDesc("cmd_busy");
                    break;
                case 0xC2:
                case 0xC3:
                case 0xC4:
                case 0xC5:
                    nDecodeResult = devlang.GetLangDesc("cmd_paraerror");
                    break;
                case 0xCC:
                    nDecodeResult = devlang.GetLangDesc("cmd_frameerror");
                    break;
                case 0xCD:
                    nDecodeResult = devlang.GetLangDesc("cmd_sendfailure");
                    break;
                case 0xCF:
                    nDecodeResult = devlang.GetLangDesc("cmd_invaild");
                    break;
                case 0x00:
                    return;
            }
            lbDaliDebugOut(0xFF,null, nDecodeResult);
        }

        /// <summary>
        /// Mode 1 reports an assigned address with its value, and the GetOpStatus mode decodes a
        /// finish code; the result goes to tsl_Ind and to the log.
        /// </summary>
        private void dali_decode_status_resp(byte pMode, byte pValue)
        {
            string nDecodeResult = devlang.GetLangDesc("cmd_unknow");
            switch (pMode)
            {
                case 0x01:

                    nDecodeResult = devlang.GetLangDesc("cmd_assignaddr") + pValue.ToString();
                    break;
                case (byte)DaliCmdType.GetOpStatus:
                    nDecodeResult = dali_decode_opf(pValue);
                    break;

            }
            tsl_Ind.Text = nDecodeResult;


            lbDaliDebugOut(0xFF,null, nDecodeResult);
        }
        /// <summary>
        /// Any value that matches no listed OPFinishCode gives the "opf_unknown" text.
        /// </summary>
        private string dali_decode_opf(byte pValue)
        {
            string nResult;


            switch ((OPFinishCode)pValue)
            {
                case OPFinishCode.OPF_ASS_Finished:
                    nResult = devlang.GetLangDesc("opf_assginaddr");
                    break;
                case OPFinishCode.OPF_ASS_QueryFast:
                    nResult = devlang.GetLangDesc("opf_queryfast");
                    break;
                case OPFinishCode.OPF_CHGG_Add_Finised:
                    nResult = devlang.GetLangDesc("opf_groupadd");
                    break;
                case OPFinishCode.OPF_CHGG_Remove_Finished:
                    nResult = devlang.GetLangDesc("opf_groupremove");
                    break;
                case OPFinishCode.OPF_QUERY_ONE_Finised:
                    nResult = devlang.GetLangDesc("opf_querydevice");
                    break;
                case OPFinishCode.OPF_QUERY_MANY_Finished:
                    nResult = devlang.GetLangDesc("opf_querymany");
                    break;
                case OPFinishCode.OPF_SEND_CMD:
                    nResult = devlang.GetLangDesc("opf_onecmd");
                    break;
                case OPFinishCode.OPF_QUERY_ONE_STEP:
                    nResult = devlang.GetLangDesc("opf_querystep");
                    break;
                case OPFinishCode.OPF_STORE_CHA_Finished:
                    nResult = devlang.GetLangDesc("opf_changeaddrsucc");
                    break;
                case OPFinishCode.OPF_STORE_CHA_Failure:
                    nResult = devlang.GetLangDesc("opf_changeaddrfail");
                    break;
                case OPFinishCode.OPF_STORE_DEV_CFG_Finished:
                    nResult = devlang.GetLangDesc("opf_storedevcfg");
                    break;
                case OPFinishCode.OPF_STORE_GRP_CFG_Finished:
                    nResult = devlang.GetLangDesc("opf_storegroupcfg");
                    break;
                case OPFinishCode.OPF_STORE_SCENE_Finished:
                    nResult = devlang.GetLangDesc("opf_storescene");
                    break;
                case OPFinishCode.OPF_TC_Finished:
                    nResult = devlang.GetLangDesc("opf_tccontrol");
                    break;

                default:
                    nResult = devlang.GetLangDesc("opf_unknown");
                    break;
            }
            return nResult;

        }

        /// <summary>
        /// Same output as print_bytes: two hex digits and a trailing space per byte.
        /// </summary>
        private string convert_bytesArray_string(byte[] pByte)
        {
            //将byte[]数组转化为字符串  
            string strResult = "";
            for (int i = 0; i < pByte.Length; i++)
            {
                strResult += pByte[i].ToString("X2") + " ";
            }
            return strResult;//返回字符串  
        }

        /// <summary>
        /// Compares only counts, so the combo box is rebuilt when replies arrive after a scan
        /// (mGatewayCnt is reset to 0 there). Selecting index 0 raises TextChanged, which updates
        /// mCurrentGatewayAddr.
        /// </summary>
        private void update_gateway_list()
        {
            if (this.mGatewayList.Count == mGatewayCnt)
            {
                return;
            }

            mGatewayCnt = mGatewayList.Count;

            cb_DevList.Items.Clear();
            for (int i = 0; i < this.mGatewayList.Count; i++)
            {
                this.cb_DevList.Items.Add(this.mGatewayList[i].ToString());
            }
            if (cb_DevList.Items.Count >= 1)
            {
                cb_DevList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Runs on the UI thread every 200 ms, so decoded responses reach the sub-forms here rather
        /// than in the bus callbacks.
        /// </summary>
        private void tm_Routinue_Tick(object sender, EventArgs e)
        {
            this.form_dev_base_update_list();
            this.update_gateway_list();
            this.RefeshLanguage();
            tsl_Cmdwaitcnt.Text = dalibus.WaitCmdNum.ToString();
        }

        private void SetResourceCulture()
        {
            
        }

        /// <summary>
        /// 刷新按钮状态
        /// </summary>
        private void RefeshLanguage()
        {
            // Despite its name, sets the connect-button captions from the current bus states and
            // shows nBusInfo, which is cleared while DALI is disconnected so an old reading is not
            // shown.
            if(dalibus.DaliBusState)
            {
                btn_DaliConnect.Text = devlang.GetLangDesc("disconnect");
            }else
            {
                btn_DaliConnect.Text = devlang.GetLangDesc("connect");
                nBusInfo = "- / -";
            }
            
            this.tsl_BusInfo.Text = this.nBusInfo;
            if (knxbus.KnxBusState)
            {
                btn_KNXConnect.Text = devlang.GetLangDesc("disconnectknx");
            }else
            {
                btn_KNXConnect.Text = devlang.GetLangDesc("connectknx");
            }
       
            // Keeps the channel menu caption equal to the caption of the selected channel item.
            if(CurrentChn==0)
            {
                tsm_Channel.Text = this.tsm_Channel1.Text;
            }else
            {
                tsm_Channel.Text = tsm_Channel2.Text;
            }
                      
        }


        /// <summary>
        /// Any parse failure sets the address to 0, not back to the initial 0xFFFF.
        /// </summary>
        private void cb_DevList_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.mCurrentGatewayAddr = IndividualAddress.Parse(cb_DevList.Text.ToString());
            }
            catch
            {
                this.mCurrentGatewayAddr = 0;
            }
            

        }

        
        /// <summary>
        /// A cancelled dialog writes nothing; otherwise both channels' configuration is saved to
        /// the chosen file.
        /// </summary>
        private void config_save()
        {
            using (SaveFileDialog dlgS = new System.Windows.Forms.SaveFileDialog())
            {
                dlgS.Filter = "(*.json)|*.json";
                if (dlgS.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
                    return;
                }
                string FileName = dlgS.FileName;
                mSaveConfig.dali_save_config(FileName, dalidev.TwoChannelConfig);
            }
        }
        
        /// <summary>
        /// TwoChannelConfig is passed by ref, so the read may replace the whole object; a cancelled
        /// dialog leaves it unchanged.
        /// </summary>
        private void config_read()
        {
            using (OpenFileDialog dlgO = new OpenFileDialog())
            {
                dlgO.Filter = "*.json|*.json";
                if (dlgO.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                string pFileName = dlgO.FileName;
                mSaveConfig.dali_read_config(pFileName,ref dalidev.TwoChannelConfig);
            }
        }
        private void 初始化总线ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Differs from the next handler only in the argument passed to bus_assign_addr: 0
            // here, 1 there.
            dalireq.bus_assign_addr(0);
        }

        private void 初始化无地址ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dalireq.bus_assign_addr(1);
        }

        private void 配置读取所有配置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dalireq.bus_query_device_local_all();
        }

        private void 同步所有设备ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sends 0xFF both as the address and as the only list entry.
            List<byte> nAddrList = new List<byte> {0xFF };
            dalireq.bus_query_device(0xFF, nAddrList);
        }

        private void 终止操作ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dalireq.bus_Terminal();
        }

        /// <summary>
        /// Clears the gateway list, the combo box and mGatewayCnt before sending the group write to
        /// group address 0, so only replies to this scan are listed; those replies arrive through
        /// Knxbus_On_Broadcast. A failed write shows the "please connect KNX" message.
        /// </summary>
        private void 扫描网关ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GROUP_INFO nGroupInfo = new GROUP_INFO();

            nGroupInfo.nGroupAddr = 0x00;
            nGroupInfo.nGroupValue = new Knx.Bus.Common.GroupValues.GroupValue(new byte[] { 0xA4, 0x00, 0x43 });
            nGroupInfo.nPriority = Priority.Normal;
            mGatewayList.Clear();
            cb_DevList.Items.Clear();
            mGatewayCnt = 0;
            if (!knxbus.BusOnGroupWrite(nGroupInfo))
            {
                MessageBox.Show(devlang.GetLangDesc("plsconnectknx"));
            };
        }

        private void KnxBus_EvenInit()
        {
            knxbus.On_Broadcast += Knxbus_On_Broadcast;
            knxbus.On_PropResult += Knxbus_On_PropResult;
        }

        /// <summary>
        /// A null payload returns -1. A request without nData was a read, so its data is decoded;
        /// otherwise it was a write and is only logged.
        /// </summary>
        private int Knxbus_On_PropResult(byte[] pData, PropReqData pPropReq)
        {
            if (pData == null)
            {
                return -1;
            }
            if (pPropReq.nData == null)
            {
                Prop_Resp_Read(pData, pPropReq);
            }
            else
            {
                Prop_Resp_Write(pData, pPropReq);
            }
            return 0;
        }

        /// <summary>
        /// Each reply is appended with no duplicate check, so a gateway that answers twice is
        /// listed twice.
        /// </summary>
        private int Knxbus_On_Broadcast(GroupValueEventArgs arg)
        {
            mGatewayList.Add(arg.IndividualAddress);
            return 0;
        }

        private void 英语ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MultiLanguage.SetDefaultLanguage("en-US");
            update_app_language("en-US");


            foreach (Form fm in Application.OpenForms)
            {
                LoadAll(fm);
            }
        }

        private void 中文简体ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MultiLanguage.SetDefaultLanguage("zh-CN");

            foreach (Form fm in Application.OpenForms)
            {
                LoadAll(fm);
            }
            update_app_language("zh-CN");
        }


        /// <summary>
        /// Sets the text language first so that the three sub-forms and the main form all read
        /// texts in the new language, then clears the status indicator; all three sub-forms must
        /// exist.
        /// </summary>
        private void update_app_language(string pLanguage)
        {
            devlang.SetLang(pLanguage);
            mformDevConfig.update_form_language();
            mformDevTest.update_form_language();
            mformDevMonitor.update_form_language();
            update_form_language(pLanguage);
            
            tsl_Ind.Text = "";
        }

        private void update_form_language(string pLanguage)
        {
            // tsl_WaitCmd is assigned again below with the "tsl_WaitCmd.Text" key; the later
            // assignment is the one that remains.
            this.tsl_WaitCmd.Text = devlang.GetLangDesc("wait_cmd");
            this.Text = devlang.GetLangDesc("mainfrm_title");
            this.btn_DaliConnect.Text = devlang.GetLangDesc("btn_DaliConnect");
            this.btn_KNXConnect.Text = devlang.GetLangDesc("btn_KNXConnect");
            this.dALIToolStripMenuItem.Text = devlang.GetLangDesc("dALIToolStripMenuItem.Text");
            this.tp_Device.Text = devlang.GetLangDesc("tp_Device.Text");
            this.tp_monitor.Text = devlang.GetLangDesc("tp_monitor.Text");
            this.tp_test.Text = devlang.GetLangDesc("tp_test.Text");
            this.tsl_WaitCmd.Text = devlang.GetLangDesc("tsl_WaitCmd.Text");
            this.tsm_Channel.Text = devlang.GetLangDesc("tsm_Channel.Text");
            this.tsm_Channel1.Text = devlang.GetLangDesc("tsm_Channel1.Text");
            this.tsm_Channel2.Text = devlang.GetLangDesc("tsm_Channel2.Text");
            tsmi_applyDevCfg.Text = devlang.GetLangDesc("tsmi_applyDevCfg.Text");
            this.初始化无地址ToolStripMenuItem.Text = devlang.GetLangDesc("初始化无地址ToolStripMenuItem.Text");
            this.初始化总线ToolStripMenuItem.Text = devlang.GetLangDesc("初始化总线ToolStripMenuItem.Text");
            this.导出设备配置ToolStripMenuItem.Text = devlang.GetLangDesc("导出设备配置ToolStripMenuItem.Text");
            this.配置ToolStripMenuItem.Text = devlang.GetLangDesc("配置ToolStripMenuItem.Text");
            this.配置读取所有配置ToolStripMenuItem.Text = devlang.GetLangDesc("配置读取所有配置ToolStripMenuItem.Text");
            this.扫描网关ToolStripMenuItem.Text = devlang.GetLangDesc("扫描网关ToolStripMenuItem.Text");
            this.同步所有设备ToolStripMenuItem.Text = devlang.GetLangDesc("同步所有设备ToolStripMenuItem.Text");
            this.终止操作ToolStripMenuItem.Text = devlang.GetLangDesc("终止操作ToolStripMenuItem.Text");

            this.删除设备地址ToolStripMenuItem.Text = devlang.GetLangDesc("btn_delDevAddr");

            
        }
        /// <summary>
        /// Only forms whose Name is one of these three strings are passed to
        /// MultiLanguage.LoadLanguage; any other open form is skipped.
        /// </summary>
        private void LoadAll(Form form)
        {
            if (form.Name == "MainForm")
            {
                MultiLanguage.LoadLanguage(form, typeof(MainForm));
            }
            else if (form.Name == "dev_config")
            {
                MultiLanguage.LoadLanguage(form, typeof(dev_config));
            }
            else if (form.Name == "dev_monitor")
            {
                MultiLanguage.LoadLanguage(form, typeof(dev_monitor));
            }
        }

        private void 导入设备配置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            config_read();
        }

        private void 导出设备配置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            config_save();
        }

        private void tsmi_applyDevCfg_Click(object sender, EventArgs e)
        {
            // RefreshAllDevice runs even when the open dialog is cancelled and nothing was read.
            this.config_read();
            this.mformDevConfig.RefreshAllDevice();
        }

        private void ToolStripButton1_Click_3(object sender, EventArgs e)
        {
            Btn_DaliConnect_Click(sender, e);
        }

        /// <summary>
        /// After the switch, config and device-status responses for channel 0 are dropped in
        /// Prop_Resp_Read and dali_byte_status_in.
        /// </summary>
        private void Tsm_Channel2_Click(object sender, EventArgs e)
        {
            this.CurrentChn = 1;
            dalidev.ChangeChannel(this.CurrentChn);
            this.mformDevConfig.RefreshAllDevice();
            tsm_Channel.Text = tsm_Channel2.Text;
        }

        private void Tsm_Channel1_Click(object sender, EventArgs e)
        {
            
            this.CurrentChn = 0;
            dalidev.ChangeChannel(this.CurrentChn);
            this.mformDevConfig.RefreshAllDevice();
            tsm_Channel.Text = tsm_Channel1.Text;
        }

        /// <summary>
        /// When connecting, the gateway address comes from the combo box text; text that
        /// IndividualAddress.Parse rejects with a FormatException shows an input error and nothing
        /// is sent. A false return from dali_connect shows the "please connect KNX" message.
        /// </summary>
        private void Btn_DaliConnect_Click(object sender, EventArgs e)
        {
            if (dalibus.DaliBusState)
            {
                dalibus.dali_disconnect();
            }
            else
            {
                try
                {
                    dalibus.mDaliGwPhysAddr = Knx.Bus.Common.IndividualAddress.Parse(cb_DevList.Text);
                }
                catch (FormatException)
                {
                    MessageBox.Show(devlang.GetLangDesc("message_Input_Error"));
                    return;
                }
                if (!dalibus.dali_connect())
                {
                    MessageBox.Show(devlang.GetLangDesc("plsconnectknx"));
                }
            }
        }

        /// <summary>
        /// Same steps as the English handler, with "de-DE".
        /// </summary>
        private void germanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MultiLanguage.SetDefaultLanguage("de-DE");
            update_app_language("de-DE");
            foreach (Form fm in Application.OpenForms)
            {
                LoadAll(fm);
            }
        }
    }
}
