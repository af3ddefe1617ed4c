/*
 * Entity form of a ResourceItem list, so a result can carry the inherited error flags as well as
 * the items.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class ResourceListEx : syneTia.BaseDataEntity
    {
        public ResourceListEx()
        {

        }

        public ResourceListEx(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public ResourceListEx(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<ResourceItem> List { get; set; }
    }
}
