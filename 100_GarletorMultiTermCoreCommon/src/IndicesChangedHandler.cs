/*
 * Declares a delegate type receiving a source and a target IIndex.
 */
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Core.Common
{
	public delegate void IndicesChangedHandler(IIndex source, IIndex target);
}
