/*
 * Submits a font application record through the inherited CallWebApi on a BackgroundWorker, with
 * an optional handler that receives the service's reply or an error item.
 */
using System;
using System.ComponentModel;
using IxleTia;
using syneTia;

namespace DrateRex
{
    /// <summary>
    /// 表示字体应用管理
    /// </summary>
    public class FontApplyManager : BaseClient
    {
        /// <summary>
        /// 表示添加字体应用处理程序
        /// </summary>
        public delegate void AddFontApplyItemHandler(FontApplyItem fontApplyItem);

        /// <summary>
        /// 添加字体应用
        /// </summary>
        private static FontApplyItem AddFontApplyItem(FontApplyItem fontApplyItem)
        {
            try
            {
                return CallWebApi<FontApplyItem>(fontApplyItem, Config.FontApplyManagerApiUrl, "AddFontApplyItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, without the stack trace that the
                // other managers print by writing the whole exception.
                Console.WriteLine(ex.Message);
                // The error item is built with true and the message, the same as in the other
                // managers.
                return new FontApplyItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 添加字体应用
        /// </summary>
        public static void AddFontApplyItemAsync(FontApplyItem fontApplyItem, AddFontApplyItemHandler handler = null)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = AddFontApplyItem(fontApplyItem); };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // With the default null handler the record is still sent and the reply is dropped.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(FontApplyItem))
                {
                    handler(e.Result as FontApplyItem);
                }
            };

            worker.RunWorkerAsync();
        }
    }
}
