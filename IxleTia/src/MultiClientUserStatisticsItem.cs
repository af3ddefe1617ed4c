/*
 * Links one user GUID to the list of client OEM tags recorded for that user.
 */
using System.Collections.Generic;
using System.Data;
using syneTia;

namespace IxleTia
{
    public class MultiClientUserStatisticsItem : BaseDataEntity
    {
        public MultiClientUserStatisticsItem()
        {

        }

        public MultiClientUserStatisticsItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public MultiClientUserStatisticsItem(IDataReader dataReader) : base(dataReader)
        {

        }

        public string UserGuid { get; set; }

        /// <summary>
        /// Starts as null; callers must assign a list before adding tags.
        /// </summary>
        public List<string> ClientOemTagList { get; set; }
    }
}
