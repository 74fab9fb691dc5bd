namespace FalconDemo.Model
{
    /// <summary>
    /// 内存类型
    /// </summary>
    public enum MemoryType
    {
        /// <summary>
        /// 普通模式
        /// </summary>
        Normal,
        /// <summary>
        /// 用户模式
        /// </summary>
        User,
        /// <summary>
        /// 线路耦合从机
        /// </summary>
        LineCouplerSlave,
        /// <summary>
        /// 路由表
        /// </summary>
        RoutingTable
    }
}
