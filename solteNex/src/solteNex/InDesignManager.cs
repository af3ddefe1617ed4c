/*
 * Applies a font to the first selected item in InDesign by way of JavaScript run through DoScript,
 * using one of two routes. The script route writes a VBScript that hands a JSX file to DoScript
 * and runs it with wscript. The object-model route creates the application through COM and passes
 * the JavaScript inline. Both only change text when a document is open and something is selected,
 * and both report exceptions as FontError with the message in content.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using InDesign;
using syneTia;

namespace solteNex {

    #region 版本

    #region CC.2014
    public class InDesignManager {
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

            // The executable path both shows that InDesign is running and, through a year in its
            // text, picks the ProgID the VBScript will use.
            var idPath = ProcessManager.GetProcessExecutablePath("InDesign");
            
            if (string.IsNullOrWhiteSpace(idPath)) {
                return AdobeErrorType.NoRunning;
            }

            // 根据不同安装版本对脚本的 InDesign 版本执行不同判断
            //指定运行程序
            var appName = "InDesign.Application";
            // The checks run in order and a later match overwrites an earlier one, so a path
            // containing 2019 yields InDesign.Application.CC.2019. A path with none of the listed
            // years keeps the plain InDesign.Application.
            if (idPath.Contains("2020")) {
                appName = "InDesign.Application";
            }
            if (idPath.Contains("2019")) {
                appName = "InDesign.Application.CC.2019";
            }
            if (idPath.Contains("2018")) {
                appName = "InDesign.Application.CC.2018";
            }

            //获得写入文件的路径
            var ihawkvbsFileName = ApplicationManager.ApplicationDataPath + "runScript.vbs";
            var ihawkjsxFileName = ApplicationManager.ApplicationDataPath + "norrinia.jsx";

            //拼脚本

            var sb = new StringBuilder();

            // The VBScript attaches by the chosen ProgID and asks DoScript to run the JSX file
            // written below, passing the numeric constant as written.
            sb.AppendLine("Set myInDesign = CreateObject(\"" + appName + "\")");
            sb.AppendLine("myTestJavaScript = \"" + ihawkjsxFileName + "\"");
            sb.AppendLine("myInDesign.DoScript myTestJavaScript, 1246973031");

            TxtFileReaderWriter.SaveStringToFile(ihawkvbsFileName, sb.ToString(), Encoding.Default, false);

            // The same builder is reused for the JavaScript, so it has to be cleared after the
            // VBScript text is saved.
            sb.Clear();
            sb.Append("if (app.documents.length != 0){");
            // ID
            sb.Append("if (app.selection.length != 0){");
            // Only the first selection entry's first text object gets the font; any other selected
            // items are left alone.
            sb.AppendFormat("app.selection[0].texts.item(0).appliedFont =\"{0}\"", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
            sb.Append("}");
            sb.Append("}");

            //写入临时文件中
            TxtFileReaderWriter.SaveStringToFile(ihawkjsxFileName, sb.ToString(), Encoding.Default, false);

            //执行临时文件中的script
            try {
                Process.Start(new ProcessStartInfo {FileName = "wscript.exe", Arguments = "\"" + ihawkvbsFileName + "\""}).WaitForExit(); //DoScript 执行完 wscript 才退出

                //删除临时脚本文件
                System.IO.File.Delete(ihawkjsxFileName);
                // Both temporary files are deleted only after the wait, so they stay available for
                // the whole run; any exception from starting, waiting or deleting returns
                // FontError.
                System.IO.File.Delete(ihawkvbsFileName);
            } catch (Exception ex) {
                content = ex.Message;
                return AdobeErrorType.FontError;
            }
            return AdobeErrorType.None;
        }
        #endregion

        #region 使用常规方式实现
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
            try {
                // This route creates InDesign from its COM class id instead of checking for a
                // running process, so it never returns NoRunning.
                var type = Marshal.GetTypeFromCLSID(new Guid("296CAEB5-C99C-4B3E-9359-6E7D6EAE71FC"));
                var inDesignApplication = (Application) Activator.CreateInstance(type);

                var sb = new StringBuilder();
                sb.Append("if(app.documents.length!=0){");
                sb.Append("if(app.selection.length!=0){");
                sb.AppendFormat("app.selection[0].texts.item(0).appliedFont= \"{0}\";", (fontPostName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\""));
                sb.Append("}");
                sb.Append("}");

                // The JavaScript is passed inline, so no temporary files are involved, and the
                // final argument supplies the undo name.
                inDesignApplication.DoScript(sb.ToString(), idScriptLanguage.idJavascript, Type.Missing, idUndoModes.idScriptRequest, "脚本");
                return AdobeErrorType.None;
            } catch (Exception ex) {
                content = ex.Message;
                return AdobeErrorType.FontError;
            }
        }
        #endregion
    }
    #endregion

    #endregion
}
