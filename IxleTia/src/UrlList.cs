/*
 * Entity wrapping a list of UrlItem; its List property stays null until assigned.
 */
using System.Collections.Generic;
using syneTia;


namespace IxleTia
{
    public class UrlList : BaseDataEntity
    {
        public UrlList()
        {

        }

        public UrlList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public List<UrlItem> List { get; set; }
    }
}
