using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace LabelPrinterV3.Utils
{
    public class StringUtils
    {
        /// <summary>
        /// 添加空格
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string BuildSpace(int num)
        {
            return BuildSpace(num, " ");
        }
        /// <summary>
        /// 添加空格
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string BuildSpace(int num,string reStr)
        {
            StringBuilder sb = new StringBuilder();
            // A count of zero or less gives an empty string, so padding a string already at or
            // past its width adds nothing.
            for (; num > 0; --num)
            {
                sb.Append(reStr);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 按打印长度在末尾补齐空格
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <param name="reStr"></param>
        /// <returns></returns>
        public static string GetNewLengthStr(string str, int length, string reStr)
        {
            //求字符串的长度
            int col = GetPrintStringLength(str);
            //不足补齐
            return str + BuildSpace(length - col, reStr);
        }
        /// <summary>
        /// 求打印字符串长度，中文2个，英文数字1个
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        public static int GetPrintStringLength(string str)
        {
            // Each character in U+0391..U+FFE5 counts 2 columns and any other counts 1, so "ab中文"
            // measures 6. The range also takes Greek, Cyrillic and full-width forms, and both
            // halves of a surrogate pair, so a character outside the BMP counts 4.
            int len = 0;
            str = str ?? "";
            //匹配中文的正则表达式  
            string pattern = @"^[\u0391-\uFFE5]+$";
            //遍历字符串中每一个字符  
            for (int i = 0; i < str.Length; i++)
            {
                //区分中文和英文  
                if (Regex.IsMatch(str[i].ToString(), pattern))
                {
                    len += 2;
                }
                else
                {
                    //是英文则加一  
                    len++;
                }
            }
            return len;
        }
        /// <summary>
        /// 分割字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static List<string> GetStringSplit(string str, int maxLength)
        {
            // Cuts by print width: "ab中文cd" with maxLength 4 gives "ab中" and "文cd". An empty
            // string or null gives one empty chunk.
            List<string> list = new List<string>();
            str = str ?? "";
            int start = 0;          
            while(true){
                int lenght = GetCompleteStringLength(str, start, maxLength);
                list.Add(str.Substring(start,lenght));
                if((start+lenght)>=str.Length){
                    break;
                }
                start += lenght;
            }
            return list;
        }
        /// <summary>
        /// 获得从起始位置起，打印长度不超过指定长度的字符个数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static int GetCompleteStringLength(string str, int start, int length)
        {
            int len = 0;
            str = str ?? "";
            if (str.Length >= start)
            {
                str = str.Substring(start);
            }
            //匹配中文的正则表达式  
            string pattern = @"^[\u0391-\uFFE5]+$";
            //遍历字符串中每一个字符  
            for (int i = 0; i < str.Length && len < length; i++)
            {
                //区分中文和英文  
                if (Regex.IsMatch(str[i].ToString(), pattern))
                {
                    // A wide character that would pass the limit is left for the next chunk, so
                    // "a中" with length 2 returns 1; one that passes it alone is taken alone.
                    if ((len + 2) > length)
                    {
                        return i > 0 ? i : 1;
                    }
                    len += 2;
                }
                else
                {
                    //是英文则加一  
                    len++;
                }

                if (len == length)
                {
                    return i + 1;
                }
            }

            // Reached when the whole remainder fits without exactly hitting the limit, and also
            // when length is 0 or less.
            return str.Length;
        }
        /// <summary>
        /// 取得decimal数值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal GetDecimal(object obj)
        {
            return GetDecimal(obj, 0);
        }
        /// <summary>
        /// 取得decimal数值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal GetDecimal(object obj, decimal defaulVale)
        {
            decimal ret = defaulVale;
            // TryParse writes 0 on failure, so defaulVale is put back for a value that does not parse.
            if (!decimal.TryParse(obj != null ? obj.ToString() : defaulVale.ToString(), out ret))
            {
                ret = defaulVale;
            }
            return ret;
        }
        /// <summary>
        /// 取得int数值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int GetInt(object obj)
        {
            return GetInt(obj, 0);
        }
        public static int GetInt(object obj, int defaulVale)
        {
            int ret = defaulVale;
            // This follows the same rule as GetDecimal: defaulVale for null and for text that does
            // not parse.
            if (!int.TryParse(obj != null ? obj.ToString() : defaulVale.ToString(), out ret))
            {
                ret = defaulVale;
            }
            return ret;
        }
    }
}
