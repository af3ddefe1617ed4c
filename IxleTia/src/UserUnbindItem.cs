/*
 * Names a user by UserGuid, the field and value to unbind, and an OperaUserGuid, as plain strings
 * with no checks.
 */
using syneTia;

namespace IxleTia
{
    public class UserUnbindItem : BaseDataEntity
    {
        public string UserGuid { get; set; }
        public string UnbindField { get; set; }
        public string UnbindValue { get; set; }
        public string OperaUserGuid { get; set; }

        public UserUnbindItem() { }
    }
}
