using System.Collections.Generic;
using Knx.Bus.Common;

namespace FalconDemo.devRes
{
    /// <summary>
    /// DALI设备配置
    /// </summary>  
    public struct DEVICE_CONFIG
    {
        ///////初始化参数
        /// <summary>
        /// 设备描述
        /// </summary>
        public string nDevDesc;
        /// <summary>
        /// 设备状态
        /// </summary>
        public int nDevStatus;
        /// <summary>
        /// 电子应急状态
        /// </summary>
        public int nBallastStatus;
        /// <summary>
        /// 设备类型
        /// </summary>
        public int nDeviceTye;
        /// <summary>
        /// 物理最小亮度等级
        /// </summary>
        public int nPhysMinLevel;
        /// <summary>
        /// 实际亮度等级
        /// </summary>
        public int nActualLevel;
        /// <summary>
        /// 最大亮度等级
        /// </summary>
        public int nMaxLevel;
        /// <summary>
        /// 最小亮度等级
        /// </summary>
        public int nMinLevel;
        /// <summary>
        /// 上电亮度等级
        /// </summary>
        public int nPowerOnLevel;
        /// <summary>
        /// 系统故障亮度等级
        /// </summary>
        public int nSystemFailureLevel;
        /// <summary>
        /// 0-7 group位标记
        /// </summary>
        public int nGroup0_7;
        /// <summary>
        /// 8-15 group 位标记
        /// </summary>
        public int nGroup8_15;
        /// <summary>
        /// 0～15组编号
        /// </summary>
        public int nGroup0_7No;
        /// <summary>
        /// 8～15组编号
        /// </summary>
        public int nGroup8_15No;
        /// <summary>
        /// 手动写入的组号
        /// </summary>
        public int nGroupNo;
        /// <summary>
        /// 场景亮度等级
        /// </summary>
        public int[] nSceneLevel;
        /// <summary>
        /// 渐变时间
        /// </summary>
        public int nFadeTime;
        /// <summary>
        /// 渐变速率
        /// </summary>
        public int nFadeRate;
        /// <summary>
        /// 更新标志
        /// </summary>
        public bool nUpdateFlag;
        /// <summary>
        /// 测试
        /// </summary>
        public int nTestLevel;
        /// <summary>
        /// 场景调度
        /// </summary>
        public int nGotoScene;
        /// <summary>
        /// 正常渐变参考
        /// </summary>
        public int nTC;
    }



