using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
    /// <summary>
    /// IndexListIterator<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
    public interface IndexListIterator : DefinitionLevelListIterator
    {
		/// <summary>
		/// currentIndex()<br/>
		///
		///
		///
		/// @return a Index.
		/// </summary>
		Index CurrentIndex();
    }
}
