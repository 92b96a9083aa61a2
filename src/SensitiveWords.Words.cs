/*
 * The static constructor reads the word file from the application base directory into text,
 * trimmed, or empty when absent, and starts words empty.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZenteVan
{
    internal partial class SensitiveWords
    {
        //敏感词列表读自插件目录下的 sensitive-words.txt（“|”分割）
        static SensitiveWords()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sensitive-words.txt");
            text = File.Exists(file) ? File.ReadAllText(file).Trim() : string.Empty;
            words = new List<string>();
        }
    }
}
