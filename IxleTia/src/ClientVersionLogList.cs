/*
 * A plain list of ClientVersionLogItem entries with no error state of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class ClientVersionLogList : List<ClientVersionLogItem>
    { }
}
