using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Common
{
    /// <summary>
    /// The termbase objects of the terminology engine as a connector gets them, before they are wrapped.
    /// </summary>
    public class ObjectList : List<object>
    {
    }
}
