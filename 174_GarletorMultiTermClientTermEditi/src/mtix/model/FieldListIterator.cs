using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
    /// <summary>
    /// FieldListIterator<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
    public interface FieldListIterator: DefinitionLevelListIterator 
    {
		/// <summary>
		/// currentField()<br/>
		///
		///
		///
		/// @return a Field.
		/// </summary>
		Field CurrentField();
    }
}
