/*
 * Shape of a paged reply: Download reads Code first, then ListData and the four paging values, and
 * treats a missing Data or ListData as an empty page.
 */
using System.Collections.Generic;

namespace EPOS.Common.Transport
{
    /// <summary>
    /// 开放平台分页应答
    /// </summary>
    public class BasePagerResponse<T> : BaseResponse
    {
        public BasePagerResponseData<T> Data { get; set; }
    }

    /// <summary>
    /// 分页数据
    /// </summary>
    public class BasePagerResponseData<T>
    {
        public List<T> ListData { get; set; }

        public int PageNumber { get; set; }

        public int PageSize { get; set; }

        public int PageCount { get; set; }

        public int TotalCount { get; set; }
    }
}
