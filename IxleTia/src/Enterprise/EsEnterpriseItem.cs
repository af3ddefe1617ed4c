/*
 * Holds an enterprise's name, contact person and number, photo URL and AuthFontCount. Constructors
 * that take an exception code and message, or an IDataReader, forward them to BaseDataEntity
 * unchanged.
 */
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsEnterpriseItem : BaseDataEntity
    {
        public EsEnterpriseItem() { }
        public EsEnterpriseItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsEnterpriseItem(IDataReader dataReader) : base(dataReader) { }

        public string Name { get; set; }
        public string ContactPerson { get; set; }
        public string ContactNumber { get; set; }
        public string PhotoUrl { get; set; }
        public int AuthFontCount { get; set; }
    }
}
