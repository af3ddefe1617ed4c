/*
 * Strips directory parts so that each added file is stored under its bare name; for example,
 * C:\data\a.txt becomes a.txt.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Core;

namespace syneTia
{
    public class MyNameTransform : INameTransform
    {
        public string TransformDirectory(string name)
        {
            return null;
        }

        public string TransformFile(string name)
        {
            return Path.GetFileName(name);
        }
    }
}
