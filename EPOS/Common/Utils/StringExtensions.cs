/*
 * Parses with the invariant culture, so '.' is the decimal point and ',' a group separator. A
 * failed parse leaves 0: "abc" or null gives 0, while "1,234.5" gives 1234.5.
 */
using System.Globalization;

namespace EPOS.Common.Utils
{
    public static class StringExtensions
    {
        /// <summary>
        /// 文本转decimal，无法转换时为0
        /// </summary>
        public static decimal ToDecimal(this string value)
        {
            decimal result;
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result);
            return result;
        }
    }
}
