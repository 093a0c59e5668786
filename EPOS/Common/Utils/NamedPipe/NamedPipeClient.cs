namespace EPOS.Common.Utils.NamedPipe
{
    /// <summary>
    /// 命名管道客户端。标签打印只以 using static 引用本类型，未使用其成员。
    /// </summary>
    public static class NamedPipeClient
    {
    }
}
