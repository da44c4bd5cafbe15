using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
    /// <summary>
    /// TermListIterator<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
	public interface TermListIterator : DefinitionLevelListIterator
	{
		/// <summary>
		/// currentTerm()<br/>
		///
		///
		///
		/// @return a Term.
		/// </summary>
		Term CurrentTerm();
    }
}
