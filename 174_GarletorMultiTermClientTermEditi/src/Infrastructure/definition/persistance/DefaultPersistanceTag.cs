namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance
{
	using IList = System.Collections.IList;
	using TextWriter = System.IO.TextWriter;
	using ArrayList = System.Collections.ArrayList;
	using IEnumerator = System.Collections.IEnumerator;
	using System.Collections.Generic;

	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using XmlSchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.xml.AbstractXmlSchemaTag;
	using DefaultXmlPersistanceRoot = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.xml.DefaultXmlPersistanceRoot;
	using DrarovexException = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception.DrarovexException;
	using StringResources = Garletor.MultiTerm.Client.TermEditing.StringResources;
    using StringHelper = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util.StringHelper;
	using XmlSerializer = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml.XmlSerializer;
	using XmlElement = System.Xml.XmlElement;
	using XmlNode = System.Xml.XmlNode;
	using XmlNodeType = System.Xml.XmlNodeType;

	/// <summary> Basis implementation of DefaultPersistanceTag.
	/// </summary>
	public class DefaultPersistanceTag:PersistanceTag
	{
		public const System.String CONTENT_ATTRIBUTE_SUFFIX = "v";
		public const System.String CONTENT_VALUE_SUFFIX = "v";
		public const System.String EDITABLE_ATTRIBUTE = "e";
		
		public const System.String EDITABLE_VALUE = " e";
		public const System.String ID_ATTRIBUTE = "id";
		
		public const System.String MANDATORY_ATTRIBUTE = "m";
		public const System.String MANDATORY_VALUE = " m";
		public const System.String MULTIPLE_ATTRIBUTE = "u";
		
		public const System.String MULTIPLE_VALUE = " u";
		
		public const System.String NAME_ATTRIBUTE_SUFFIX = "n";
		public const System.String NAME_VALUE_SUFFIX = "n";

		public const System.String READONLY_ATTRIBUTE = "r";
		public const System.String READONLY_VALUE = " r";
		
		private XmlNode _xmlNode;
		private PersistanceRoot _persistanceRoot;
		private SchemaTag _schemaTag;
		private int _globalId = - 1;
		
		/// <summary> Constructs a DefaultPersistanceTag based on an XML node.
		/// 
		/// </summary>
		/// <param name="xmlNode">An XML Node (element or document)
		/// </param>
		/// <param name="schemaTag">The SchemaTag for which this data DefaultPersistanceTag is an instance
		/// </param>
		/// <param name="persistanceRoot">The root of the persistance hierarchy
		/// </param>
		public DefaultPersistanceTag(XmlNode xmlNode, SchemaTag schemaTag, PersistanceRoot persistanceRoot)
		{
			_schemaTag = schemaTag;
			_persistanceRoot = persistanceRoot;
			_xmlNode = xmlNode;
			if (_persistanceRoot != null)
			{
				// The id attribute is written only when a root exists, because GlobalId draws its
				// number from the root.
				setGlobalIdAttribute();
			}
			setEditAttributes();
		}
		
		/// <summary>
		/// Adds a <code>DefaultPersistanceTag</code> to the end of the child list.
		/// </summary>
		/// <param name="persistanceTag">a DefaultPersistanceTag instance to add as a child of this DefaultPersistanceTag</param>
		public virtual void  addChild(PersistanceTag persistanceTag)
		{
			addChildInternal(persistanceTag);
		}
		
		/// <summary>
		/// Removes a child <code>DefaultPersistanceTag</code> from this DefaultPersistanceTag.
		/// </summary>
		public virtual void  eraseChild(DefaultPersistanceTag persistanceTag)
		{
			removeChildInternal(persistanceTag);
		}
		
		// Implements PersistanceTag.getChildren()
		public IList Children
		{
			get
			{
				IList elementList = XmlChildren;
				if (elementList == null)
				{
					return null;
				}
				
				IEnumerator iterator = elementList.GetEnumerator();
				IList list = new ArrayList();
				// list of invalid persistance tags.
				// such tags will be removed from the DOM tree.
				IList invalidTags = new ArrayList();
				while (iterator.MoveNext())
				{
					XmlElement childElement = (XmlElement) iterator.Current;
					// Children the schema cannot map are collected and removed from the DOM after
					// the walk, so reading Children changes the XML.
					PersistanceTag persistanceTag = XmlSchemaTag.createChildPersistanceTag(childElement, PersistanceRoot);
					if (persistanceTag == null)
					{
						// invalid tag
						// can not create child persistance tag
						invalidTags.Add(childElement);
					}
					else
					{
						list.Add(persistanceTag);
					}
				}

				iterator = invalidTags.GetEnumerator();
				while (iterator.MoveNext())
				{
					XmlNode.RemoveChild((XmlNode) iterator.Current);
				}
				
				return list;
			}
			
		}

		/// <summary> Gets the list of children of this DefaultPersistanceTag.  This method is
		/// an optimization of the more normal Children method, as this version
		/// doesn't actually create a PersistanceTag for each Child, which is
		/// computatationally intensive.  Instead, it merely gets the XML Child,
		/// and returns that.
		/// <p/>This is  highly limited, in that it *will* return "invalid"
		/// PersistanceTags, and doesn't return a "real" SchemaTag.  Instead, the
		/// functionality is useful to examine some basic details of the child node,
		/// in particular gettin the child's Value.  Note that this function will
		/// not create child nodes, so it is critically important that when using
		/// it for setting values that the relevant SchemaTag is fetched separately
		/// and handled appropriately.
		/// </summary>
		/// <returns>A limited list of PersistanceTags for the Children for this DefaultPersistanceTag.
		/// </returns>
		public virtual IList ChildrenShallow
		{
			get
			{
				IList elementList = XmlChildren;
				if (elementList == null)
				{
					return null;
				}
				
				IEnumerator iterator = elementList.GetEnumerator();
				IList list = new ArrayList();
				
				while (iterator.MoveNext())
				{
					XmlElement childElement = (XmlElement) iterator.Current;
					// No root is passed, so these tags get no id attribute and draw no global id.
					PersistanceTag persistanceTag = XmlSchemaTag.createChildPersistanceTag(childElement, null);
					// Children marked with a "delete" attribute are left out of this list.
					if (persistanceTag != null &&
						!persistanceTag.hasDeleteAttribute())
					{
						list.Add(persistanceTag);
					}
				}
				
				return list;
			}
			
		}


        /// <summary>
        /// Determines if the XML element of this tag is marked with a "delete" attribute.
        /// </summary>
        public virtual bool hasDeleteAttribute()
        {
            XmlElement element = _xmlNode as XmlElement;
            if (element != null && element.HasAttribute("delete"))
                return true;
            return false;
        }

		// Implements PersistanceTag.getGlobalId()
		public virtual int GlobalId
		{
			get
			{
				// -1 marks an id not yet assigned; the first read takes the next number from the
				// root, and later reads return the same value.
				if (_globalId == - 1)
				{
					_globalId = ((DefaultXmlPersistanceRoot) PersistanceRoot).NextGlobalId;
				}
				return _globalId;
			}			
		}

		// Implements PersistanceTag.getPersistanceRoot()
		public virtual PersistanceRoot PersistanceRoot
		{
			get
			{
				return _persistanceRoot;
			}			
		}

		/// <summary> Gets SchemaTag associate with this data tag.
		/// 
		/// </summary>
		/// <returns> The SchemaTag associated with this data tag.
		/// </returns>
		public virtual SchemaTag SchemaTag
		{
			get
			{
				return _schemaTag;
			}			
		}

		// Implements PersistanceTag.getValue()
		public virtual System.String Value
		{
			get
			{
				return ValueInternal;
			}

            set
            {
                ValueInternal = value;
            }
		}

		/// <summary>
		/// Gets the Xml node that represents this DefaultPersistanceTag.
		/// </summary>
		/// <returns> an XmlNode that represents this DefaultPersistanceTag</returns>
		public virtual XmlNode XmlNode
		{
			get
			{
				return _xmlNode;
			}			
		}

		/// <summary> Inserts a DefaultPersistanceTag to the location before a specified DefaultPersistanceTag.
		/// 
		/// </summary>
		public virtual void  insertChild(PersistanceTag persistanceTag, PersistanceTag referencePersistanceTag)
		{
			insertChildInternal(persistanceTag, referencePersistanceTag);
		}
		
		/// <summary> Removes an existing child and inserts it to the location before a specified child DefaultPersistanceTag.
		/// 
		/// </summary>
		/// <param name="persistanceTag">The child DefaultPersistanceTag to insert
		/// </param>
		/// <param name="refPersistanceTag">The child DefaultPersistanceTag which persistanceTag is inserted in front of.
		/// </param>
		public virtual void  moveChild(PersistanceTag persistanceTag, PersistanceTag refPersistanceTag)
		{
			// The child is detached first so it is placed again instead of appearing twice; a null
			// reference appends it at the end.
			removeChildInternal(persistanceTag);
			if (refPersistanceTag != null)
			{
				insertChildInternal(persistanceTag, refPersistanceTag);
			}
			else
			{
				addChildInternal(persistanceTag);
			}
		}
		
		public virtual bool read()
		{
			// An empty value takes the schema default; the method always returns true.
			if (StringHelper.isEmpty(ValueInternal))
			{
				System.String defaultValue = SchemaTag.DefaultValue;
				if (!StringHelper.isEmpty(defaultValue))
				{
					ValueInternal = defaultValue;
				}
			}
			return true;
		}
		
		/// <summary> Removes a child from this DefaultPersistanceTag.
		/// 
		/// </summary>
		/// <param name="persistanceTag">The child DefaultPersistanceTag to remove
		/// </param>
		public virtual void  removeChild(PersistanceTag persistanceTag)
		{
			removeChildInternal(persistanceTag);
		}
		
		public virtual void  removeChildrenEditAttributes()
		{
			System.Collections.IEnumerator iChildren = XmlChildren.GetEnumerator();
			while (iChildren.MoveNext())
			{
				var childElement = (XmlElement) iChildren.Current;
				var child = (DefaultPersistanceTag) XmlSchemaTag.createChildPersistanceTag(childElement, null);
				if (child == null)
				{
					XmlNode.RemoveChild(childElement);
					continue;
				}
				child.removeEditAttributes();
			}
		}
		
		public virtual void  save(TextWriter writer)
		{
			// Edit-marker attributes are stripped from this tag and its children before writing,
			// so the output never contains them.
			removeEditAttributes();
			try
			{
				writer.Write(ToString());
			}
			catch (System.IO.IOException e)
			{
				throw new DrarovexException(StringResources.DefaultPersistanceTag_PersistanceError, e);
			}
		}
		
		public virtual bool ReadOnly
		{
			set
			{
				// Only true has an effect; setting false does not clear the read-only attributes.
				if (value)
				{
					setReadOnlyAttribute();
				}
			}
		}
		
		// Need to get value from child's children.
		public virtual System.String DisplayName
		{
			get
			{
				XmlElement valueElement = ValueElement;
				if (valueElement != null && valueElement.HasAttribute("type"))
				{
					return valueElement.GetAttribute("type");
				}
				
				return "";
			}			
		}
		
		// used for debugging purposes
		public override System.String ToString()
		{
			System.IO.StringWriter stringWriter = new System.IO.StringWriter();
			try
			{
				XmlSerializer.serializeWithDom((XmlElement) _xmlNode, stringWriter);
				stringWriter.Close();
			}
			catch (System.IO.IOException ioe)
			{
				System.Console.Out.WriteLine(ioe.ToString());
				System.Console.Out.Write(ioe.StackTrace);
			}
			return stringWriter.ToString();
		}
		
		/// <summary>
		/// Adds a <code>DefaultPersistanceTag</code> to the end of the child list.
		/// </summary>
		protected internal virtual void  addChildInternal(PersistanceTag persistanceTag)
		{
			var childDefinitionTag = (DefaultPersistanceTag) persistanceTag;
			// The returned node is stored so the tag refers to the node now in the tree.
			childDefinitionTag._xmlNode = _xmlNode.AppendChild(childDefinitionTag._xmlNode);
		}
		
		// The value of this DefaultPersistanceTag.
		protected internal System.String ValueInternal
		{
			get 
			{ 
				XmlNode xmlNode = ValueNode;
				if (xmlNode == null)
				{
					return null;
				}

				return xmlNode.Value; 
			}

			set 
			{ 
				XmlNode xmlNode = ValueNode;
				// Throws when there is no value node, which is always the case for the base
				// ValueNode.
				xmlNode.Value = value; 
			}
		}
		
		// The xml node that represents the value of this DefaultPersistanceTag.
		protected internal virtual XmlNode ValueNode
		{
			get
			{
				return null;
			}
		}
		
		protected internal virtual XmlNode getValueNode(XmlNode parentNode)
		{
			XmlNode valueNode = parentNode.FirstChild;
			if (valueNode == null || valueNode.NodeType != XmlNodeType.Text)
			{
				// When the first child is not a text node, a new text node is created and placed
				// before the existing first child.
				valueNode = parentNode.OwnerDocument.CreateTextNode("");

				// Because of the preservespace="false" switch on the xml parser, the resulting document has no leading spaces
				// we need a space here as the multimedia bit separates its name and content with a space
				if (parentNode.FirstChild != null)
					if (parentNode.FirstChild.LocalName.Equals("xref"))
						valueNode.Value = " ";

				// valueNode was just created and is not null, so InsertBefore always runs; when
				// there are no children it works like an append.
				if (valueNode == null)
				{
					valueNode = parentNode.AppendChild(valueNode);
				}
				else
				{
					valueNode = parentNode.InsertBefore(valueNode, parentNode.FirstChild);
				}
			}
			return valueNode;
		}
		
		protected internal virtual XmlElement ValueElement
		{
			get
			{
				return null;
			}
		}
		
		/// <returns> list of child DefaultPersistanceTag tags
		/// </returns>
		protected internal virtual IList XmlChildren
		{
			get
			{
				System.Xml.XmlNodeList childElements = XmlNode.ChildNodes;
				IList children = new ArrayList();
				// A null exclusion list is treated as empty.
				var exclusionList = new List<string>(XmlSchemaTag.ChildrenExclusionList ?? new string[0]);
				for (int i = 0, isize = childElements.Count; i < isize; i++)
				{
					System.Xml.XmlNode child = childElements[i];
					if (child.NodeType == XmlNodeType.Element && !exclusionList.Contains(child.LocalName))
					{
						children.Add(child);
					}
				}
				return children;
			}
		}
		
		protected internal virtual XmlElement XmlElement
		{
			get
			{
				return (XmlElement) XmlNode;
			}
		}
		
		/// <summary> Inserts a DefaultPersistanceTag to a location before a specified DefaultPersistanceTag.
		/// 
		/// </summary>
		protected internal virtual void  insertChildInternal(PersistanceTag persistanceTag, PersistanceTag referencePersistanceTag)
		{
			var refTag = (DefaultPersistanceTag) referencePersistanceTag;
			var childTag = (DefaultPersistanceTag) persistanceTag;
			// The inserted node is stored back so the tag points at the node placed in the tree.
			childTag._xmlNode = _xmlNode.InsertBefore(childTag.XmlNode, refTag.XmlNode);
		}
		
		/// <summary> Removes a child XML node from this DefaultPersistanceTag.
		/// 
		/// </summary>
		/// <param name="persistanceTag">The child tag whose XML node is removed from this DefaultPersistanceTag.
		/// </param>
		protected internal virtual void  removeChildInternal(PersistanceTag persistanceTag)
		{
			var childTag = (DefaultPersistanceTag) persistanceTag;
			_xmlNode.RemoveChild(childTag.XmlNode);
		}
		
		private XmlSchemaTag XmlSchemaTag
		{
			get
			{
				return (XmlSchemaTag) SchemaTag;
			}			
		}
		
		private void  removeEditAttributes()
		{
			var element = (XmlElement) _xmlNode;
			element.RemoveAttribute(MANDATORY_ATTRIBUTE + NAME_ATTRIBUTE_SUFFIX);
			element.RemoveAttribute(MANDATORY_ATTRIBUTE + CONTENT_ATTRIBUTE_SUFFIX);
			element.RemoveAttribute(MULTIPLE_ATTRIBUTE + NAME_ATTRIBUTE_SUFFIX);
			element.RemoveAttribute(MULTIPLE_ATTRIBUTE + CONTENT_ATTRIBUTE_SUFFIX);
			element.RemoveAttribute(READONLY_ATTRIBUTE + NAME_ATTRIBUTE_SUFFIX);
			element.RemoveAttribute(READONLY_ATTRIBUTE + CONTENT_ATTRIBUTE_SUFFIX);			
			element.RemoveAttribute(EDITABLE_ATTRIBUTE + NAME_ATTRIBUTE_SUFFIX);
			element.RemoveAttribute(EDITABLE_ATTRIBUTE + CONTENT_ATTRIBUTE_SUFFIX);
			removeChildrenEditAttributes();
		}
		
		private void  setEditAttributes()
		{
			var element = (XmlElement) _xmlNode;
			if (SchemaTag.Mandatory)
			{
				// Each flag is written as a pair of attributes, a name form and a content form,
				// for example "mn" with value " mn" and "mv" with value " mv".
				element.SetAttribute(MANDATORY_ATTRIBUTE + NAME_ATTRIBUTE_SUFFIX, MANDATORY_VALUE + NAME_VALUE_SUFFIX);
				element.SetAttribute(MANDATORY_ATTRIBUTE + CONTENT_ATTRIBUTE_SUFFIX, MANDATORY_VALUE + CONTENT_VALUE_SUFFIX);
			}
			
			if (SchemaTag.Multiple)
			{
				element.SetAttribute(MULTIPLE_ATTRIBUTE + NAME_ATTRIBUTE_SUFFIX, MULTIPLE_VALUE + NAME_VALUE_SUFFIX);
				element.SetAttribute(MULTIPLE_ATTRIBUTE + CONTENT_ATTRIBUTE_SUFFIX, MULTIPLE_VALUE + CONTENT_VALUE_SUFFIX);
			}
			
			if (SchemaTag.ReadOnly)
			{
				setReadOnlyAttribute();
			}
			
			if (SchemaTag.Editable)
			{
				element.SetAttribute(EDITABLE_ATTRIBUTE + NAME_ATTRIBUTE_SUFFIX, EDITABLE_VALUE + NAME_VALUE_SUFFIX);
				element.SetAttribute(EDITABLE_ATTRIBUTE + CONTENT_ATTRIBUTE_SUFFIX, EDITABLE_VALUE + CONTENT_VALUE_SUFFIX);
			}
		}
		
		private void  setReadOnlyAttribute()
		{
			var element = (XmlElement) _xmlNode;
			element.SetAttribute(READONLY_ATTRIBUTE + NAME_ATTRIBUTE_SUFFIX, READONLY_VALUE + NAME_VALUE_SUFFIX);
			element.SetAttribute(READONLY_ATTRIBUTE + CONTENT_ATTRIBUTE_SUFFIX, READONLY_VALUE + CONTENT_VALUE_SUFFIX);
		}
		
		private void  setGlobalIdAttribute()
		{
			var element = (XmlElement) _xmlNode;
			// Reading GlobalId here assigns the id at construction time, so tags get their numbers
			// in the order they are created.
			element.SetAttribute(ID_ATTRIBUTE, System.Convert.ToString(GlobalId));
		}
	}
}
