/*
 * Looks up interface text in Chinese, English or German by key. SetLang picks the column from a
 * culture name. GetLangDesc returns that column of the keyed entry, or the key itself when the key
 * is unknown. All texts live in one static dictionary whose arrays hold the three languages in the
 * order of mLangList.
 */
using System.Collections.Generic;

namespace FalconDemo.devRes
{
    /// <summary>
    /// 界面文字：中文、英文、德文
    /// </summary>
    static class devlang
    {
        /// <summary>
        /// The position of a culture name here is the index used into every text array: 0 for
        /// Chinese, 1 for English, 2 for German. Adding a language means adding its name here and
        /// one more element to every entry below, at the same position.
        /// </summary>
        static string[] mLangList = new string[3] { "zh-CN", "en-US", "de-DE" };
        /// <summary>
        /// Starts at 0, so text comes out in Chinese until SetLang is called.
        /// </summary>
        static int mLangIndex = 0;

        /// <summary>
        /// Takes a culture name, such as the one passed to MultiLanguage.SetDefaultLanguage, and
        /// selects the matching column.
        /// </summary>
        public static void SetLang(string pLang)
        {
            // Array.IndexOf compares exact strings, so the match is case-sensitive and a name like
            // "en-us" is not found.
            int nIndex = System.Array.IndexOf(mLangList, pLang);
            // Unknown names fall back to English. SetLang("de-DE") sets 2, while SetLang("fr-FR")
            // gets -1 from IndexOf and so sets 1.
            mLangIndex = nIndex < 0 ? 1 : nIndex;
        }

        /// <summary>
        /// Returns the text for pKey in the language chosen by the last SetLang call.
        /// </summary>
        public static string GetLangDesc(string pKey)
        {
            string[] nDesc;
            // A missing key is not an error: GetLangDesc("abc") returns "abc", so a misspelt key
            // appears on screen as its own name.
            if (!mLangDesc.TryGetValue(pKey, out nDesc))
            {
                return pKey;
            }
            // Every array must hold one string per entry of mLangList. A shorter array would throw
            // here at the higher indexes; for example, a two-element entry throws when German is
            // selected.
            return nDesc[mLangIndex];
        }

