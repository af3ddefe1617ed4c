/*
 * Changes the font of the selected text layers in the active After Effects composition. It writes
 * a small ExtendScript file, then launches the After Effects executable of the running process
 * with that file, waits for it to exit and deletes the file, in that order. Nothing happens unless
 * After Effects is already running, because the executable path comes from the live process.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using syneTia;

namespace solteNex {
    public class AfterfxManager {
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

            var aePath = ProcessManager.GetProcessExecutablePath("afterfx");

            // An empty or whitespace path means no process named afterfx was found, and that is
            // reported as NoRunning before any file is written.
            if (string.IsNullOrWhiteSpace(aePath)) {
                return AdobeErrorType.NoRunning;
            }

            //获得写入文件
            var ihawkjsxFileName = ApplicationManager.ApplicationDataPath + "norrinia.jsx";

            //拼脚本
            var sb = new StringBuilder();
            // The generated script does nothing unless the active project item is a composition;
            // when it is, it visits each selected layer and replaces the font of that layer's text
            // document.
            sb.Append("var activeItem = app.project.activeItem;");
            sb.Append("if (activeItem != null && (activeItem instanceof CompItem)){");
            sb.Append("var activeComp = activeItem;");
            sb.Append("var selectedLayers = activeComp.selectedLayers;");
            sb.Append("for (var i = 0; i < selectedLayers.length; i++) {");
            sb.Append("var textProp=selectedLayers[i].property(\"ADBE Text Properties\").property(\"ADBE Text Document\");");
            sb.Append("var textDocument = textProp.value;");
            // Backslashes are doubled before quotes are escaped, so a\b" becomes a\\b\" inside the
            // JavaScript literal. In the reverse order the same input would become a\\b\\", which
            // ends the string early.
            sb.AppendFormat("textDocument.font=\"{0}\";", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
            sb.Append("textProp.setValue(textDocument);");
            sb.Append("}");
            sb.Append("}");

            //写入临时文件中
            TxtFileReaderWriter.SaveStringToFile(ihawkjsxFileName, sb.ToString(), Encoding.Default, false);

            //执行临时文件中的script
            try {
                //等待脚本执行完再删除
                Process.Start(aePath, "-r \"" + ihawkjsxFileName + "\"").WaitForExit();

                //删除临时脚本文件
                System.IO.File.Delete(ihawkjsxFileName);

                return AdobeErrorType.None;
            } catch (Exception ex) {
                // content receives the message of whatever threw while starting, waiting on or
                // deleting, and the result is FontError.
                content = ex.Message;
                return AdobeErrorType.FontError;
            }
        }
        #endregion
    }
}
