using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// 客户端版本列表
    /// </summary>
    public class ClientVersionList : List<ClientVersionItem>
    { }

}
