/*
 * Fixed row numbers for the DALI group table, chained from 0 like the device table but with no
 * device type, group, physical minimum or scene rows.
 */
namespace FalconDemo.subform
{
    /// <summary>
    /// DALI分组表格行索引
    /// </summary>
    internal static class GroupRowsIndex
    {
        /// <summary>
        /// 组地址索引
        /// </summary>
        public const int Addr = 0;
        /// <summary>
        /// 组描述
        /// </summary>
        public const int Desc = Addr + 1;
        public const int FadeTime = Desc + 1;
        public const int FadeRate = FadeTime + 1;
        public const int MaxLevel = FadeRate + 1;
        public const int MinLevel = MaxLevel + 1;
        public const int PowerOnLevel = MinLevel + 1;
        public const int FailureLevel = PowerOnLevel + 1;
        public const int TestLevel = FailureLevel + 1;
        public const int GoToScene = TestLevel + 1;
        /// <summary>
        /// Last row is index 10, so the group table spans 11 rows.
        /// </summary>
        public const int TestTC = GoToScene + 1;
    }
}
