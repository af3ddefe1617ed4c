/*
 * Reads the whole of a stream as text, from its start, leaving the stream open.
 */
using System.IO;
using System.Text;

namespace syneTia
{
    public class DataTypeConverter
    {
        public static string Stream2String(Stream stream, Encoding encoding)
        {
            stream.Position = 0;
            using (var reader = new StreamReader(stream, encoding, true, 1024, true))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
