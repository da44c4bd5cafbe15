namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.xml
{
	using DefaultPersistanceRoot = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.DefaultPersistanceRoot;
	using XmlNode = System.Xml.XmlNode;
	using XmlDocument = System.Xml.XmlDocument;

	/// <summary>
	/// Default implementation of XmlPersistanceRoot.
	/// </summary>
	public class DefaultXmlPersistanceRoot:DefaultPersistanceRoot, XmlPersistanceRoot
	{
		private int _nextGlobalId;

		// Gets the next unique global id for a definition level.
		public virtual int NextGlobalId
		{
			get
			{
				// Post-increment hands out 0, 1, 2 and so on, one per call, so the first id is 0.
				return _nextGlobalId++;
			}			
		}
		
		// Gets the xml document.
		public virtual XmlDocument OwnerDocument
		{
			get
			{
				// Throws when Root is unset or is not a DefaultPersistanceTag.
				return ((DefaultPersistanceTag) Root).XmlNode.OwnerDocument;
			}			
		}
	}
}
