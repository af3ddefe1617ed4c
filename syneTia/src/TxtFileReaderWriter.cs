/*
 * Writes text to a file (appending or replacing) and reads a file's text back.
 */
using System.IO;
using System.Text;

namespace syneTia
{
    public class TxtFileReaderWriter
    {
        public static void SaveStringToFile(string fileName, string text, Encoding encoding, bool append)
        {
            using (var writer = new StreamWriter(fileName, append, encoding))
            {
                writer.Write(text);
            }
        }

        /// <summary>
        /// 读取文本文件; keepLineBreaks 为假时去掉其中的换行
        /// </summary>
        public static string GetStringFromFile(string fileName, bool keepLineBreaks, Encoding encoding)
        {
            var text = File.ReadAllText(fileName, encoding);
            return keepLineBreaks ? text : text.Replace("\r", "").Replace("\n", "");
        }
    }
}
