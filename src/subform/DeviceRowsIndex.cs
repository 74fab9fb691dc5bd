/*
 * Fixed row numbers for the single-device DALI table. Each index is the previous one plus one, so
 * rows stay consecutive from 0, and inserting a row shifts every later index.
 */
namespace FalconDemo.subform
{
    /// <summary>
    /// DALI单装置表格行索引
    /// </summary>
    internal static class DeviceRowsIndex
    {
        /// <summary>
        /// 短地址索引
        /// </summary>
        public const int Addr = 0;
        /// <summary>
        /// 短地址描述
        /// </summary>
        public const int Desc = Addr + 1;
        /// <summary>
        /// 设备类型
        /// </summary>
        public const int DevType = Desc + 1;
        /// <summary>
        /// 组信息
        /// </summary>  
        public const int Group = DevType + 1;
        /// <summary>
        /// 渐变时间
        /// </summary>
        public const int FadeTime = Group + 1;
        public const int FadeRate = FadeTime + 1;
        public const int MaxLevel = FadeRate + 1;
        public const int MinLevel = MaxLevel + 1;
        public const int PowerOnLevel = MinLevel + 1;
        public const int FailureLevel = PowerOnLevel + 1;
        public const int PhysMinLevel = FailureLevel + 1;
        public const int SceneLevel = PhysMinLevel + 1;
        /// <summary>
        /// Scene levels take 16 rows, 11 through 26, so the test row lands at 27.
        /// </summary>
        public const int TestLevel = SceneLevel + 16;
        public const int GoToScene = TestLevel + 1;
        /// <summary>
        /// TestTC is the last row, index 29, giving 30 rows from 0 to 29.
        /// </summary>
        public const int TestTC = GoToScene + 1;
    }
}
