using Knx.Bus.Common;
using Knx.Bus.Common.GroupValues;

namespace FalconDemo.ViewModel
{
    /// <summary>
    /// 知识型网关结构体
    /// </summary>
    public struct DEVICE_INFO
    {
        /// <summary>
        /// 物理地址
        /// </summary>
        public IndividualAddress nPhysAddr;
        /// <summary>
        /// 厂商ID
        /// </summary>
        public byte[] nMFID;
        /// <summary>
        /// 应用ID
        /// </summary>
        public byte[] nAPPID;
        /// <summary>
        /// 版本信息
        /// </summary>
        public byte nVersion;
        /// <summary>
        /// 运行状态
        /// </summary>
        public byte nRunstate;
        /// <summary>
        /// 唯一识别码
        /// </summary>
        public byte[] nUid;
        /// <summary>
        /// 原始命令
        /// </summary>
        public byte[] nRawData;
        /// <summary>
        /// 描述
        /// </summary>
        public string nDeviceDesc;
        /// <summary>
        /// 安装描述符
        /// </summary>
        public string nInstallDesc;
    }

    /// <summary>
    /// 设备配置结构体
    /// </summary>
    public struct DEV_CONFIG
    {
        /// <summary>
        /// 设备地址
        /// </summary>
        public IndividualAddress nDevPhysAddr;
        /// <summary>
        /// 设备产品类型
        /// </summary>
        public PROD_TYPE_INFO nDevProdInfo;

        /// <summary>
        /// Same PROD_TYPE_INFO layout as nDevProdInfo but a separate value; assigning the struct
        /// copies all four fields.
        /// </summary>
        public PROD_TYPE_INFO nDevAppInfo;
        /// <summary>
        /// 设备存储区
        /// </summary>
        public PROD_MCB_INFO[] nDevMcbInfo;
        /// <summary>
        /// 是否加载知识型网关配置
        /// </summary>
        public bool nIsConfigOk;
        /// <summary>
        /// 不保护配置锁定
        /// </summary>
        public bool nNotRecovery;

    }

    /// <summary>
    /// 设备物理Uid映射结构体
    /// </summary>
    public struct DEV_PHYS_UID
    {
        /// <summary>
        /// Pairs a physical address with its unique ID. Copying the struct copies only the array
        /// reference, so copies share one nUid buffer.
        /// </summary>
        public IndividualAddress nPhysAddr;
        /// <summary>
        /// Null in a default value; it must be allocated before bytes are written.
        /// </summary>
        public byte[] nUid;
    }

    /// <summary>
    /// 组地址信息结构体
    /// </summary>
    public struct GROUP_INFO
    {
        /// <summary>
        /// 组地址
        /// </summary>
        public GroupAddress nGroupAddr;
        /// <summary>
        /// 优先级
        /// </summary>
        public Priority nPriority;
        /// <summary>
        /// 组值
        /// </summary>
        public GroupValue nGroupValue;
    }
}
