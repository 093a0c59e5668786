namespace EPOS.Entity
{
    /// <summary>
    /// 皮肤颜色分组
    /// </summary>
    public enum ThemeGroupEnum
    {
        /// <summary>
        /// 头部
        /// </summary>
        TOP
    }
}
