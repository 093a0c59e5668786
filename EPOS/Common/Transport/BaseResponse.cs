/*
 * Base of the reply types; Code 0 is checked before any Data is read.
 */
namespace EPOS.Common.Transport
{
    /// <summary>
    /// 开放平台应答：code为0表示成功，否则msg为错误信息
    /// </summary>
    public class BaseResponse
    {
        public int Code { get; set; }

        public string Msg { get; set; }
    }
}
