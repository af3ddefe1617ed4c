/*
 * Drives a running Illustrator through its COM automation interface: it attaches to the live
 * instance, opens or creates documents, exports a document to PDF, and applies a font to selected
 * text. The font can be applied either through the object model or through a generated JavaScript
 * file handed to the Illustrator executable. Object-model entry points first ask
 * GetActiveApplication for the running instance and give up quietly when it is null. Fonts
 * resolved by PostScript name are kept in a static cache shared by all calls, and an entry is
 * dropped again when using it throws.
 */
using Illustrator;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using syneTia;
using System.Collections.Generic;

namespace solteNex {
    public static class IllustratorManager {

        #region 属性和方法
        public static bool IsRunning() {
            try {
                // GetActiveApplication already swallows its own errors and returns null, so this
                // is true only when a running instance is registered.
                return GetActiveApplication() != null;
            } catch (Exception) {
                return false;
            }
        }

        public static void OpenApplication() {
            // Creates an Illustrator instance from its COM class id instead of attaching to a
            // running one; the returned reference is not stored anywhere.
            var type = Marshal.GetTypeFromCLSID(new Guid("0FA36670-F0BC-48C0-AD25-6CF62CAD3A31"));
            var illustratorApplication = (Application) Activator.CreateInstance(type);
        }