    /// <summary>
    /// DALI命令协议
    /// </summary>
    public enum DALI_CList
    {
        /// <summary>
        /// 关灯
        /// </summary>
        CALL_OFF = 0,
        /// <summary>
        /// 开灯
        /// </summary>
        CALL_UP = 1,
        /// <summary>
        /// 关灯
        /// </summary>
        CALL_DOWN = 2,
        /// <summary>
        /// 步进提高
        /// </summary>
        CALL_STEP_UP = 3,
        /// <summary>
        /// 步进降低
        /// </summary>
        CALL_STEP_DOWN = 4,
        /// <summary>
        /// 设置为最大亮度
        /// </summary>
        CALL_MAX_LEVEL = 5,
        /// <summary>
        /// 设置为最小亮度
        /// </summary>
        CALL_MIN_LEVEL = 6,
        /// <summary>
        /// 步进降低关灯
        /// </summary>
        CALL_STEP_DOWN_OFF = 7,
        /// <summary>
        /// 步进提高开灯
        /// </summary>
        CALL_STEP_UP_ON = 8,
        /// <summary>
        /// 调度通道-起始
        /// </summary>
        CALL_GO_TO_SCENE_B = 16,
        /// <summary>
        /// 调度通道-终止
        /// </summary>
        CALL_GO_TO_SCENE_E = 31,
        /// <summary>
        /// 设备重启
        /// </summary>
        DEVICE_RESET = 32,
        /// <summary>
        /// 存储现实亮度到DTR
        /// </summary>
        STORE_ACTUAL_LEVEL_TO_DTR = 33,
        /// <summary>
        /// 保存DTR为最大亮度
        /// </summary>
        STORE_DTR_AS_MAX_LEVEL = 42,
        /// <summary>
        /// 保存DTR为最小亮度
        /// </summary>
        STORE_DTR_AS_MIN_LEVEL = 43,
        /// <summary>
        /// 保存DTR为系统故障亮度
        /// </summary>
        STORE_DTR_AS_SYS_FAILURE_LEVEL = 44,
        /// <summary>
        /// 保存DTR为上电亮度
        /// </summary>
        STORE_DTR_AS_POWER_ON_LEVEL = 45,
        /// <summary>
        /// 保存DTR为渐变时间
        /// </summary>
        STORE_DTR_AS_FADE_TIME = 46,
        /// <summary>
        /// 保存DTR为渐变速率
        /// </summary>
        STORE_DTR_AS_FADE_RATE = 47,
        /// <summary>
        /// 存储DTR为场景亮度－起始
        /// </summary>
        STORE_DTR_AS_SCENE_B = 64,
        /// <summary>
        /// 存储DTR为场景亮度－终止
        /// </summary>
        STORE_DTR_AS_SCENE_E = 79,
        /// <summary>
        /// 保存DTR为短地址
        /// </summary>
        STORE_DTR_AS_SHORT_ADDRESS = 128,
        /// <summary>
        /// 查询装置状态
        /// </summary>
        QUERY_STATUS = 144,
        /// <summary>
        /// 查询电子应急状态
        /// </summary>
        QUERY_BALLAST = 145,
        /// <summary>
        /// 查询设备类型
        /// </summary>
        QUERY_DEVICE_TYPE = 153,
        /// <summary>
        /// 查询物理最小亮度等级
        /// </summary>
        QUERY_PHYS_MIN_LEVEL = 154,
        /// <summary>
        /// 查询现实亮度等级
        /// </summary>
        QUERY_ACTUAL_LEVEL = 160,
        /// <summary>
        /// 查询最大亮度等级
        /// </summary>
        QUERY_MAX_LEVEL = 161,
        /// <summary>
        /// 查询最小亮度等级
        /// </summary>
        QUERY_MIN_LEVEL = 162,
        /// <summary>
        /// 查询上电亮度等级
        /// </summary>
        QUEYR_POWER_ON_LEVEL = 163,
        /// <summary>
        /// 查询系统故障亮度等级
        /// </summary>
        QUERY_SYSTEM_FAILURE_LEVEL = 164,
        /// <summary>
        /// 查询渐变时间及渐变速率
        /// </summary>
        QUERY_FADE_TIME_RATE = 165,
        /// <summary>
        /// 查询装置0到7分组
        /// </summary>
        QUERY_GROUP_0_7 = 192,
        /// <summary>
        /// 查询装置8到15分组
        /// </summary>
        QUERY_GROUP_8_15 = 193,
        /// <summary>
        /// 通过场景跳转亮度
        /// </summary>
        GO_TO_SCENE_B = 16,
        /// <summary>
        /// 通过场景跳转亮度
        /// </summary>
        GO_TO_SCENE_E = 31,
        /// <summary>
        /// 存储DTR到场景
        /// </summary>
        STORE_DTR_TO_SCENE_B = 64,
        /// <summary>
        /// 存储DTR到场景
        /// </summary>
        STORE_DTR_TO_SCENE_E = 79,
        /// <summary>
        /// 删掉场景
        /// </summary>
        REMOVE_FROM_SCENE_B = 80,
        /// <summary>
        /// 删除场景
        /// </summary>
        REMOVE_FROM_SCENE_E = 95,
        /// <summary>
        /// 加到分组
        /// </summary>
        ADD_TO_GROUP_B = 96,
        /// <summary>
        /// 加到分组
        /// </summary>
        ADD_TO_GROUP_E = 111,
        /// <summary>
        /// 从分组中删除
        /// </summary>
        REMOVE_FROM_GOURP_B = 112,
        /// <summary>
        /// 从分组中删除
        /// </summary>
        REMOVE_FROM_GOURP_E = 127,
        /// <summary>
        /// 查询场景亮度
        /// </summary>
        QUERY_SCENE_LEVEL_B = 176,
        /// <summary>
        /// 查询场景亮度
        /// </summary>
        QUERY_SCENE_LEVEL_E = 191,
        /// <summary>
        /// 应用扩展命令
        /// </summary>
        QUERY_APP_EXT_CMD_B = 224,
        /// <summary>
        /// 应用扩展命令
        /// </summary>
        QUERY_APP_EXT_CMD_E = 255
    }

