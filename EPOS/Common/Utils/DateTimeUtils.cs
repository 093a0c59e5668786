/*
 * Formats the machine's local current time; the default pattern uses a 24-hour clock.
 */
using System;

namespace EPOS.Common.Utils
{
    public static class DateTimeUtils
    {
        /// <summary>
        /// 当前时间的文本形式
        /// </summary>
        public static string GetNowFormat(string format = "yyyy-MM-dd HH:mm:ss")
        {
            return DateTime.Now.ToString(format);
        }
    }
}
