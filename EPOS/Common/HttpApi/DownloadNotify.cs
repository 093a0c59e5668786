/*
 * Describes one page's outcome: the type through Operate, success and message, and the paging
 * values the server reported, which replace the requested ones; IsPager is true whenever more than
 * one page exists.
 */
namespace EPOS.Common.HttpApi
{
    /// <summary>
    /// 一次下载请求(一页)的结果
    /// </summary>
    public class DownloadNotify
    {
        public bool Success { get; set; }

        public string Message { get; set; }

        public DownloadCacheName Operate { get; set; }

        /// <summary>
        /// 下载类型名称
        /// </summary>
        public string CacheName
        {
            get { return Operate.ToString(); }
        }

        /// <summary>
        /// 是否还有更多页
        /// </summary>
        public bool IsPager { get; set; }

        public int PageNumber { get; set; }

        public int PageSize { get; set; }

        public int PageCount { get; set; }

        public int TotalCount { get; set; }
    }
}
