/*
 * T may be a collection: the version list reads List<Dictionary<string,string>>.
 */
namespace EPOS.Common.Transport
{
    /// <summary>
    /// 开放平台应答，data为单个实体
    /// </summary>
    public class EntityResponse<T> : BaseResponse
    {
        public T Data { get; set; }
    }
}
