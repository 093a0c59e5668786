/*
 * Lenient conversions that return a caller-chosen default instead of throwing.
 */
namespace EPOS.Common.Utils
{
    /// <summary>
    /// 类型转换，转换失败时返回默认值
    /// </summary>
    public static class TryConvertUtil
    {
        public static long ToLong(object value, long defaultValue)
        {
            long result;
            // Any object is parsed from its ToString text. So 12 and "12" both give 12, while 12.5
            // or null give defaultValue.
            if (value != null && long.TryParse(value.ToString(), out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static decimal ToDecimal(string value, decimal defaultValue)
        {
            decimal result;
            // Uses the current culture, unlike StringExtensions.ToDecimal, so the decimal
            // separator follows the machine settings.
            if (decimal.TryParse(value, out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static decimal ToDecimal(string value)
        {
            return ToDecimal(value, 0M);
        }
    }
}
