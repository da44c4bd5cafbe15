namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance
{
    /// <summary>
    /// Default implementation of PersistanceRoot.
    /// </summary>
    public abstract class DefaultPersistanceRoot : PersistanceRoot
	{
		/// <summary>
		/// Set once the hierarchy is built; OwnerDocument on the XML root depends on it.
		/// </summary>
		private PersistanceTag _root;

		// Gets the root data tag of the whole persistance hierarchy.
		public virtual PersistanceTag Root
		{
			get
			{
				return _root;
			}

			set
			{
				_root = value;
			}			
		}
	}
}
