/*
 * Carries an admin account: id, password text, enterprise id and enterprise photo URL. The
 * constructors that take arguments pass them straight to BaseDataEntity.
 */
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsAdminItem : BaseDataEntity
    {
        public EsAdminItem() { }
        public EsAdminItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }
        public EsAdminItem(IDataReader dataReader) : base(dataReader) { }

        public string AdminId { get; set; }
        public string Pwd { get; set; }
        public int EnterpriseId { get; set; }
        public string EnterprisePhotoUrl { get; set; }
    }
}
