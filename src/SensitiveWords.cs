/*
 * Checks a prompt against a '|'-separated list of banned words held in static fields, filling the
 * list from the text on first use and showing a message box that names every match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace ZenteVan
{
    internal partial class SensitiveWords
    {
        public static string text; //敏感词列表，“|”分割
        public static List<string> words;//将敏感词text转换成words

        /// <summary>
        /// Splits text on '|' and adds each non-empty piece to words, so doubled or trailing
        /// separators add nothing.
        /// </summary>
        public static List<string> Text2List()
        {
            string[] w_array = text.Split('|');
            foreach (string w in w_array)
            {
                if (!string.IsNullOrEmpty(w))
                {
                    words.Add(w);
                }
            }
            return words;
        }

        //判断字符串是否包含敏感词
        public static bool ContainSensitiveWords(string prompt)
        {
            bool contain = false;
            // The list is built only while empty, so text must be set before the first check.
            if (words.Count == 0)
            {
                Text2List();
            }
            StringBuilder sb = new StringBuilder();
            foreach (string w in words)
            {
                // This is a case-sensitive ordinal substring test, so the word "ab" matches the
                // prompt "xaby".
                if (prompt.Contains(w))
                {
                    contain = true;
                    if (sb.Length != 0)
                    {
                        sb.Append('|');
                    }
                    sb.Append(w);
                }
            }
            if (contain)
            {
                MessageBox.Show("以下敏感文字不可以包含，需调整:" + Environment.NewLine + sb?.ToString(),
                    "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return contain;
        }
    }
}
