using Knx.Bus.Common;

namespace FalconDemo.ViewModel
{
    /// <summary>
    /// 存储区信息
    /// </summary>
    public struct PROD_MCB_INFO
    {
        /// <summary>
        /// 存储区状态
        /// </summary>
        public byte nMcbState;
        /// <summary>
        /// 存储区启示地址
        /// </summary>
        public int nStartAddr;
        /// <summary>
        /// 存储区大小
        /// </summary>
        public int nSize;
        /// <summary>
        /// CRC校验
        /// </summary>
        public int nCrcCheck;
        /// <summary>
        /// 存储区数据
        /// </summary>
        public byte[] nData;
    }

    /// <summary>
    /// 产品类型
    /// </summary>
    public struct PROD_TYPE_INFO
    {
        /// <summary>
        /// Held as an int here, while DEVICE_INFO and PROD_OEM_INFO keep the manufacturer ID as a
        /// byte array, so values need converting between them.
        /// </summary>
        public int nMFID;
        /// <summary>
        /// The application ID is likewise an int here but a byte array in DEVICE_INFO.
        /// </summary>
        public int nAPPID;
        /// <summary>
        /// Version and run state are single bytes, so each ranges 0 to 255.
        /// </summary>
        public byte nVersion;
        public byte nRunstate;
    }

    /// <summary>
    /// 制造信息
    /// </summary>
    public struct PROD_PRODUCE_INFO
    {
        /// <summary>
        /// 制造日期
        /// </summary>
        public byte[] nProdDate;
        /// <summary>
        /// 制造序列号
        /// </summary>
        public byte[] nSerialNumber;
        /// <summary>
        /// 保留字节
        /// </summary>
        public byte[] nResveredInfo;
        /// <summary>
        /// 运行时间
        /// </summary>
        public byte[] nRunTime;
    }

    /// <summary>
    /// 定制信息
    /// </summary>
    public struct PROD_OEM_INFO
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public byte[] nOrderNumber;
        /// <summary>
        /// 硬件类型
        /// </summary>
        public byte[] nHardwareType;
        /// <summary>
        /// 厂商ID
        /// </summary>
        public byte[] nMFID;
        /// <summary>
        /// 软件应用程序号
        /// </summary>

        public byte[] nAPPid;
        /// <summary>
        /// 软件版本
        /// </summary>
        public byte nVersion;
    }
}
