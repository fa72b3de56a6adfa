namespace Nova.UninstallSoft
{
    /// <summary>
    /// 操作系统类型（OsOperator.GetOSType 的返回值）
    /// </summary>
    public enum OsTypeEnum
    {
        None,
        Windows2000,
        WindowsXP,
        Windows2003,
        WindowsVista,
        Windows7,
        Windows8
    }
}
