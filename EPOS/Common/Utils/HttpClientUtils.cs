/*
 * Sends form-encoded POSTs to the open platform and returns the reply text synchronously.
 * PostAsync and IsAvailable both go through the private Post, which writes the parameters in
 * SortedList key order, UTF-8 encoded, and reads the whole reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using EPOS.Common.HttpApi;
using EPOS.Common.Transport;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// 开放平台HTTP调用
    /// </summary>
    public static class HttpClientUtils
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 网络检测：向开放平台发送探测请求(name=key)，应答code为0即为可用
        /// </summary>
        public static bool IsAvailable(string key)
        {
            try
            {
                var parameters = new SortedList<string, string>();
                parameters.Add("name", key);
                // An unsigned probe that carries only the name parameter and has a five-second
                // timeout; any failure, including a reply that does not parse, returns false.
                var json = Post(OpenApiUtils.ServerUrl, parameters, 5);
                var response = JsonUtils.Deserialize<BaseResponse>(json);
                return response != null && response.Code == 0;
            }
            catch (Exception ex)
            {
                logger.Debug(ex, "网络检测失败");
                return false;
            }
        }

        /// <summary>
        /// 表单方式提交到开放平台，同步返回应答内容
        /// </summary>
        /// <param name="api">接口信息</param>
        /// <param name="url">接口地址</param>
        /// <param name="parameters">已签名的参数</param>
        /// <param name="timeout">超时秒数</param>
        public static string PostAsync(OpenApi api, string url, SortedList<string, string> parameters, int timeout)
        {
            // Blocks until the whole reply has been read; timeout is given in seconds.
            return Post(url, parameters, timeout);
        }

        private static string Post(string url, SortedList<string, string> parameters, int timeout)
        {
            var body = new StringBuilder();
            foreach (var kv in parameters)
            {
                if (body.Length > 0)
                {
                    body.Append('&');
                }
                // Keys and values are URL-encoded separately and joined with & in key order; a
                // null value is sent as an empty one, for example name=a.b&data=%7B%7D.
                body.Append(WebUtility.UrlEncode(kv.Key)).Append('=').Append(WebUtility.UrlEncode(kv.Value ?? string.Empty));
            }
            var bytes = Encoding.UTF8.GetBytes(body.ToString());

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
            // Timeout covers getting the response and ReadWriteTimeout covers each read or write,
            // both converted from seconds to milliseconds, so 60 becomes 60000.
            request.Timeout = timeout * 1000;
            request.ReadWriteTimeout = timeout * 1000;
            request.ContentLength = bytes.Length;
            // No proxy is used, so the system proxy settings are bypassed.
            request.Proxy = null;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            // A non-success HTTP status makes GetResponse throw a WebException, which reaches the
            // caller.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