        public static void CreateDocument() {
            var illustratorApplication = GetActiveApplication();
            if (illustratorApplication == null) return;

            try {
                var missing = Missing.Value;
                // Seven Missing.Value arguments leave every optional parameter of Documents.Add at
                // its default; failures are only written to the console.
                illustratorApplication.Documents.Add(missing, missing, missing, missing, missing, missing, missing);
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        ///   <summary>
        ///   Open Document
        /// </summary>
        public static void OpenDocument(string fileName) {
            var illustratorApplication = GetActiveApplication();
            if (illustratorApplication == null) return;

            try {
                var missing = Missing.Value;
                // Both optional Open arguments stay at their defaults, and the opened document is
                // not returned to the caller.
                illustratorApplication.Open(fileName, missing, missing);
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        public static void OpenAndSaveAsPdf(string fileName) {
            var illustratorApplication = GetActiveApplication();
            if (illustratorApplication == null) return;

            try {
                var missing = Missing.Value;
                //Open a file
                var currentDocument = illustratorApplication.Open(fileName, missing, missing);

                //Save As PDF
                try {
                    var type = Marshal.GetTypeFromCLSID(new Guid("695B5492-AC6A-479A-A2B1-E8AE9DDE5B40"));
                    var pdfOptions = (PDFSaveOptions) Activator.CreateInstance(type);
                    //Illustrator CC don't support version lowwer than Acrobat6
                    pdfOptions.Compatibility = AiPDFCompatibility.aiAcrobat6;

                    // The PDF is written next to the source with .pdf appended to the full name,
                    // so art.ai becomes art.ai.pdf.
                    currentDocument.SaveAs(fileName + ".pdf", pdfOptions);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }

                // Close runs whether or not the export succeeded, because export errors are caught
                // by the inner try and only printed.
                currentDocument.Close(Type.Missing);
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region 使用常规方式实现
        /// <summary>
        /// 使用DLL文件实现字体变换
        /// </summary>
        /// <param name="fontName"></param>
        /// <returns></returns>
        public static bool SetSelectionFont(string fontName) {
            //Application-->Document-->Layer-->TextArt-->TextRange-->Font
            var illustratorApplication = GetActiveApplication();
            if (illustratorApplication == null) return false;

            // Matches on the family name, not the PostScript name, and takes the first font of
            // that family in TextFonts, so which style is applied depends on Illustrator's font
            // order.
            var textFont = GetTextFontByFamily(illustratorApplication, fontName);
            if (textFont == null) return false;

            Console.WriteLine("Name: {0}, Family: {1}", textFont.Name, textFont.Family);
            try {
                // Only frames whose Selected flag is set are touched, and within them only the
                // ranges of their TextSelection. An exception on any frame stops the loop with
                // earlier frames already changed, and the method returns false.
                foreach (TextFrame textFrame in illustratorApplication.ActiveDocument.TextFrames) {
                    if (!textFrame.Selected) continue;
                    foreach (TextRange textRange in textFrame.TextSelection) {
                        textRange.CharacterAttributes.TextFont = textFont;
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        //定义存储对象对应Postscript名称 字典
        static readonly Dictionary<string, TextFont> _textFontDict = new Dictionary<string, TextFont>();
        ///   <summary>
        ///   使用DLL文件实现字体变换
        /// </summary>
        ///   <param name="fontPostName">字体PostName</param>
        ///   <param name="content"> 异常消息 </param>
        ///   <returns>
        ///   错误类型
        /// </returns>
        public static AdobeErrorType SetSelectionFontByPostName(string fontPostName, out string content) {
            content = "";

            //Application-->Document-->Layer-->TextArt-->TextRange-->Font
            var illustratorApplication = GetActiveApplication();
            if (illustratorApplication == null) return AdobeErrorType.NoRunning;

            // The static cache is checked first, so Illustrator's whole font list is scanned only
            // on the first request for a name. The font is stored under its own Name, which equals
            // fontPostName because that is exactly what GetTextFontByPostName matched.
            var textFont = _textFontDict.ContainsKey(fontPostName) ? _textFontDict[fontPostName] : null;
            if (textFont == null) {
                textFont = GetTextFontByPostName(illustratorApplication, fontPostName);
                if (textFont != null) _textFontDict.Add(textFont.Name, textFont);
            }

            // A name Illustrator does not know ends here with FontError before any text is
            // changed.
            if (textFont == null) return AdobeErrorType.FontError;

            try {
                foreach (TextFrame textFrame in illustratorApplication.ActiveDocument.TextFrames) {
                    if (!textFrame.Selected) continue;
                    foreach (TextRange textRange in textFrame.TextSelection) {
                        textRange.CharacterAttributes.TextFont = textFont;
                        // content collects the text of each changed range in frame order, so
                        // selected ranges reading Hi and There give HiThere.
                        content += textRange.Contents;
                    }
                }
            } catch (Exception ex) {
                //无文档, 或缓存的字体属于已关闭的Illustrator: 下次重新获取
                _textFontDict.Remove(fontPostName);
                Console.WriteLine(ex.Message);
                // Text changed before the failure stays changed, and content keeps whatever was
                // collected up to that point.
                return AdobeErrorType.LayerError;
            }
            return AdobeErrorType.None;
        }
        #endregion

        #region 使用脚本实现功能
        ///   <summary>
        ///   使用脚本实现字体变换
        /// </summary>
        ///   <param name="fontPostName">字体PostName</param>
        ///   <param name="content"> 异常消息 </param>
        ///   <returns>
        ///   错误类型
        /// </returns>
        public static AdobeErrorType SetSelectionFontByPostNameByscript(string fontPostName, out string content) {
            content = "";

            // This route needs only the executable path of a running Illustrator process, not COM;
            // an empty path means NoRunning.
            var aiPath = ProcessManager.GetProcessExecutablePath("Illustrator");

            if (string.IsNullOrWhiteSpace(aiPath)) {
                return AdobeErrorType.NoRunning;
            }

            //获得写入文件
            var ihawkjsxFileName = ApplicationManager.ApplicationDataPath + "norrinia.jsx";
            // The generated script writes the collected text to this .log file beside the script,
            // and that is how the selected text travels back into content.
            var norriniaLogFileName = ihawkjsxFileName + ".log";

            //拼脚本
            var sb = new StringBuilder();
            sb.Append("if(app.documents.length != 0) {");
            sb.Append("var textfont;");
            sb.Append("var textfonts = app.textFonts;");  //字体
            sb.Append("var doc = app.activeDocument;");   //当前打开的文档
            sb.Append("var s = \"\";");                   //s为空
            sb.Append("var textframes = doc.textFrames;"); //textframes为当前打开的文档的文本框
            // Unlike the object-model route, the script visits every frame's textSelection without
            // checking a Selected flag, and textFonts.getByName resolves the PostScript name
            // inside Illustrator.
            sb.Append("for(i = 0; i  < textframes.length; i++) {");
            sb.Append("var textranges = textframes[i].textSelection;"); //textframes选择的文本变为textranges
            sb.Append("for(j = 0; j < textranges.length; j++) {");
            sb.AppendFormat("textranges[j].textFont = textfonts.getByName(\"{0}\");", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"")); //设置字体为{0}
            sb.Append("s += textranges[j].contents;");
            sb.Append("}}");
            // saveTxt is called only inside the open-document branch, so with no document the
            // script produces no log file.
            sb.Append("saveTxt(s);");
            sb.Append("}");

            sb.Append("function saveTxt(txt) {");
            // The log path is written with forward slashes so Windows backslashes are not read as
            // escape sequences inside the JavaScript string.
            sb.AppendFormat("var saveFile = File(\"{0}\");", norriniaLogFileName.Replace('\\', '/'));
            sb.Append("if(saveFile.exists) saveFile.remove();");
            sb.Append("saveFile.encoding = \"UTF8\";");
            sb.Append("saveFile.open(\"e\", \"TEXT\", \"????\");");
            sb.Append("saveFile.writeln(txt);");
            sb.Append("saveFile.close();");
            sb.Append("}");

            //写入临时文件中
            TxtFileReaderWriter.SaveStringToFile(ihawkjsxFileName, sb.ToString(), Encoding.UTF8, false);

            //执行临时文件中的script
            using (var result = CmdExecuter.RunCmdScript(aiPath, ihawkjsxFileName)) {
                // The command's output is read to the end and echoed before the script file and
                // log are touched.
                Console.WriteLine(result.ReadToEnd());
                result.Close();
                try {
                    // After this fixed 500 ms pause the script is deleted and the log is read and
                    // then deleted; any exception in these steps returns LayerError with its
                    // message in content.
                    Thread.Sleep(500);

                    //删除临时脚本文件
                    System.IO.File.Delete(ihawkjsxFileName);

                    content = TxtFileReaderWriter.GetStringFromFile(norriniaLogFileName, false, Encoding.UTF8);
                    System.IO.File.Delete(norriniaLogFileName);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                    content = ex.Message;
                    return AdobeErrorType.LayerError;
                }
            }
            return AdobeErrorType.None;
        }
        #endregion

        #region 获得扩展WIN32属性值
        public static int GetHwnd() {
            // Only attaches to the running instance and discards it; the method always returns -1.
            GetActiveApplication();
            return -1;
        }
        #endregion

        #region private
        private static Application GetActiveApplication() {
            Application curApplication = null;
            try {
                // Looks up the running object registered under the Illustrator.Application ProgID.
                // When none is found the exception is printed and null is returned, which every
                // caller treats as not running.
                curApplication = (Application) Marshal.GetActiveObject("Illustrator.Application");
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
            return curApplication;
        }

        private static TextFont GetTextFontByFamily(Application application, string familyName) {
            try {
                // Any COM exception while enumerating TextFonts is turned into null, the same
                // result as no match.
                return application.TextFonts.Cast<TextFont>().FirstOrDefault(textFont => textFont.Family == familyName);
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        private static TextFont GetTextFontByPostName(Application application, string postName) {
            try {
                // Same as the family lookup, but compares Name, the value the font cache also uses
                // as its key.
                return application.TextFonts.Cast<TextFont>().FirstOrDefault(textFont => textFont.Name == postName);
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        #endregion
    }
}
