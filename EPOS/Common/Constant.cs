/*
 * Shared constant values used across the EPOS common code.
 */
namespace EPOS.Common
{
    public static class Constant
    {
        /// <summary>
        /// 数据同步写入记录时的创建人
        /// </summary>
        public const string DEFAULT_SYNC_USER = "sync";
    }
}
