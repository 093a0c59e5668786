/*
 * Same shape as EntityResponse: a Code, a Msg and a typed Data.
 */
namespace EPOS.Common.Transport
{
    /// <summary>
    /// 开放平台应答，data为对象
    /// </summary>
    public class OpenResponse<T> : BaseResponse
    {
        public T Data { get; set; }
    }
}
