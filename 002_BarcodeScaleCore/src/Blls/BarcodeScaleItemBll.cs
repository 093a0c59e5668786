using System.Collections.Generic;
using BarcodeScale.Core.Vo;
using EPOS.Common;

namespace BarcodeScale.Core.Blls
{
    /// <summary>
    /// 条码秤数据读取
    /// </summary>
    public static class BarcodeScaleItemBll
    {
        public static List<BarcodeScaleItem> GetList()
        {
            using (var db = Global.Instance.OpenDataBase)
            {
                return db.Fetch<BarcodeScaleItem>();
            }
        }
    }
}
