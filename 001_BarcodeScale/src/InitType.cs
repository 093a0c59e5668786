/*
 * Initialisation modes with explicit values: NONE is -1, 清除数据 is 0 and 切换租户 is 1.
 */
namespace BarcodeScale
{
    public enum InitType
    {
        NONE=-1,
        清除数据 = 0,
        切换租户 = 1,
    }
}
