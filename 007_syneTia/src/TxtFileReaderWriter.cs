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
        /// 读取文本文件; trimEnd 为真时去掉末尾的空白与换行
        /// </summary>
        public static string GetStringFromFile(string fileName, bool trimEnd, Encoding encoding)
        {
            var text = File.ReadAllText(fileName, encoding);
            return trimEnd ? text.TrimEnd() : text;
        }
    }
}
