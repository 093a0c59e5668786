/*
 * Describes one open-platform endpoint; Post in DownloadApi passes it to OpenApiUtils for
 * parameters and signing and sends the request to its Url. Open is only an alias of Url.
 */
namespace EPOS.Common.HttpApi
{
    /// <summary>
    /// 一个开放平台接口的地址和密钥
    /// </summary>
    public class OpenApi
    {
        /// <summary>
        /// 接口地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 同Url(注册处的叫法)
        /// </summary>
        public string Open
        {
            get { return Url; }
        }

        public string AppKey { get; set; }

        public string AppSecret { get; set; }

        public string Locale { get; set; }

        public string Format { get; set; }

        public string Client { get; set; }

        public string Version { get; set; }
    }
}
