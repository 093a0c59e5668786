/*
 * Reports whether clothing color and size records are in use by counting live products with a
 * nonzero flag. It queries the database on every call.
 */
namespace EPOS.Common
{
    public partial class Global
    {
        /// <summary>
        /// 是否启用服装档案(颜色尺码)：本地商品库中有服装档案商品(colorSizeFlag 非0)时启用
        /// </summary>
        public bool EnabledColorSize()
        {
            using (var db = OpenDataBase)
            {
                return db.ExecuteScalar<long>("select count(1) from pos_product where colorSizeFlag <> 0 and deleteFlag = 0") > 0;
            }
        }
    }
}
