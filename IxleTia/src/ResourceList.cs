/*
 * Typed list of ResourceItem entries that adds nothing to List.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class ResourceList: List<ResourceItem>
    {
        public ResourceList()
        {
            
        }
    }
}
