using Knx.Bus.Common;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;

namespace FalconDemo.devRes
{
    public enum DaliCmdType
    {   //生成代码工具需要识别 CMD_ 开头的
        CMD_IndirectArc = 0,//直接设置亮度
        CMD_OnOff_UpDirect,//开关灯、亮度增大、亮度降低
        CMD_DT0,//扩展命令组
        CMD_DT1,//测试、复位、强制最大最小亮度
        CMD_DT2,//Scene
        CMD_DT3,//Set Group
        CMD_DT4,//补偿类
        CMD_DT5,//FadeRate
        CMD_DT6,//ColureTemperature
        CMD_DT7,//IndirectModeY
        CMD_DT8,//IndirectModeXY
        CMD_DT9,//读取单个DT8的当前x,y,亮度
        CMD_DT03 = 0x33,//Set Group - Remove
        CMD_DT6_ReadOnce = 0x80,
        CMD_DT6_ReadTwice = 0x81,//Read a register; requires twice (value determines 16/24/48-bit wide register)
        CMD_DT6_Specialized,
        Cmd_SwitchOnOff,
        CMD_END = 0xFF,

        //一下为虚拟命令
        AssignShortAddr,
        GetOnOff,
        QueryDevice,
        ChangeGroup,
        ConfigSave,
        SendOneCmd,
        SaveScene,
        TempControl,
        ArcControl,
        Scene,//响应场景的亮度

        //本地命令,无需发送至设备
        Local_OpResult,//查询操作结果
        Local_BusInfo,//总线信息，如数量等
        Local_BusDev,//通过Index列表，Index列表在命令数据中
        Local_DevConfig,//读取设备配置信息

        Terminal = 0xFFFF
    }

    /// <summary>
    /// 定义Dali普通命令
    /// </summary>
    public struct DaliCmd
    {
        public byte nCmd;               //指令码

        public bool bIsQuery;           //是否为查询类指令

        public byte nExpRep;            //期待返回值 0-无返回结果 1-8位数据 2-16位（DT0）
        public byte nExRepValue;        //期待返回的数据（只有当nExpRep=1工作） 
                                        //(重要：nExRepValue=255代表任意，允许接收到错应答)

        public OPFinishCode ResultOP;          //当发送命令之后，返回的结果为此指定值时，认为此命令完成

        public DaliCmdType nGrpId;      //此指令的分类ID

        public DaliCmd(byte pCmd, bool pQuery, byte pExpRep, byte pExRepValue, OPFinishCode pOP, DaliCmdType pGrp)
        {
            nCmd = pCmd;
            bIsQuery = pQuery;
            nExpRep = pExpRep;
            nExRepValue = pExRepValue;
            ResultOP = pOP;
            nGrpId = pGrp;
        }
    }

    public class DaliCmdReq
    {
        public DaliCmdType nCmd = DaliCmdType.Terminal;
        public byte[] nPara = null;
    }

    /// <summary>
    /// 此class的创建为了 在一个请求执行过程中有些参数不能被改变
    /// </summary>
    public class DaliCmdOnce
    {
        public int nPropId;
        public List<byte> nRawCmd;

        public byte nEleStartIndex;
        public byte nEleCnt;

        public int nWaitCnt;            //重试次数，默认1次
        public int nWaitInterval;       //每次重试间隔时间

        public OPFinishCode ResultOP;          //当发送命令之后，返回的结果为此指定值时，认为此命令完成

        public PropertyDataType nPDT;       //根据Rasp指示采用何种方法来解析相应的字的高低位序


    }
    
}
