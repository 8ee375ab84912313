namespace DORDEBEX_Core.Enums
{
    /// <summary>
    /// 货位存储状态
    /// </summary>
    public enum LocationStateEnum
    {
        Free,
        PreGroup
    }
}
