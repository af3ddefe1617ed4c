/*
 * A dictionary of exception entities keyed by string, adding nothing to Dictionary's own
 * behaviour.
 */
using System.Collections.Generic;

namespace syneTia
{
    public class BaseExceptionDict : Dictionary<string, BaseExceptionEntity>
    {
        public BaseExceptionDict()
        {
        }
    }
}
