using System.Collections.Generic;
using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Core.Common
{
    /// <summary>
    /// A termbase's indexes (languages).
    /// </summary>
    public class TermbaseIndexList : List<ITermbaseIndex>
    {
    }
}
