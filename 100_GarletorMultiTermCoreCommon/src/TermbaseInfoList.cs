using System.Collections.Generic;
using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Core.Common
{
    /// <summary>
    /// The termbases a connector holds.
    /// </summary>
    public class TermbaseInfoList : List<ITermbaseInfo>
    {
    }
}
