namespace FalconDemo
{
    /// <summary>
    /// 公共定义（主窗口持有一个实例）
    /// </summary>
    public class PubDef
    {
    }
}
