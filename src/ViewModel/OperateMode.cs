/*
 * Operating and backup modes; idle is zero, so a default-initialised mode is idle, while backup
 * modes count from one.
 */
namespace FalconDemo.ViewModel
{
    /// <summary>
    /// 操作模式
    /// </summary>
    public enum OPERATE_MODE
    {
        MODE_IDLE = 0,
        MODE_KEY_READUID,
        MODE_MODIFY_PHYS,
        MODE_PROG_READUID,
        MODE_RECOVERY,
        MODE_BACKUP
    }

    /// <summary>
    /// 备份模式
    /// </summary>
    public enum BACKUP_MODE
    {
        BACKUP_MODE_ONE = 1,
        BACKUP_MODE_MANY
    }
}
