/*
 * Rounds amounts with halves going away from zero, so 2.345 gives 2.35 rather than the banker's
 * 2.34; digits must be 0 to 28.
 */
using System;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// 金额处理
    /// </summary>
    public static class DecimalUtils
    {
        /// <summary>
        /// 四舍五入保留digits位小数(中国式舍入，0.005进位)
        /// </summary>
        public static decimal ToRound(this decimal value, int digits = 2)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }
    }
}
