namespace FalconDemo.devRes
{ 
    /// <summary>
    /// 定义DALI电源箱中任务类型
    /// Mode_DevicePowerBox由DALI PLC模块解析返回状态
    /// 转入DALI电源箱类型解析
    /// </summary>
    public enum DaliCmdType  //电源箱中任务类型
    {
        /// <summary>
        /// Idle is 0 and the following members count up by one, so TempControl is 7. Later values
        /// are set explicitly at 0x14, 0x15 and 0xF1. GetOpStatus and Terminal then take 0xF2 and
        /// 0xF3 by increment, so inserting a member before them changes their values. Local_BusDev
        /// restarts at 0xF8.
        /// </summary>
        Idle = 0,
        /// DALI类型的产品，复位，选择存储和验证
        AssignShortAddr,
        /// 查询DALI装置信息
        QueryDevice, 
        /// 修改装置颜色/场景分组
        ChangeGroup,
        /// 保存配置到装置
        ConfigSave,
        /// 发送格式化指令，即DALI基本命令
        SendOneCmd,
        /// 保存当前亮度为场景
        SaveScene,
        /// 温度控制
        TempControl,

        /// DALI厂家定制，具体装置访问特定模块
        /// 注意此装置的SCENE与场景值对应
        ArcControl = 0x14,
        /// DALI厂家定置，特定格式化装置
        Scene = 0x15,
        /// DALI厂家定制，具体总线状态
        GetBusStatus = 0xF1,
        /// DALI厂家定制，具体查询结果
        GetOpStatus,
        /// DALI厂家定置，总线路由器信息
        Terminal,
        /// DALI厂家定制，DALI数据管理型号
        Local_BusDev = 0xF8,
        /// DALI厂家定制，电源配置
        Local_DevConfig = 0xF9,
        /// DALI厂家定制，系统配置
        Local_BusInfo = 0xFA,
        /// DALI线程之间操作结果通告状态
        Local_OpResult = 0xFB,
    };

    /// <summary>
    /// DALI命令请求
    /// AssignShortAddr:表示发送命令完毕后，还需要查
    /// 询装置信息，该功能实现地址查询
    /// QuertDevice:查询DALI装置中常用组信息，用于展示
    /// ChangeGroup:DALI组的修改
    /// ConfigSave:保存终端参数到DALI装置
    /// SendOneCmd:调用该功能，实现直接的DALI命令发送
    /// SaveScene:保存当前的亮度为场景
    /// TempControl:温度控制循环
    /// ArcControl:直接亮度命令控制
    /// Scene:调转场景命令
    /// GetOpStatus:查询总线业务处理状态
    /// Terminal:总线配置修改
    /// Local_BusDev:内部通讯专用命令，探测设备属性
    /// Local_DevConfig:配置装置信息到内部
    /// Local_BusInfo:总线信息
    /// Local_OpResult:主线程等待线程完成结果
    /// </summary>
    public struct DaliCmdReq
    {
        /// <summary>
        /// Selects the task; with no value set it reads as Idle (0).
        /// </summary>
        public DaliCmdType nCmd;
        /// <summary>
        /// Parameter bytes whose layout depends on nCmd. They are null in a default value, and
        /// copies of the struct share the array.
        /// </summary>
        public byte[] nPara;
    }

    /// <summary>
    /// 系统组配置信息
    /// 有效组信息
    /// </summary> 
    public struct GROUP_CONFIG   //oam_all_eep_group
    {
        /// <summary>
        /// Carries the same level and fade fields as DEVICE_CONFIG but no per-device items such as
        /// group bits or scene levels.
        /// </summary>
        public string nDesc;        //描述符
        public int nFadeTime;       //渐变时间
        public int nFadeRate;       //渐变速率
        public int nMaxLevel;       //最大亮度等级
        public int nMinLevel;       //最小亮度等级
        public int nPowerOnLevel;   //上电亮度等级
        public int nSystemFailureLevel; //系统故障亮度等级

        /// <summary>
        /// Mirror DEVICE_CONFIG's nTestLevel, nGotoScene and nTC.
        /// </summary>
        public int nTestLevel;      //测试
        public int nGotoScene;      //场景调度
        public int nTC;             //正常渐变参考
    }

    /// <summary>
    /// DALI本地解析命令配置
    /// DALI厂家本地解析命令，总线路由器分多条指令发送
    /// </summary> 
    public struct DaliConfigStruct
    {
        /// <summary>
        /// The arrays are not sized here; both stay null until whoever creates the struct allocates
        /// them.
        /// </summary>
        public DEVICE_CONFIG[] nDevice;
        public GROUP_CONFIG[] nGroup;
    }

    /// <summary>
    /// DALI特殊命令列表
    /// 都在短地址为#63时有效
    /// </summary> 
    public enum DALI_SPEC_CList
    {
        /// <summary>
        /// 重置终端装置
        /// </summary>
        TERMINATE = 0xA1,                
        /// <summary>
        /// 终端配置装置参数
        /// </summary>
        DTR = 0xA3,                      
        /// <summary>
        /// DALI装置未分配短地址时准备自动配置
        /// </summary>
        INITIALISE = 0xA5,               
        /// <summary>
        /// 产生随机地址
        /// </summary>
        RANDOMISE = 0xA7,                
        /// <summary>
        /// 调取设备主机内存值
        /// </summary>
        COMPARE = 0xA9,                  
        /// <summary>
        /// 是的内存中的主机内存>调取设备主机内存值
        /// </summary>
        WITHDRAW = 0xAB,                 
        /// <summary>
        /// 设置搜索参数H
        /// </summary>
        SEARCHADDRH = 0xB1,              
        /// <summary>
        /// 设置搜索参数M
        /// </summary>
        SEARCHADDRM = 0xB3,              
        /// <summary>
        /// 设置搜索参数L
        /// </summary>
        SEARCHADDRL = 0xB5,              
        /// <summary>
        /// 装载地址
        /// </summary>
        PROG_SHORT_ADDR = 0xB7,          
        /// <summary>
        /// 验证地址
        /// </summary>
        VERIFY_SHORT_ADDR = 0xB9,        
        /// <summary>
        /// 查询地址
        /// </summary>
        QUERY_SHORT_ADDR = 0xBB,         
    }
}