    /// <summary>
    /// DALI命令描述
    /// </summary>
    public struct DaliCmdDesc
    {
        /// <summary>
        /// Flag that travels with nAddr; together with nCmdType these describe one DALI frame.
        /// </summary>
        public bool nIsShortAddr;
        public int nAddr;
        public int nPara;
        /// <summary>
        /// Command number held as an int; the DALI_CList values all fit in 0 to 255. Ranged entries
        /// such as CALL_GO_TO_SCENE_B..E add the scene number to the base, so scene 3 gives 16 + 3
        /// = 19.
        /// </summary>
        public int nCmdId;
        /// <summary>
        /// DIRECT_CTRL is 0, so a description with no type set reads as direct control.
        /// </summary>
        public DaliTelegramType nCmdType;
        public string nCmdDesc;
    }

    /// <summary>
    /// 主线程通告一次命令
    /// </summary>
    public struct DaliCmdOnce
    {
        /// <summary>
        /// Property ID is an int here, while PropReqData carries it as a byte.
        /// </summary>
        public int nPropId;
        /// <summary>
        /// The element window starts at nEleStartIndex and spans nEleCnt elements; for example,
        /// start 1 with count 4 covers elements 1 to 4.
        /// </summary>
        public int nEleStartIndex;
        public int nEleCnt;
        public bool nError;
        /// <summary>
        /// A List reference: null in a default value, and copies of the struct share the same list.
        /// </summary>
        public List<byte> nRawCmd;
        /// <summary>
        /// OPFinishCode starts at 1, so zero here means no finish code has been set.
        /// </summary>
        public OPFinishCode ResultOP;
        /// <summary>
        /// Plain ints with no range enforced here; zero or negative values are not rejected by this
        /// struct.
        /// </summary>
        public int nWaitCnt;
        public int nWaitInterval;
        public PropertyDataType nPDT;
    }

    /// <summary>
    /// 主线程响应命令结束代码
    /// </summary>
    public enum OPFinishCode
    {
        /// <summary>
        /// Numbering starts at 1 and counts up, so OPF_TC_Finished is 14 and 0 is not a valid code.
        /// Appending keeps existing numbers, but inserting a member shifts every one after it.
        /// </summary>
        OPF_ASS_Finished = 1,
        OPF_ASS_QueryFast,
        OPF_CHGG_Add_Finised,
        OPF_CHGG_Remove_Finished,
        OPF_QUERY_ONE_Finised,
        OPF_QUERY_MANY_Finished,
        OPF_SEND_CMD,
        OPF_QUERY_ONE_STEP,
        /// <summary>
        /// Success and failure codes for the same store step; only STORE_CHA has a failure member.
        /// </summary>
        OPF_STORE_CHA_Finished,
        OPF_STORE_CHA_Failure,
        OPF_STORE_DEV_CFG_Finished,
        OPF_STORE_GRP_CFG_Finished,
        OPF_STORE_SCENE_Finished,
        OPF_TC_Finished
    }

    /// <summary>
    /// 属性读写请求数据
    /// </summary>
    public struct PropReqData
    {
        /// <summary>
        /// 物理地址
        /// </summary>
        public IndividualAddress nPhsyAddr;
        /// <summary>
        /// 对象索引
        /// </summary>
        public byte nObjectIndex;
        /// <summary>
        /// 属性ID
        /// </summary>
        public byte nPropId;
        /// <summary>
        /// 起始索引
        /// </summary>
        public short nStartIndex;
        /// <summary>
        /// 元素个数
        /// </summary>
        public byte nElementNo;
        /// <summary>
        /// 属性数据类型
        /// </summary>
        public PropertyDataType nDPT;
        /// <summary>
        /// 属性数据
        /// </summary>
        public byte[] nData;
        /// <summary>
        /// String forms kept alongside nDPT and nData; nothing in this struct keeps them in step
        /// with the typed fields.
        /// </summary>
        public string nStringDPT;
        public string nStringData;
        /// <summary>
        /// 只读
        /// </summary>
        public bool nOnlyRead;
        /// <summary>
        /// Timing and polling settings travel with each request; nPollStopMode is one byte, so 0 to
        /// 255.
        /// </summary>
        public int nSleepMs;
        public int nPollInterval;
        public int nPollRetryCnt;
        public byte nPollStopMode;
    }
}
