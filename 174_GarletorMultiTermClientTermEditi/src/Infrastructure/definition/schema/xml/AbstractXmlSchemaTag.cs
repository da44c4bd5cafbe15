namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.xml
{
	using IList = System.Collections.IList;
	using ArrayList = System.Collections.ArrayList;
	using PersistanceLevel = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceLevel;
	using PersistanceRoot = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceRoot;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
	using XmlNode = System.Xml.XmlNode;
	using XmlElement = System.Xml.XmlElement;

    /// <summary>
    /// Abstract based class for any Xml schema nodes. Subclasses wrap the actual underlying XML nodes.
    /// </summary>
    public abstract class AbstractXmlSchemaTag:SchemaTag
	{
		public abstract bool KeepHistory {get;}
		public abstract bool Editable {get;}
		public abstract bool ReadOnly {get;}
		/// <returns> True if the schema tag can appear only once under the same parent tag.
		/// </returns>
		public abstract bool appearOnce();
		public abstract bool Multiple {get;}
		public abstract bool Mandatory {get;}
		/// <returns> The name of the schema tag.
		/// </returns>
		public abstract System.String Name {get;}
		public abstract int Id {get;}
		public abstract System.String DefaultValue {get;}

		public abstract PersistanceTag createPersistanceTag(PersistanceRoot persistanceRoot);

		/// <summary>
		/// Creates a PersistanceLevel of this tag which contains data value.
		/// </summary>
		public abstract PersistanceLevel createPersistanceLevel(PersistanceTag persistanceTag);

		public abstract PersistanceTag createChildPersistanceTag(XmlNode persistanceTagNode, PersistanceRoot persistanceRoot);
		public abstract PersistanceTag createPersistanceTag(XmlNode persistanceTagNode, PersistanceRoot persistanceRoot);
		/// <returns> Name of nodes that are excluded from the children list.
		/// </returns>
		public abstract System.String[] ChildrenExclusionList {get;}
		/// <param name="persistanceTagNode">The DefaultPersistanceTag of a DefaultPersistanceTag on the Xml resultDocPath.
		/// </param>
		/// <returns> True if the <code>persistanceTag</code> is of this schemaTag; Otherwise, return false.
		/// </returns>
		public abstract bool isSchemaTagOf(XmlNode persistanceTagNode);
		protected internal abstract IList createSchemaTagsInternal(XmlElement element);
		protected internal abstract bool equalsInternal(SchemaTag oSchemaTag);

		/// <returns>a list of child DefaultPersistanceTag XML elements for this element</returns>
		protected internal abstract IList XmlChildren {get;}
		
		private XmlElement _element;

		/// <summary> Determines equality of schemaTags based on their schemaTagNames and
		/// element type.
		/// 
		/// </summary>
		/// <param name="otherSchemaTag">The schema tag that is being compared in this equality check
		/// </param>
		/// <returns> True for equivalence, False for not equivalent
		/// </returns>
		public override bool Equals(System.Object otherSchemaTag)
		{
			// An argument that is not a SchemaTag, including null, is never equal.
			SchemaTag schemaTag = otherSchemaTag as SchemaTag;
			if (schemaTag == null)
			{
				return false;
			}
			
			// Names are compared first so that tags with different names are unequal before the
			// subclass check runs.
			if (!this.Name.Equals(schemaTag.Name))
			{
				return false;
			}
			return equalsInternal(schemaTag);
		}
		
		/// <returns>a list of the schema children for this schemaTag
		/// </returns>
		public System.Collections.IList Children
		{
			get
			{
				IList elementList = XmlChildren;
                if (elementList == null)
                {
                    // Null is passed through rather than turned into an empty list, so callers
                    // must check for null.
                    return null;
                }

				System.Collections.ArrayList schemaTagList = new System.Collections.ArrayList();
				foreach (System.Xml.XmlElement element in elementList)
				{
					// One XML element can yield several schema tags; each is bound to the element
					// it came from before all of them are added.
					IList matchedSchemaTags = createSchemaTagsInternal(element);
					foreach (AbstractXmlSchemaTag schemaTag in matchedSchemaTags)
					{
						// Every tag matched from the same element shares that element as its
						// SchemaTagElement.
						schemaTag.SchemaTagElement = element;
					}
					schemaTagList.AddRange(matchedSchemaTags);
				}
				return schemaTagList;
			}
		}
		public virtual XmlElement SchemaTagElement
		{
			get
			{
				return _element;
			}
			
			set
			{
				_element = value;
			}			
		}        
    }
}
