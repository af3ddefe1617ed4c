/*
 * Fetches a user's message item and records user message records through the inherited
 * CallRestFulWebApi, each with its own configured URL and the shared AppKey. Each public Async
 * method runs its private synchronous counterpart on a BackgroundWorker and passes the result to
 * the handler from RunWorkerCompleted, which BackgroundWorker raises on the synchronization
 * context captured when RunWorkerAsync was called. The synchronous methods catch every exception,
 * log it to the console and return an item built with true and the message instead, so DoWork does
 * not fail and handlers get an item on both success and failure.
 */
using System;
using System.ComponentModel;
using IxleTia;
using syneTia;

namespace DrateRex
{
    /// <summary>
    /// 表示消息管理类
    /// </summary>
    public class ClientMessageManager : BaseClient
    {
        /// <summary>
        /// 表示获取消息信息处理程序
        /// </summary>
        /// <param name="messageItem">消息信息</param>
        public delegate void GetMessageItemHandler(MessageItem messageItem);

        /// <summary>
        /// 表示添加用户消息记录处理程序
        /// </summary>
        /// <param name="userMessageRecordItem">用户消息记录</param>
        public delegate void AddUserMessageRecordItemHandler(UserMessageRecordItem userMessageRecordItem);

        /// <summary>
        /// 获取消息信息
        /// </summary>
        /// <param name="userItem">用户</param>
        /// <returns>消息信息</returns>
        private static MessageItem GetMessageItem(UserItem userItem)
        {
            try
            {
                return CallRestFulWebApi<MessageItem>(userItem, Config.ClientMessageManagerMessageItemApiUrl, Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new MessageItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取消息信息
        /// </summary>
        /// <param name="userItem">用户</param>
        /// <param name="handler">获取消息信息处理程序</param>
        public static void MessageItemAsync(UserItem userItem, GetMessageItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetMessageItem(userItem);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // The handler runs only when one was given and the result is exactly MessageItem;
                // a derived type would not match the GetType comparison.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(MessageItem))
                {
                    handler(e.Result as MessageItem);
                }
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 添加用户消息记录
        /// </summary>
        /// <param name="userMessageRecordItem">用户消息记录</param>
        /// <returns>用户消息记录</returns>
        private static UserMessageRecordItem AddUserMessageRecordItem(UserMessageRecordItem userMessageRecordItem)
        {
            try
            {
                return CallRestFulWebApi<UserMessageRecordItem>(userMessageRecordItem, Config.ClientMessageManagerAddUserMessageRecordItemApiUrl, Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On failure the caller gets a new record item built with true and the exception
                // text, not the record it sent.
                return new UserMessageRecordItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 添加用户消息记录
        /// </summary>
        /// <param name="userMessageRecordItem">用户消息记录</param>
        /// <param name="handler">添加用户消息记录处理程序</param>
        public static void AddUserMessageRecordItemAsync(UserMessageRecordItem userMessageRecordItem, AddUserMessageRecordItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = AddUserMessageRecordItem(userMessageRecordItem);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Same exact-type gate as MessageItemAsync; passing a null handler turns this into
                // a fire-and-forget submission.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserMessageRecordItem))
                {
                    handler(e.Result as UserMessageRecordItem);
                }
            };

            worker.RunWorkerAsync();
        }
    }
}
