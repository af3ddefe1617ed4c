/*
 * Controls a running Photoshop in two ways: through its COM object model, found with
 * GetActiveApplication, and through ExtendScript files handed to the executable of the running
 * process. It sets the font of the active text layer, collects the fonts used by text layers of
 * the active document, and lists Photoshop.exe files under fixed Adobe install folders. The script
 * routes follow the same sequence: build JavaScript, save it as UTF-8 in the application data
 * folder, run it, delete the script, then read the .log file the script writes and delete it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using syneTia;
using Photoshop;

namespace solteNex {
    public static class PhotoshopManager {
        #region 属性和方法
        public static bool IsRunning() {
            try {
                // GetActiveApplication already turns lookup errors into null, so this is true only
                // when a Photoshop.Application object is registered as running.
                return GetActiveApplication() != null;
            } catch (Exception) {
                return false;
            }
        }

        public static void CreateDocument() {
            var photoshopApplication = GetActiveApplication();
            if (photoshopApplication == null) return;
            try {
                var missing = Missing.Value;
                // Nine Missing.Value arguments leave every optional setting of Documents.Add at
                // its default; errors are only printed.
                photoshopApplication.Documents.Add(missing, missing, missing, missing, missing, missing, missing, missing, missing);
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        public static void OpenDocument(string fileName) {
            var photoshopApplication = GetActiveApplication();
            if (photoshopApplication == null) return;
            try {
                var missing = Missing.Value;
                // Both optional Open arguments stay at their defaults, and the opened document is
                // not returned.
                photoshopApplication.Open(fileName, missing, missing);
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
            var photoshopApplication = GetActiveApplication();
            if (photoshopApplication == null) return false;

            // The first font whose Family matches is chosen, and its PostScriptName is what gets
            // assigned to the layer.
            var textFont = GetTextFontByFamily(photoshopApplication, fontName);
            if (textFont == null) return false;

            try {
                // Only the active layer is considered. If it is an art layer that is not text,
                // nothing changes and the method still returns true. If the cast or any call
                // throws, false is returned.
                var newTextArt = (ArtLayer) photoshopApplication.ActiveDocument.ActiveLayer;
                if (newTextArt.Kind == PsLayerKind.psTextLayer) {
                    newTextArt.TextItem.Font = textFont.PostScriptName;
                }
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        ///   <summary>
        ///   使用DLL文件实现字体变换
        /// </summary>
        ///   <param name="fontPostName">字体PostName</param>
        ///   <param name="content"> 异常消息 </param>
        ///   <returns>
        ///   错误类型
        /// </returns>
        public static AdobeErrorType SetSelectionFontByPostName(string fontPostName, out string content) {
            //Application-->Document-->Layer-->TextArt-->TextRange-->Font
            content = "";
            var photoshopApplication = GetActiveApplication();
            if (photoshopApplication == null) return AdobeErrorType.NoRunning;

            try {
                var newTextArt = (ArtLayer) photoshopApplication.ActiveDocument.ActiveLayer;
                if (newTextArt.Kind == PsLayerKind.psTextLayer) {
                    // The name is assigned without looking it up in Photoshop's font list. content
                    // receives the layer's text and stays empty when the active layer is not a
                    // text layer.
                    newTextArt.TextItem.Font = fontPostName;
                    content = newTextArt.TextItem.Contents;
                }
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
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

            var psPath = ProcessManager.GetProcessExecutablePath("Photoshop");

            if (string.IsNullOrWhiteSpace(psPath)) {
                return AdobeErrorType.NoRunning;
            }
            
            // The overload that takes an executable path skips this running-process check and
            // builds and runs the script itself.
            return SetSelectionFontByPostNameByscript(fontPostName, psPath, out content);
        }

        public static AdobeErrorType SetSelectionFontByPostNameByscript(string fontPostName, string psPath, out string content) {
            content = "";

            //获得写入文件
            var ihawkjsxFileName = ApplicationManager.ApplicationDataPath + "norrinia.jsx";
            // The script writes the active text layer's contents to this log file, and its text
            // becomes content.
            var logFileName = ihawkjsxFileName + ".log";

            //拼脚本
            var sb = new StringBuilder();
            sb.Append("if(app.documents.length != 0) {");
            sb.Append("var doc = app.activeDocument;");
            sb.Append("var s = \"\";");
            sb.Append("var layer = doc.activeLayer;");
            // A non-text active layer changes nothing, but saveTxt still runs with an empty
            // string, so the log is created and content holds only what writeln wrote.
            sb.Append("if(layer.kind == LayerKind.TEXT) {");
            sb.AppendFormat("layer.textItem.font = \"{0}\";", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
            sb.Append("s += layer.textItem.contents;");
            sb.Append("}");
            sb.Append("saveTxt(s);");
            sb.Append("}");

            sb.Append("function saveTxt(txt) {");
            // Forward slashes keep the Windows path from being read as JavaScript escape
            // sequences.
            sb.AppendFormat("var saveFile = File(\"{0}\");", logFileName.Replace('\\', '/'));
            sb.Append("if(saveFile.exists) saveFile.remove();");
            sb.Append("saveFile.encoding = \"UTF8\";");
            sb.Append("saveFile.open(\"e\", \"TEXT\", \"????\");");
            sb.Append("saveFile.writeln(txt);");
            sb.Append("saveFile.close();");
            sb.Append("}");

            //写入临时文件中
            TxtFileReaderWriter.SaveStringToFile(ihawkjsxFileName, sb.ToString(), Encoding.UTF8, false);

            //PS执行临时文件中的script
            using (var result = CmdExecuter.RunCmdScript(psPath, ihawkjsxFileName)) {
                Console.WriteLine(result.ReadToEnd());
                result.Close();
                // After a fixed 500 ms pause the script is deleted, then the log is read and
                // deleted; any exception in these steps returns LayerError with its message in
                // content.
                try {
                    //删除临时脚本文件
                    Thread.Sleep(500);
                    System.IO.File.Delete(ihawkjsxFileName);

                    content = TxtFileReaderWriter.GetStringFromFile(logFileName, false, Encoding.UTF8);
                    System.IO.File.Delete(logFileName);
                } catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                    content = ex.Message;
                    return AdobeErrorType.LayerError;
                }
            }
            return AdobeErrorType.None;
        }

        #endregion

        #region 使用脚本获得所有字体名称
        /// <summary>
        /// 获取字体失败时的回调
        /// </summary>
        /// <param name="errorType">photoshop错误类型</param>
        public delegate void GetUsedFontsByscriptErrorHandler(AdobeErrorType errorType);

        /// <summary>
        /// 获取字体成功时的回调
        /// </summary>
        /// <param name="fontNameList">photoshop正确触发返回值</param>
        public delegate void GetUsedFontsByscriptSuccessHandler(List<string> fontNameList);

        /// <summary>
        /// 获得当前 photoshop 中被使用到的字体列表
        /// </summary>
        /// <param name="errorHandler">photoshop错误类型</param>
        /// <param name="successHandler">photoshop正确触发返回值</param>
        public static void GetUsedFontsByscript(GetUsedFontsByscriptErrorHandler errorHandler, GetUsedFontsByscriptSuccessHandler successHandler) {
            // Results arrive only through the callbacks. NoRunning is reported synchronously here,
            // while LayerError or the font list come later from a BackgroundWorker, so this method
            // can return before the list is known.
            var psPath = ProcessManager.GetProcessExecutablePath("Photoshop");
            if (string.IsNullOrWhiteSpace(psPath)) {
                if (errorHandler != null) errorHandler(AdobeErrorType.NoRunning);
                return;
            }

            //获得写入文件
            var ihawkjsxFileName = ApplicationManager.ApplicationDataPath + "norrinia1.jsx";
            // This route uses its own script name, norrinia1.jsx, with a matching .log beside it,
            // separate from the norrinia.jsx used for setting fonts.
            var logFileName = ihawkjsxFileName + ".log";

            //拼脚本
            var sb = new StringBuilder();
            sb.Append("if(app.documents.length != 0) {");
            sb.Append("var doc = app.activeDocument;");
            sb.Append("var fontNameString = \"\";");
            // Top-level layers are walked in order, groups recurse through
            // getFontNamesFromLayerSet, and each text layer appends its font name followed by a
            // comma. Text layers using FontA, FontB and FontA therefore give FontA,FontB,FontA, in
            // the log.
            sb.Append("for(var i = 0; i < doc.layers.length; i++) {");
            sb.Append("var layer = doc.layers[i];");
            sb.Append("var layerTypeName = layer.typename;");
            sb.Append("switch(layerTypeName) {");
            sb.Append("case \"LayerSet\":");
            sb.Append("fontNameString += getFontNamesFromLayerSet(layer);");
            sb.Append("break;");
            sb.Append("case \"ArtLayer\":");
            sb.Append("if(layer.kind == LayerKind.TEXT) {");
            sb.Append("fontNameString += layer.textItem.font + \",\";");
            sb.Append("}");
            sb.Append("break;");
            sb.Append("}");
            sb.Append("}");
            sb.Append("saveTxt(fontNameString);");
            sb.Append("}");

            sb.Append("function saveTxt(txt) {");
            sb.AppendFormat("var saveFile = File(\"{0}\");", logFileName.Replace('\\', '/'));
            sb.Append("if(saveFile.exists) saveFile.remove();");
            sb.Append("saveFile.encoding = \"UTF8\";");
            sb.Append("saveFile.open(\"e\", \"TEXT\", \"????\");");
            sb.Append("saveFile.writeln(txt);");
            sb.Append("saveFile.close();");
            sb.Append("}");

            // The helper mirrors the top-level loop and returns its own comma-terminated string,
            // so groups nested to any depth are covered.
            sb.Append("function getFontNamesFromLayerSet(layerSet) {");
            sb.Append("var fontNameString = \"\";");
            sb.Append("for(var i = 0; i < layerSet.layers.length; i++) {");
            sb.Append("var layer = layerSet.layers[i];");
            sb.Append("var layerTypeName = layer.typename;");
            sb.Append("switch(layerTypeName) {");
            sb.Append("case \"LayerSet\":");
            sb.Append("fontNameString += getFontNamesFromLayerSet(layer);");
            sb.Append("break;");
            sb.Append("case \"ArtLayer\":");
            sb.Append("if(layer.kind == LayerKind.TEXT) {");
            sb.Append("fontNameString += layer.textItem.font + \",\";");
            sb.Append("}");
            sb.Append("break;");
            sb.Append("}");
            sb.Append("}");
            sb.Append("return fontNameString;");
            sb.Append("}");

            //写入临时文件中
            TxtFileReaderWriter.SaveStringToFile(ihawkjsxFileName, sb.ToString(), Encoding.UTF8, false);

            //PS执行临时文件中的script
            using (var result = CmdExecuter.RunCmdScript(psPath, ihawkjsxFileName)) {
                Console.WriteLine(result.ReadToEnd());
                result.Close();
                try {
                    //删除临时脚本文件
                    Thread.Sleep(500);
                    System.IO.File.Delete(ihawkjsxFileName);

                    // The worker only polls for the log file the script writes, checking up to ten
                    // times with a 1.5 second sleep after each miss; deciding between the two
                    // callbacks happens in RunWorkerCompleted.
                    var worker = new BackgroundWorker();
                    worker.DoWork += (sender, e) => {
                        //无文档或脚本失败时不写日志, 最多等待15秒
                        for (var i = 0; i < 10; i++) {
                            if (File.Exists(logFileName)) {
                                break;
                            }

                            Thread.Sleep(1500);
                        }
                    };

                    // BackgroundWorker raises this on the starting thread's synchronization
                    // context when one exists, such as a UI thread; otherwise the callbacks run on
                    // a pool thread.
                    worker.RunWorkerCompleted += (sender, e) => {
                        if (!File.Exists(logFileName)) {
                            if (errorHandler != null) errorHandler(AdobeErrorType.LayerError);
                            return;
                        }
                        var stringFromFile = TxtFileReaderWriter.GetStringFromFile(logFileName, false, Encoding.UTF8);
                        // Distinct keeps the first occurrence of each name in order, and Remove
                        // drops the single empty entry if one is present. FontA,FontB,FontA thus
                        // becomes FontA and FontB.
                        var list = stringFromFile.Split(',').Distinct().ToList(); //将获得的字符串拆分
                        list.Remove(""); //过滤空字符串

                        if (successHandler != null) successHandler(list);

                        // The log is deleted only on the success path, after successHandler has
                        // returned.
                        File.Delete(logFileName);
                    };
                    worker.RunWorkerAsync();
                } catch (Exception ex) {
                    // This catch covers only the pause, the script delete and starting the worker;
                    // the completion handler runs later, outside it.
                    Console.WriteLine(ex.Message);
                }
            }
        }
        #endregion

        #region 获得扩展WIN32属性值
        public static int GetHwnd() {
            // Only attaches to the running instance and discards it; the return value is always
            // -1.
            GetActiveApplication();
            return -1;
        }
        #endregion

        #region private
        private static Application GetActiveApplication() {
            Application curApplication = null;
            try {
                // ProgID lookup of the running Photoshop; a failure is printed and yields null,
                // which callers treat as not running.
                curApplication = (Application) Marshal.GetActiveObject("Photoshop.Application");
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
            return curApplication;
        }

        private static TextFont GetTextFontByFamily(Application application, string familyName) {
            try {
                // Returns the first font in Photoshop's Fonts collection whose Family matches; COM
                // errors become null, the same as a miss.
                return application.Fonts.Cast<TextFont>().FirstOrDefault(textFont => textFont.Family == familyName);
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        #endregion

        #region 获得adobe安装目录中使用到的版本exe文件名称
        ///   <summary>
        ///   获得安装目录中的 Photoshop.exe 路径列表
        /// </summary>
        ///   <returns>
        ///   exe文件路径列表
        /// </returns>
        public static List<string> GetPhotoshopExeFileNameList() {
            // Only the two fixed Adobe folders on drive C are searched, only in subfolders whose
            // names contain Photoshop, and only at each subfolder's top level. Entries under
            // Program Files come before those under Program Files (x86), and a missing Adobe
            // folder yields an empty array instead of an exception.
            var returnStringList = new List<string>();

            var programFilesList32 = Directory.Exists(@"C:\Program Files\Adobe") ? Directory.GetDirectories(@"C:\Program Files\Adobe", "*Photoshop*") : new string[0];
            if (programFilesList32.Length != 0) {
                foreach (var path in programFilesList32) {
                    var files = Directory.GetFiles(path, "Photoshop.exe");
                    returnStringList.AddRange(files);
                }
            }
            programFilesList32 = Directory.Exists(@"C:\Program Files (x86)\Adobe") ? Directory.GetDirectories(@"C:\Program Files (x86)\Adobe", "*Photoshop*") : new string[0];
            if (programFilesList32.Length != 0) {
                foreach (var path in programFilesList32) {
                    var files = Directory.GetFiles(path, "Photoshop.exe");
                    returnStringList.AddRange(files);
                }
            }

            return returnStringList;
        }
        #endregion
    }
}
