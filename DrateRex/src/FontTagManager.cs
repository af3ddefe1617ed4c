/*
 * Loads the font tag list on a background worker and passes it to an optional delegate. The
 * request body is null, and the caller's syneTia.CommonParamModel goes to CallWebApi as an extra
 * trailing argument. Any failure yields a new, default-constructed FontTagList.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 字体标签管理类
    /// </summary>
    public class FontTagManager : syneTia.BaseClient
    {
        /// <summary>
        /// 获取标签列表
        /// </summary>
        /// <returns></returns>
        private static FontTagList GetFontTagList(syneTia.CommonParamModel commonParamModel)
        {
            try
            {
                // commonParamModel goes in the trailing parameter, not as the body, which is null
                // here.
                return CallWebApi<FontTagList>(null, Config.FontTagManagerApiUrl, "GetFontTagList", Config.AppKey, commonParamModel);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontTagList();
            }
        }

        public delegate void GetFontTagListHandler(FontTagList fontTagList);
        /// <summary>
        /// The handler defaults to null, so the method can be called without a callback. In that
        /// case the tags are fetched and then dropped.
        /// </summary>
        public static void GetFontTagListAsync(syneTia.CommonParamModel commonParamModel, FontTagManager.GetFontTagListHandler getFontTagListHandler = null)
        {
            BackgroundWorker getFontTagListWorker = new BackgroundWorker();

            getFontTagListWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetFontTagList(commonParamModel);
            };

            getFontTagListWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (getFontTagListHandler == null || e.Result == null || e.Result.GetType() != typeof(FontTagList))
                    return;

                getFontTagListHandler(e.Result as FontTagList);
            };
            getFontTagListWorker.RunWorkerAsync();
        }
    }
}
