using System.Configuration;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// 开放平台接口信息和签名
    /// </summary>
    public class OpenApiUtils
    {
        /// <summary>
        /// 开放平台地址，取自程序配置(appSettings的OpenApiUrl)
        /// </summary>
        public static string ServerUrl { get; set; } = ConfigurationManager.AppSettings["OpenApiUrl"];
    }
}
