namespace FalconDemo.subform
{
    /// <summary>
    /// 系统图标 
    /// </summary>
    internal static class IconIdx
    {
        /// <summary>
        /// DALI供电电池
        /// </summary>
        public const int Battery = 0;
        /// <summary>
        /// 广播DALI命令
        /// </summary>
        public const int Multicast = 1;
        /// <summary>
        /// 操作延时
        /// </summary>
        public const int Timer = 2;
        /// <summary>
        /// The values run 0 to 18 without gaps and must follow the order of the images they index.
        /// </summary>
        public const int Download = 3;
        public const int Stop = 4;
        public const int Group = 5;
        public const int Info = 6;
        public const int DT1 = 7;
        public const int DT2 = 8;
        public const int DT3 = 9;
        public const int DT4 = 10;
        /// <summary>
        /// 数字亮度调节，控制器20
        /// </summary>
        public const int DT5 = 11;
        /// <summary>
        /// 调光灯具，控制器16
        /// </summary>
        public const int DT6 = 12;
        /// <summary>
        /// RGB面板灯，控制器244
        /// </summary>
        public const int DT8 = 13;
        /// <summary>
        /// 系统选项
        /// </summary>
        public const int Setting = 14;
        /// <summary>
        /// Setting is 14, so these continue from 15 through 18 (Member).
        /// </summary>
        public const int Save = 15;
        public const int Sync = 16;
        public const int Light = 17;
        public const int Member = 18;
    }
}
