/*
 * Builds a zip archive in memory from a list of file paths and returns its bytes. Each file is
 * stored under its bare name through MyNameTransform, so folder paths do not appear inside the
 * archive.
 */
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace syneTia
{
    public class MyCompresser
    {
        public byte[] CompressZipBuffer(List<string> fileNames)
        {
            byte[] arrReturn;
            using (var memStream = new MemoryStream())
            {
                using (var zip = ZipFile.Create(memStream))
                {
                    zip.BeginUpdate(); //开始更新 
                    zip.NameTransform = new MyNameTransform(); //设置转换处理类  

                    foreach (var fileName in fileNames)
                    {
                        // Blank or missing paths are skipped without error, so a list with no
                        // usable path still yields an archive, just an empty one.
                        if (!string.IsNullOrWhiteSpace(fileName) && File.Exists(fileName))
                        {
                            zip.Add(fileName); //添加文件名   
                        }
                    }

                    zip.CommitUpdate(); //提交更新

                    // The archive bytes are read only after CommitUpdate has written them into
                    // memStream.
                    arrReturn = new byte[memStream.Length];
                    memStream.Position = 0;
                    memStream.Read(arrReturn, 0, arrReturn.Length);
                }
                memStream.Close();
            }
            return arrReturn;
        }
    }
}
