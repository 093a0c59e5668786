/*
 * NPoco row of pos_product_category; Code and Path are text this class never checks.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 商品类别
    /// </summary>
    [TableName("pos_product_category")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class ProductCategory
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        /// <summary>
        /// 上级类别ID，顶级为空
        /// </summary>
        public string ParentId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Path and ParentId are set independently; nothing here keeps them consistent.
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 类别下的商品数
        /// </summary>
        public int Products { get; set; }
    }
}