        /// <summary>
        /// Some keys are plain names and others follow the pattern name.Text. The initializer adds
        /// each pair with Dictionary.Add, so a repeated key throws while the type is being
        /// initialized, and every later use of the class then fails. Some texts end with a colon
        /// and space, or with a space, so that a value can be appended directly. The "space" entry
        /// is a single space in all three languages.
        /// </summary>
        static Dictionary<string, string[]> mLangDesc = new Dictionary<string, string[]>()
        {
            //主窗口
            {"mainfrm_title", new string[] {"KNX DALI 调试工具", "KNX DALI commissioning tool", "KNX-DALI-Inbetriebnahme"}},
            {"btn_DaliConnect", new string[] {"连接", "Connect", "Verbinden"}},
            {"btn_KNXConnect", new string[] {"连接KNX", "Connect KNX", "KNX verbinden"}},
            {"connect", new string[] {"连接", "Connect", "Verbinden"}},
            {"disconnect", new string[] {"断开", "Disconnect", "Trennen"}},
            {"connectknx", new string[] {"连接KNX", "Connect KNX", "KNX verbinden"}},
            {"disconnectknx", new string[] {"断开KNX", "Disconnect KNX", "KNX trennen"}},
            {"wait_cmd", new string[] {"等待命令:", "Waiting commands:", "Wartende Befehle:"}},
            {"tsl_WaitCmd.Text", new string[] {"等待命令:", "Waiting commands:", "Wartende Befehle:"}},
            {"dALIToolStripMenuItem.Text", new string[] {"DALI", "DALI", "DALI"}},
            {"tp_Device.Text", new string[] {"设备", "Device", "Gerät"}},
            {"tp_test.Text", new string[] {"测试", "Test", "Test"}},
            {"tp_monitor.Text", new string[] {"监视", "Monitor", "Monitor"}},
            {"tsm_Channel.Text", new string[] {"通道", "Channel", "Kanal"}},
            {"tsm_Channel1.Text", new string[] {"通道1", "Channel 1", "Kanal 1"}},
            {"tsm_Channel2.Text", new string[] {"通道2", "Channel 2", "Kanal 2"}},
            {"tsmi_applyDevCfg.Text", new string[] {"应用设备配置", "Apply device configuration", "Gerätekonfiguration anwenden"}},
            {"导出设备配置ToolStripMenuItem.Text", new string[] {"导出设备配置", "Export device configuration", "Gerätekonfiguration exportieren"}},
            {"配置ToolStripMenuItem.Text", new string[] {"配置", "Config", "Konfiguration"}},
            {"配置读取所有配置ToolStripMenuItem.Text", new string[] {"读取所有配置", "Read all configurations", "Alle Konfigurationen lesen"}},
            {"同步所有设备ToolStripMenuItem.Text", new string[] {"同步所有设备", "Sync all devices", "Alle Geräte synchronisieren"}},
            {"初始化总线ToolStripMenuItem.Text", new string[] {"初始化总线", "Initialise bus", "Bus initialisieren"}},
            {"初始化无地址ToolStripMenuItem.Text", new string[] {"初始化无地址设备", "Initialise unaddressed devices", "Geräte ohne Adresse initialisieren"}},
            {"终止操作ToolStripMenuItem.Text", new string[] {"终止操作", "Terminate", "Abbrechen"}},
            {"扫描网关ToolStripMenuItem.Text", new string[] {"扫描网关", "Scan gateway", "Gateway suchen"}},
            {"btn_delDevAddr", new string[] {"删除设备地址", "Delete device address", "Geräteadresse löschen"}},
            {"plsconnectknx", new string[] {"请先连接KNX", "Please connect KNX first", "Bitte zuerst KNX verbinden"}},
            {"plsconnectdali", new string[] {"请先连接DALI网关", "Please connect the DALI gateway first", "Bitte zuerst das DALI-Gateway verbinden"}},
            {"message_usb_not_find", new string[] {"未找到USB接口", "No USB interface found", "Keine USB-Schnittstelle gefunden"}},
            {"message_Input_Error", new string[] {"输入错误", "Input error", "Eingabefehler"}},
            {"message_tip_input_devaddr", new string[] {"请输入设备地址(0-63)", "Please enter a device address (0-63)", "Bitte eine Geräteadresse (0-63) eingeben"}},
            //网关应答
            {"read_local_config", new string[] {"设备配置", "Device configuration", "Gerätekonfiguration"}},
            {"send_cmd", new string[] {"发送命令", "Command sent", "Befehl gesendet"}},
            {"get_device_config_byte", new string[] {"设备状态", "Device status", "Gerätestatus"}},
            {"query_bus_status", new string[] {"操作状态", "Operation status", "Vorgangsstatus"}},
            {"dalibus_info", new string[] {"DALI总线信息", "DALI bus info", "DALI-Bus-Info"}},
            {"dalibus_error", new string[] {"DALI总线无电", "DALI bus not powered", "DALI-Bus ohne Spannung"}},
            {"dalibus_shortcut", new string[] {"DALI总线短路", "DALI bus short circuit", "DALI-Bus Kurzschluss"}},
            {"dalifm_verion", new string[] {"网关固件版本：", "Gateway firmware version: ", "Gateway-Firmwareversion: "}},
            {"voltage", new string[] {"电压：", "Voltage: ", "Spannung: "}},
            {"current", new string[] {"电流：", "Current: ", "Strom: "}},
            {"cmd_unknow", new string[] {"未知应答", "Unknown answer", "Unbekannte Antwort"}},
            {"cmd_accept", new string[] {"命令已接受", "Command accepted", "Befehl angenommen"}},
            {"cmd_busy", new string[] {"网关忙", "Gateway busy", "Gateway beschäftigt"}},
            {"cmd_paraerror", new string[] {"参数错误", "Parameter error", "Parameterfehler"}},
            {"cmd_frameerror", new string[] {"帧错误", "Frame error", "Telegrammfehler"}},
            {"cmd_sendfailure", new string[] {"发送失败", "Send failure", "Senden fehlgeschlagen"}},
            {"cmd_invaild", new string[] {"无效命令", "Invalid command", "Ungültiger Befehl"}},
            {"cmd_assignaddr", new string[] {"已分配地址：", "Addresses assigned: ", "Adressen vergeben: "}},
            {"opf_assginaddr", new string[] {"地址分配完成", "Address assignment finished", "Adressvergabe beendet"}},
            {"opf_queryfast", new string[] {"快速查询完成", "Quick query finished", "Schnellabfrage beendet"}},
            {"opf_groupadd", new string[] {"加入组完成", "Added to group", "Zur Gruppe hinzugefügt"}},
            {"opf_groupremove", new string[] {"移出组完成", "Removed from group", "Aus Gruppe entfernt"}},
            {"opf_querydevice", new string[] {"查询设备完成", "Device query finished", "Geräteabfrage beendet"}},
            {"opf_querymany", new string[] {"查询所有设备完成", "Query of all devices finished", "Abfrage aller Geräte beendet"}},
            {"opf_onecmd", new string[] {"命令发送完成", "Command finished", "Befehl ausgeführt"}},
            {"opf_querystep", new string[] {"查询步骤完成", "Query step finished", "Abfrageschritt beendet"}},
            {"opf_changeaddrsucc", new string[] {"修改地址成功", "Address changed", "Adresse geändert"}},
            {"opf_changeaddrfail", new string[] {"修改地址失败", "Change of address failed", "Adressänderung fehlgeschlagen"}},
            {"opf_storedevcfg", new string[] {"设备配置已保存", "Device configuration stored", "Gerätekonfiguration gespeichert"}},
            {"opf_storegroupcfg", new string[] {"组配置已保存", "Group configuration stored", "Gruppenkonfiguration gespeichert"}},
            {"opf_storescene", new string[] {"场景已保存", "Scene stored", "Szene gespeichert"}},
            {"opf_tccontrol", new string[] {"色温控制完成", "Colour temperature set", "Farbtemperatur gesetzt"}},
            {"opf_unknown", new string[] {"未知操作", "Unknown operation", "Unbekannter Vorgang"}},
            //设备配置
            {"crealign", new string[] {"重新排序", "Re-sort", "Neu sortieren"}},
            {"cid", new string[] {"序号", "No.", "Nr."}},
            {"cparameter", new string[] {"参数", "Parameter", "Parameter"}},
            {"cconfigvalue", new string[] {"配置值", "Value", "Wert"}},
            {"ccommand", new string[] {"命令", "Command", "Befehl"}},
            {"cmulti", new string[] {"组播", "Multicast", "Multicast"}},
            {"cdevice", new string[] {"设备", "Devices", "Geräte"}},
            {"cgroup", new string[] {"组", "Group", "Gruppe"}},
            {"cstoredevice", new string[] {"保存到设备", "Store to device", "Im Gerät speichern"}},
            {"creaddevice", new string[] {"从设备读取", "Read from device", "Vom Gerät lesen"}},
            {"creadspec", new string[] {"读取指定设备", "Read specified device", "Gerät lesen"}},
            {"caddr", new string[] {"地址", "Address", "Adresse"}},
            {"cdesc", new string[] {"描述", "Description", "Beschreibung"}},
            {"cdevicetype", new string[] {"设备类型", "Device type", "Gerätetyp"}},
            {"cfadetime", new string[] {"渐变时间", "Fade time", "Dimmzeit"}},
            {"cfaderate", new string[] {"渐变速率", "Fade rate", "Dimmgeschwindigkeit"}},
            {"cmaxlevel", new string[] {"最大亮度", "Max level", "Maximalwert"}},
            {"cminlevel", new string[] {"最小亮度", "Min level", "Minimalwert"}},
            {"cpoweronlevel", new string[] {"上电亮度", "Power on level", "Einschaltwert"}},
            {"csystemfailurelevel", new string[] {"系统故障亮度", "System failure level", "Systemfehlerwert"}},
            {"cphysminlevel", new string[] {"物理最小亮度", "Physical min level", "Physikalischer Minimalwert"}},
            {"cscene", new string[] {"场景", "Scene ", "Szene "}},
            {"ctestlevel", new string[] {"测试亮度", "Test level", "Testwert"}},
            {"crecallscene", new string[] {"调用场景", "Recall scene", "Szene abrufen"}},
            {"ctesttemp", new string[] {"测试色温", "Test colour temperature", "Test Farbtemperatur"}},
            {"csend", new string[] {"发送", "Send", "Senden"}},
            {"cgoto", new string[] {"调用", "Go to", "Aufrufen"}},
            {"cstatus", new string[] {"状态", "Status", "Status"}},
            //监视
            {"msendcmd", new string[] {"发送", "Send", "Senden"}},
            {"space", new string[] {" ", " ", " "}},
            {"monitor_message1", new string[] {"高位 低位 需要应答 重发次数", "high low answer repeat", "High Low Antwort Wdh."}},
            {"monitor_message2", new string[] {"确定删除该设备地址？", "Delete this device address?", "Diese Geräteadresse löschen?"}},
            {"monitor_message3", new string[] {"删除设备地址", "Delete device address", "Geräteadresse löschen"}},
            {"mclear", new string[] {"清除", "Clear", "Leeren"}},
            {"mscrollss", new string[] {"停止/开始滚动", "Stop / start scrolling", "Scrollen an / aus"}},
            {"mid", new string[] {"序号", "No.", "Nr."}},
            {"mtime", new string[] {"时间", "Time", "Zeit"}},
            {"maddr", new string[] {"地址", "Address", "Adresse"}},
            {"mmsg", new string[] {"信息", "Message", "Meldung"}},
            {"mraw", new string[] {"原始数据", "Raw data", "Rohdaten"}},
        };
    }
}
