/*
 * Pairs an exception code with a dictionary of messages; the constructor stores both as given, and
 * both stay settable.
 */
using System.Collections.Generic;

namespace syneTia
{
    public class BaseExceptionEntity
    {
        public BaseExceptionEntity(string code, Dictionary<string, string> msgDict)
        {
            Code = code;
            MsgDict = msgDict;
        }
        public string Code { set; get; }
        public Dictionary<string, string> MsgDict { set; get; }
    }
}
