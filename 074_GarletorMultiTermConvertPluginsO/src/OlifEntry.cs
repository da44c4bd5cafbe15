/*
 * Turns one OLIF entry, given as an XML document, into a term record: the canonical form with and
 * without markup, its language, a key built from the keyDC children, lists of IDs and cross
 * references, and a table that maps field names to lists of distinct values. Set clears the record
 * and then walks the document. History elements fill the creation user, change user and change
 * date instead of the field table. Serialise and DeSerialise write and read the same members in
 * one fixed order as length-prefixed char arrays, so a change to one must be made in the other
 * too.
 */
using Garletor.MultiTerm.Convert.Utility;

using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace Garletor.MultiTerm.Convert.Plugins.Olif
{
	#region OlifEntry
	/// <summary>
	/// OlifEntry
	/// </summary>
	class OlifEntry
	{
		#region Declarations
		/// <summary>
		/// Values of the UserId and UniversalId attributes on the root, the first mono and the
		/// first keyDC, filled by CollectEntryIds.
		/// </summary>
		private ArrayList _EntryIDs = new ArrayList();
		/// <summary>
		/// Starts with MainID, then gets ID attribute values and the keys or targets of references
		/// that have no reference type.
		/// </summary>
		private ArrayList _UIDs = new ArrayList();
		private Hashtable _Fields = new Hashtable();
		private ArrayList _CrossReferences = new ArrayList();
		private string _MainID;
		private string _Term = "";
		private string _PlainTerm = "";
		private string _Language = "";
		private string _CreationUser = "";
		private string _ChangeUser = "";
		private string _ChangeDate = "";
		private string _ConceptID = "";
		/// <summary>
		/// An element with this name is stored as one field holding its InnerText, so child
		/// elements such as inline markup are flattened and not recursed into.
		/// </summary>
		private static string[] _MarkupFieldNames = new string[]{"definition"};
		private ArrayList _MarkupFields = new ArrayList(_MarkupFieldNames);
		/// <summary>
		/// Already held as Term and Language, so CollectFields does not store them again.
		/// </summary>
		private static string[] _SkipFieldNames = new string[] {"canForm", "language"};
		private ArrayList _SkipFields = new ArrayList(_SkipFieldNames);
		/// <summary>
		/// Routed to StoreHistory and never stored in the field table.
		/// </summary>
		private static string[] _HistoryFieldNames = new string[] {"modDate", "updater", "originator"};
		private ArrayList _HistoryFields = new ArrayList(_HistoryFieldNames);
		/// <summary>
		/// crossRefer links of these types are not listed as cross references; their keys and
		/// targets go to _UIDs instead.
		/// </summary>
		private static string[] _SynonymReferenceNames = new string[] {"synonym", "near-synonym", "orth-variant", "abbreviation"};
		private ArrayList _SynonymReferences = new ArrayList(_SynonymReferenceNames);
		#endregion

		#region Properties
		public ArrayList UIDs
		{
			get { return _UIDs; }
		}

		public ArrayList EntryIDs
		{
			get { return _EntryIDs; }
		}

		/// <summary>
		/// Cross references.
		/// </summary>
		public ArrayList CrossReferences
		{
			get { return _CrossReferences; }
		}

		/// <summary>
		/// Main ID.
		/// </summary>
		public string MainID
		{
			get { return _MainID; }
		}

		/// <summary>
		/// Concept ID.
		/// </summary>
		public string ConceptID
		{
			get { return _ConceptID; }
		}

		/// <summary>
		/// Language of the term.
		/// </summary>
		public string Language
		{
			get { return _Language; }
		}

		/// <summary>
		/// Term with mark-up.
		/// </summary>
		public string Term
		{
			get { return _Term; }
		}

		/// <summary>
		/// Term without mark-up.
		/// </summary>
		public string PlainTerm
		{
			get { return _PlainTerm; }
		}

		/// <summary>
		/// Term's additional fields.
		/// </summary>
		public Hashtable Fields
		{
			get { return _Fields; }
		}

		/// <summary>
		/// Concept's last updated by.
		/// </summary>
		public string ChangeUser
		{
			get { return _ChangeUser; }
		}

		/// <summary>
		/// Concepts created by.
		/// </summary>
		public string CreationUser
		{
			get { return _CreationUser; }
		}

		/// <summary>
		/// Concept's last updated date.
		/// </summary>
		public string ChangeDate
		{
			get { return _ChangeDate; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// First tries a culture-sensitive parse, then the invariant exact formats, adjusted to
		/// UTC. If both fail, the current local time is used, so this method does not throw on text
		/// it cannot read. The result is always in the sortable "s" pattern.
		/// </summary>
		public static string NormaliseDateTime(string text)
		{
			DateTime dateTime;

            try
            {
                dateTime = DateTime.Parse(text);
            }
            catch
            {
                try
                {
                    string[] formats = {"r", "s", "u", "yyyyMMddTHHmmss", "yyyyMMdd"};
                    dateTime = DateTime.ParseExact(text, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
                }
                catch
                {
                    dateTime = DateTime.Now;
                }
            }

            return dateTime.ToString(@"s");
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public OlifEntry()
		{
		}

		/// <summary>
		/// Populate OLIF object.
		/// </summary>
		/// <param name="entry">XML document representing current OLIF entry.</param>
		public OlifEntry(XmlDocument entry)
		{
			this.Set(entry);
		}

		/// <summary>
		/// Populate OLIF object.
		/// </summary>
		/// <param name="entry">XML document representing current OLIF entry.</param>
		public void Set(XmlDocument entry)
		{
			// Clears the previous entry first so that a reused object does not build up IDs and
			// fields.
			Reset();

			// Only the first mono element is read; the code assumes there is at least one.
			XmlNode mono = entry.GetElementsByTagName("mono")[0];

			// GetSubNode searches depth-first, so canForm may be a deeper descendant. InnerXml
			// keeps inline markup and InnerText drops it.
			_Term = GetSubNode(mono, "canForm").InnerXml;
			_PlainTerm = GetSubNode(mono, "canForm").InnerText;
			_Language = GetSubNode(mono, "language").InnerText;
			_MainID = GenerateGMuid(GetSubNode(mono, "keyDC"));

			// MainID is always the first item in _UIDs.
			_UIDs.Add(MainID);

			// Only the Concept pass also sets ConceptID, and when several entry elements carry it,
			// the last one found wins.
			CollectIds(entry, "entry", "Concept");
			CollectIds(entry, "entry", "Entry");
			CollectIds(entry, "mono", "Mono");
			CollectIds(entry, "keyDC", "KeyDC");

			// Cr and Tr make the attribute names CrTarget and TrTarget that CollectReferences
			// looks for.
			CollectReferences(entry, "crossRefer", "Cr");
			CollectReferences(entry, "transfer", "Tr");

			// Fields are gathered only from the first mono subtree.
			CollectFields(mono);
			CollectEntryIds(entry);
		}

		/// <summary>
		/// Reset (empty) object to its default structure.
		/// </summary>
		public void Reset()
		{
			_MainID = "";
			_Term = "";
			_PlainTerm = "";
			_Language = "";
			_CreationUser = "";
			_ChangeUser = "";
			_ChangeDate = "";
			_ConceptID = "";
			_EntryIDs.Clear();
			_UIDs.Clear();
			_CrossReferences.Clear();
			_Fields.Clear();
		}
		#endregion

		#region Serialisation
		/// <summary>
		/// Serialise object to a binary stream.
		/// </summary>
		/// <param name="bw">Binary stream.</param>
		public void Serialise(BinaryWriter bw)
		{
			// write Terms and other strings
			BinWrite(bw, _MainID);
			// This order must match DeSerialise exactly, because the stream holds no names or
			// tags.
			BinWrite(bw, _Term);
			BinWrite(bw, _PlainTerm);
			BinWrite(bw, _Language);
			BinWrite(bw, _CreationUser);
			BinWrite(bw, _ChangeUser);
			BinWrite(bw, _ChangeDate);
			BinWrite(bw, _ConceptID);

			// write Entry IDs
			bw.Write(_EntryIDs.Count);
			// Each list is written as its count followed by each string.
			foreach (string str in _EntryIDs)
			{
				BinWrite(bw, str);
			}

			// write UIDs
			bw.Write(_UIDs.Count);
			foreach (string str in _UIDs)
			{
				BinWrite(bw, str);
			}

			// write Cross references
			bw.Write(_CrossReferences.Count);
			foreach (string str in _CrossReferences)
			{
				BinWrite(bw, str);
			}

			// write Fields
			bw.Write(_Fields.Count);
			// Hashtable key order is not fixed, but DeSerialise rebuilds the table by key, so the
			// order does not matter.
			foreach (string key in _Fields.Keys)
			{
				BinWrite(bw, key);

				ArrayList values = (ArrayList)_Fields[key];
				bw.Write(values.Count);

				foreach (string str in values)
				{
					BinWrite(bw, str);
				}
			}
		}

        /// <summary>
        /// Write string to binary - fix surrogate pairs
        /// </summary>
        /// <param name="bw">Binary stream.</param>
        private void BinWrite(BinaryWriter bw, string text)
        {
            // The prefix is a count of UTF-16 chars, not bytes, so BinRead can read the same
            // number back with ReadChars. A surrogate pair counts as two.
            char[] chars = text.ToCharArray();

            bw.Write(chars.Length);
            bw.Write(chars);
        }

        /// <summary>
        /// DeSerialise object from a binary stream.
        /// </summary>
        /// <param name="br">Binary stream.</param>
        public void DeSerialise(BinaryReader br)
		{
			// Clears the record so that the stream contents replace it instead of being added to
			// it.
			Reset();

			int count;
			_MainID = BinRead(br);
			_Term = BinRead(br);
			_PlainTerm = BinRead(br);
			_Language = BinRead(br);
			_CreationUser = BinRead(br);
			_ChangeUser = BinRead(br);
			_ChangeDate = BinRead(br);
			_ConceptID = BinRead(br);

			// read Entry IDs
			count = br.ReadInt32();
			for (int i=0; i<count; i++)
			{
				_EntryIDs.Add(BinRead(br));
			}

			// read UIDs
			count = br.ReadInt32();
			for (int i=0; i<count; i++)
			{
				_UIDs.Add(BinRead(br));
			}

			// read Cross references
			count = br.ReadInt32();
			for (int i=0; i<count; i++)
			{
				_CrossReferences.Add(BinRead(br));
			}

			// read Fields
			count = br.ReadInt32();
			for (int i=0; i<count; i++)
			{
				string key = BinRead(br);

				int valueCount = br.ReadInt32();
				ArrayList values = new ArrayList(valueCount);

				for (int j=0; j<valueCount; j++)
				{
					values.Add(BinRead(br));
				}

				// Keys are unique because they came from a Hashtable, so Add does not meet a
				// duplicate key.
				_Fields.Add(key, values);
			}
		}

        /// <summary>
        /// Read string from binary - fix surrogate pairs
        /// </summary>
        /// <param name="br">Binary stream.</param>
        private string BinRead(BinaryReader br)
        {
            // Reads the char count written by BinWrite, then that many chars decoded with the
            // reader's encoding.
            int length = br.ReadInt32();

            char[] chars = br.ReadChars(length);

            return new string(chars);
        }
		#endregion

		#region Private methods
		/// <summary>
		/// For every element with the given tag, takes the attributes named idName plus UserId or
		/// UniversalId. For example, "Mono" matches MonoUserId and MonoUniversalId. Each value goes
		/// into _UIDs and into the field table under the attribute's name.
		/// </summary>
		private void CollectIds(XmlDocument entry, string nodeName, string idName)
		{
			XmlNodeList contentList = entry.GetElementsByTagName(nodeName);
			foreach (XmlNode element in contentList)
			{
				foreach (XmlAttribute attribute in element.Attributes)
				{
					if ((idName + "UserId" == attribute.Name) || (idName + "UniversalId" == attribute.Name))
					{
						_UIDs.Add(attribute.Value);

						StoreField(attribute.Name, attribute.Value);

						if ("Concept" == idName)
						{
							_ConceptID = attribute.Value;
						}
					}
				}
			}
		}

		private void CollectEntryIds(XmlDocument entry)
		{
			// Expects the first child node of the document to be the entry element, with mono and
			// keyDC below it. The keyDC search starts from mono.
			XmlNode root = entry.ChildNodes[0];

			GetEntryIds(root, "Entry");

			root = GetSubNode(root, "mono");
			GetEntryIds(root, "Mono");

			root = GetSubNode(root, "keyDC");
			GetEntryIds(root, "KeyDC");
		}

		private void GetEntryIds(XmlNode node, string prefix)
		{
			XmlNode item;
				
			item = node.Attributes.GetNamedItem(prefix + "UserId");
			if (null != item)
			{
				// The value is taken from the attribute's first child, which is its text node.
				_EntryIDs.Add(item.FirstChild.InnerText);
			}

			item = node.Attributes.GetNamedItem(prefix + "UniversalId");
			if (null != item)
			{
				_EntryIDs.Add(item.FirstChild.InnerText);
			}
		}

		/// <summary>
		/// With "crossRefer", the type comes from crLinkType. If there is none, the type is
		/// "undefined"; if it is a synonym type, the type is null. "transfer" elements always have
		/// a null type. Typed references are added to CrossReferences with a localised label, and
		/// untyped ones go into _UIDs.
		/// </summary>
		private void CollectReferences(XmlDocument entry, string nodeName, string idName)
		{
			XmlNodeList contentList = entry.GetElementsByTagName(nodeName);
			string referenceTypeLabel = Localization.GetString("referenceTypeLabel");

			// nodes
			foreach (XmlNode element in contentList)
			{
				string referenceType = null;
				if (nodeName == "crossRefer")
				{
					XmlNode typeNode = GetSubNode(element, "crLinkType");
					if (typeNode == null)
					{
						referenceType = "undefined";
					}
					else
					{
						// The type is the value of crLinkType's first child, which is its text.
						referenceType = typeNode.FirstChild.Value;

						if (_SynonymReferences.Contains(referenceType))
						{
							referenceType = null;
						}
					}
				}

				// keyDC
				XmlNode keyDC = GetSubNode(element, "keyDC");
				if (keyDC != null)
				{
					string GMUID = GenerateGMuid(keyDC);
					if ( referenceType != null)
					{
						// For example, type "antonym" with keyDC children holding x and y gives
						// "[label: antonym]:x:y", where label is the localised text.
						_CrossReferences.Add("[" + referenceTypeLabel + ": " + referenceType + "]" + GMUID);
					}
					else
					{
						_UIDs.Add(GMUID);
					}
				}
				
				// attributes
				foreach (XmlAttribute attribute in element.Attributes)
				{
					// Also accepts a target written as an attribute, such as CrTarget, and sorts
					// it by the same type rule as keyDC.
					if (idName + "Target" == attribute.Name)
					{
						if ( referenceType != null)
						{
							_CrossReferences.Add("[" + referenceTypeLabel + ": " + referenceType + "]" + attribute.Value);
						}
						else
						{
							_UIDs.Add(attribute.Value);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each child adds ":" followed by its inner XML, but the inner XML is added only when the
		/// child has exactly one child node. Children &lt;a&gt;x&lt;/a&gt;&lt;b/&gt; give ":x:".
		/// With no children, the result is an empty string.
		/// </summary>
		private string GenerateGMuid(XmlNode keyDC)
		{
			string GMuid = "";
			foreach (XmlNode child in keyDC.ChildNodes)
			{
				GMuid += ":";

				if (1 == child.ChildNodes.Count)
				{
					GMuid += child.InnerXml;
				}
			}

			return GMuid;
		}

		private void CollectFields(XmlNode root)
		{
			// Nodes with no children are skipped, and that includes bare text nodes and empty
			// elements.
			if (_SkipFields.Contains(root.Name) || 0 == root.ChildNodes.Count)
			{
				return;
			}

			// A history element is taken in whole, whatever it contains.
			if (_HistoryFields.Contains(root.Name))
			{
				StoreHistory(root);
			}
			else if (_MarkupFields.Contains(root.Name) || (1 == root.ChildNodes.Count && XmlNodeType.Text == root.ChildNodes[0].NodeType))
			{
				StoreField(root);
			}
			else
			{
				foreach (XmlNode child in root.ChildNodes)
				{
					CollectFields(child);
				}
			}
		}


		private void StoreHistory(XmlNode node)
		{
			// If a history element occurs more than once, the last one wins. modDate is
			// normalised; other names do nothing here.
			switch (node.Name)
			{
				case "originator":
					_CreationUser = node.InnerText;
					break;
				case "updater":
					_ChangeUser = node.InnerText;
					break;
				case "modDate":
					_ChangeDate = NormaliseDateTime(node.InnerText);
					break;
			}
		}

		/// <summary>
		/// Adds the element's attributes after its text. For example, &lt;note
		/// type="x"&gt;hi&lt;/note&gt; gives "hi [label:  type=x]", with the localised label, and
		/// further attributes are joined by ", ".
		/// </summary>
		private void StoreField(XmlNode root)
		{
			// Set the Value
			string value = root.InnerText;
			string attributeTypeLabel = Localization.GetString("attributeTypeLabel");
			if (root.Attributes.Count > 0)
			{
				value += " [" + attributeTypeLabel + ":  ";
                bool first = true;
				foreach (XmlAttribute attribute in root.Attributes)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        value += ", ";
                    }

					value += attribute.Name + "=" + attribute.InnerText;
				}
				value += "]";
			}

			StoreField(root.Name, value);
		}

		private void StoreField(string name, string value)
		{
			// Each name keeps its values in first-seen order, and a value that is already listed
			// is ignored.
			if (_Fields.Contains(name))
			{
				ArrayList values = (ArrayList)_Fields[name];
				if (!values.Contains(value))
				{
					values.Add(value);
				}
			}
			else
			{
				ArrayList values = new ArrayList();
				values.Add(value);

				_Fields.Add(name, values);
			}
		}

		/// <summary>
		/// Searches depth-first in pre-order and returns the first descendant with a matching name,
		/// which may be deeper than a direct child. The node itself is not compared, and null is
		/// returned when there is no match.
		/// </summary>
		private XmlNode GetSubNode(XmlNode node, string name)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.Name == name)
				{
					// get our node
					return child;
				}
				else
				{
					// get node from one level deeper
					XmlNode result = GetSubNode(child, name);
					if (result != null)
					{
						return result;
					}
				}
			}

			// not found
			return null;
		}
		#endregion
	}
	#endregion
}
