using System;

namespace EPOS.Entity
{
    /// <summary>
    /// 服装商品的扩展信息(pos_product.extendInfo 的JSON)
    /// </summary>
    [Serializable]
    public class ProductExtendInfo
    {
        /// <summary>
        /// 安全标准
        /// </summary>
        public string safetyStandard { get; set; }
        /// <summary>
        /// 执行标准
        /// </summary>
        public string executiveStandard { get; set; }
        /// <summary>
        /// 面料
        /// </summary>
        public string shellFabric { get; set; }
        /// <summary>
        /// 里料
        /// </summary>
        public string lining { get; set; }
        /// <summary>
        /// 季节
        /// </summary>
        public string season { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public string year { get; set; }
        /// <summary>
        /// 材质
        /// </summary>
        public string texture { get; set; }
    }
}
