namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance
{
    /// <summary>
    /// PersistanceRoot<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
	public interface PersistanceRoot
	{
		/// <summary>
		/// getRoot()<br/>
		///
		///
		///
		/// @return a PersistanceTag.
		/// </summary>
		PersistanceTag Root { get; }
	}
}
