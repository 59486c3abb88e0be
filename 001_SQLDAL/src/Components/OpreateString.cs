/*
 * Splits a string on a whole-string separator and keeps empty pieces, so "a;;b" split on ";" gives
 * three parts, the middle one empty.
 */
using System;

namespace Components
{
    /// <summary>
    /// 字符串操作
    /// </summary>
    public class OpreateString
    {
        /// <summary>
        /// 按分隔符拆分字符串
        /// </summary>
        public static string[] splitstr(string str, string separator)
        {
            return str.Split(new string[] { separator }, StringSplitOptions.None);
        }
    }
}
