/*
 * Collects ORDER BY terms in call order and joins them with commas in ToString. Terms are
 * concatenated as given, with no quoting or escaping.
 */
using System.Collections.Generic;

namespace syneTia
{
    public class OrderBuilder
    {

        #region 字段

        /// <summary>
        /// Holds each term in the order And was called; Clear empties it for reuse.
        /// </summary>
        private readonly List<string> _subList = new List<string>();

        #endregion
        
        public void And(string subOrderString)
        {
            _subList.Add(subOrderString);
        }

        public void And(string fieldName, bool mysqlChineseOrder)
        {
            And(fieldName, "", mysqlChineseOrder);
        }

        public void And(string fieldName, string orderType, bool mysqlChineseOrder)
        {
            if (!string.IsNullOrWhiteSpace(orderType))
            {
                orderType = " " + orderType.Trim();
            }

            // And("name", "desc", true) adds convert(name using gb18030) desc, which sorts by the
            // GB18030 encoding of the text; with false it adds name desc.
            _subList.Add(mysqlChineseOrder ? "convert(" + fieldName + " using gb18030)" + orderType : fieldName + orderType);
        }

        public void Clear()
        {
            _subList.Clear();
        }

        public override string ToString()
        {
            // ReSharper disable once ExceptionNotDocumented
            var orderString = string.Join(",", _subList);
            // An empty builder yields an empty string, so the result can always be appended to a
            // query; otherwise it is padded with a space at each end.
            return string.IsNullOrWhiteSpace(orderString) ? "" : " ORDER BY " + orderString + " ";
        }
    }
}
