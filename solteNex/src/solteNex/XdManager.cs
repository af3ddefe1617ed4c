/*
 * Sets the font family of the first selected item in a running Adobe XD by writing two files: a
 * plain-text file holding the font name and a UXP script that reads that name at run time. The
 * script is passed to the XD executable of the running process. After that the script file is
 * removed, and content is read from a .log file next to the script path.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using syneTia;

namespace solteNex {
    public class XdManager {
        #region 使用脚本实现功能
        ///   <summary>
        ///   使用脚本实现字体变换
        /// </summary>
        ///   <param name="fontPostName">字体PostName</param>
        ///   <param name="content"> 异常消息 </param>
        ///   <returns></returns>
        public static AdobeErrorType SetSelectionFontByPostNameByscript(string fontPostName, out string content) {
            content = "";

            // NoRunning is the only error this method returns; every later failure is printed and
            // the result is still None.
            var xdPath = ProcessManager.GetProcessExecutablePath("XD");

            if (string.IsNullOrWhiteSpace(xdPath)) {
                return AdobeErrorType.NoRunning;
            }

            //获得写入文件
            var ihawkjsxFileName = ApplicationManager.ApplicationDataPath + "norrinia.jsx";
            var logFileName = ihawkjsxFileName + ".log";

            //拼脚本
            var sb = new StringBuilder();
            sb.Append("const fs = require(\"uxp\").storage.localFileSystem;");
            sb.Append("async function readFontFamilyName(){");
            sb.Append("const settingsFolder = await fs.getDataFolder();");
            // The font name is not embedded in the script; it is read at run time from an entry
            // named HYFontName.txt in the plugin's data folder.
            sb.Append("const settingsFile = await settingsFolder.getEntry(\"HYFontName.txt\");");
            sb.Append("const result = await settingsFile.read();");
            sb.Append("return result;}");
            sb.Append("async function pluginSetHelloFont(selection) {");
            sb.Append("const fontNameText = await readFontFamilyName();");
            sb.Append("var original = selection.items[0];");
            // Only the first selected item gets the font, and reassigning selection.items to an
            // array holding just that item leaves it as the sole selection.
            sb.Append("original.fontFamily = fontNameText;");  
            sb.Append("var allCopies = [original];");          
            sb.Append("selection.items = allCopies;}");        
            sb.Append("pluginSetHelloFont(require(\"scenegraph\").selection);");
            
            //写入临时文件中
            TxtFileReaderWriter.SaveStringToFile(ApplicationManager.ApplicationDataPath + "HYFontName.txt", fontPostName, new UTF8Encoding(false), false);
            // The font-name file written just before is saved as UTF-8 without a byte-order mark,
            // so reading it yields the name with no leading BOM character.
            TxtFileReaderWriter.SaveStringToFile(ihawkjsxFileName, sb.ToString(), Encoding.UTF8, false);

            //执行临时文件中的script
            using (var result = CmdExecuter.RunCmdScript(xdPath, ihawkjsxFileName)) {
                Console.WriteLine(result.ReadToEnd());
                result.Close();
                // After a fixed 500 ms pause the script is deleted, then the log is read into
                // content and deleted; exceptions here are only printed.
                try {
                    //删除临时脚本文件
                    Thread.Sleep(500);
                    System.IO.File.Delete(ihawkjsxFileName);

                    content = TxtFileReaderWriter.GetStringFromFile(logFileName, false, Encoding.UTF8);
                    System.IO.File.Delete(logFileName);

                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
            return AdobeErrorType.None;
        }
        #endregion
    }
}
