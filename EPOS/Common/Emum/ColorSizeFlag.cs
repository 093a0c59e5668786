namespace EPOS.Common.Emum
{
    /// <summary>
    /// 服装档案标识(pos_product.colorSizeFlag)
    /// </summary>
    public enum ColorSizeFlag
    {
        /// <summary>
        /// 普通商品
        /// </summary>
        None = 0,
        /// <summary>
        /// 服装基础档案(带扩展信息)
        /// </summary>
        Basic = 1
    }
}
