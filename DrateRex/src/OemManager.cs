/*
 * Records an OEM URL log entry by posting an OemUrlLogItem to Config.OemManagerApiUrl under the
 * "AddOemUrlLogItem" operation. The async wrapper is an instance method with an optional handler,
 * so callers need an OemManager object but can ignore the reply. Errors become an OemUrlLogItem
 * built from true and the exception message.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// Oem管理
    /// </summary>
    public class OemManager : syneTia.BaseClient
    {
        /// <summary>
        /// 添加Oem地址日志记录
        /// </summary>
        /// <returns></returns>
        private static OemUrlLogItem AddOemUrlLogItem(OemUrlLogItem oemUrlLogItem)
        {
            try
            {
                return CallWebApi<OemUrlLogItem>(oemUrlLogItem, Config.OemManagerApiUrl, "AddOemUrlLogItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new OemUrlLogItem(true, ex.Message);
            }
        }

        public delegate void AddOemUrlLogItemHandler(OemUrlLogItem oemUrlLogItem);
        public void AddOemUrlLogItemAsync(OemUrlLogItem oemUrlLogItem, OemManager.AddOemUrlLogItemHandler addOemUrlLogItemHandler = null)
        {
            BackgroundWorker addOemUrlLogItemWorker = new BackgroundWorker();

            addOemUrlLogItemWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = AddOemUrlLogItem(oemUrlLogItem);
            };

            addOemUrlLogItemWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // With the default null handler, the logging request still runs and its reply is
                // discarded here.
                if (addOemUrlLogItemHandler == null || e.Result == null || e.Result.GetType() != typeof(OemUrlLogItem))
                    return;

                addOemUrlLogItemHandler(e.Result as OemUrlLogItem);
            };
            addOemUrlLogItemWorker.RunWorkerAsync();
        }
    }
}
