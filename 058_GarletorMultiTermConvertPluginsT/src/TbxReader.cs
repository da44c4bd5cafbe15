namespace Garletor.MultiTerm.Convert.Plugins.Tbx
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Text;
	using System.Xml;
	using System.Xml.Schema;
	using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
	using Garletor.MultiTerm.Convert.Utility;
	using EntryBuilder = Garletor.MultiTerm.Convert.Builders.Entry.Builder;

	/// <summary>
	/// Reads the concept entries of a TBX file (martif/text/body/termEntry with langSet and
	/// tig/ntig, or tbx/text/body/conceptEntry with langSec and termSec) and gives each as a
	/// MultiTerm XML entry (conceptGrp). A data category type such as "termType" becomes the field
	/// "Term Type"; a note without type is the field "Note".
	/// </summary>
	public class TbxReader
	{
		private const string XmlNamespace = "http://www.w3.org/XML/1998/namespace";

		private readonly string fileName;
		private readonly TbxOptions options;
		private readonly TbxToMtiX parent;
		private XmlDocument document;
		private XmlNodeList entries;
		private int position;
		private readonly Hashtable conceptIds = new Hashtable();
		/// <summary>
		/// Index label by language code as written in the file (xml:lang), e.g. "en" to "English".
		/// </summary>
		private readonly Hashtable indexLabels = new Hashtable();

		public TbxReader(string fileName, TbxOptions options, TbxToMtiX parent)
		{
			this.fileName = fileName;
			this.options = options;
			this.parent = parent;
			document = new XmlDocument();
			document.Load(fileName);
			entries = document.SelectNodes("/*/*[local-name()='text']/*[local-name()='body']/*[local-name()='termEntry' or local-name()='conceptEntry']");
			Reset();
		}

		public string FileName
		{
			get { return fileName; }
		}

		/// <summary>
		/// Entries read so far, in percent of all entries of the file.
		/// </summary>
		public int CurrentPosition
		{
			get { return (entries.Count == 0) ? 100 : (int)(position * 100L / entries.Count); }
		}

		public void Reset()
		{
			position = 0;
		}

		public void Close()
		{
			document = null;
			entries = null;
		}

		/// <summary>
		/// Checks the file against the schema chosen on the options page. Each problem goes to the
		/// conversion log; the file is still converted.
		/// </summary>
		public void ValidateInputFile()
		{
			if (!options.Validate)
			{
				return;
			}
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ValidationType = ValidationType.Schema;
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.Schemas.Add(null, options.XsdFile);
			settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e)
			{
				Log(string.Format(Localization.GetString("ValidationError"), e.Exception.LineNumber, e.Message));
			};
			using (XmlReader reader = XmlReader.Create(fileName, settings))
			{
				while (reader.Read())
				{
				}
			}
		}

		/// <summary>
		/// Logs once each element name inside the entries that the conversion leaves out.
		/// </summary>
		public void LogUnknownElements()
		{
			Hashtable logged = new Hashtable();
			foreach (XmlElement entry in entries)
			{
				foreach (XmlElement element in entry.SelectNodes(".//*"))
				{
					if (!IsKnownElement(element.LocalName) && !logged.ContainsKey(element.LocalName))
					{
						logged.Add(element.LocalName, null);
						Log(string.Format(Localization.GetString("UnknownElement"), element.LocalName));
					}
				}
			}
		}

		/// <summary>
		/// The languages of the file as "code+Label", e.g. "en+English", in the order they first
		/// appear.
		/// </summary>
		public string[] GetIndexes()
		{
			ArrayList indexes = new ArrayList();
			indexLabels.Clear();
			foreach (XmlElement entry in entries)
			{
				foreach (XmlElement languageSet in LanguageSets(entry))
				{
					string code = LanguageCodeOf(languageSet);
					if (code.Length == 0 || indexLabels.ContainsKey(code))
					{
						continue;
					}
					string label = LanguageName(code);
					indexLabels.Add(code, label);
					indexes.Add(code + "+" + label);
				}
			}
			return (string[])indexes.ToArray(typeof(string));
		}

		/// <summary>
		/// The language code of an index label, or the label itself when it names no known
		/// language.
		/// </summary>
		public string getLanguageCode(string label)
		{
			foreach (DictionaryEntry item in indexLabels)
			{
				if ((string)item.Value == label)
				{
					return (string)item.Key;
				}
			}
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
			{
				if (culture.EnglishName == label)
				{
					return culture.Name;
				}
			}
			return label;
		}

		/// <summary>
		/// One item a field name (name, and the first value seen), and one item named "transac"
		/// for each kind of transaction, as &lt;fields&gt;&lt;item name="..." value="..."/&gt;&lt;/fields&gt;.
		/// </summary>
		public XmlDocument GetFields()
		{
			XmlDocument fields = new XmlDocument();
			fields.LoadXml("<fields/>");
			Hashtable seen = new Hashtable();
			foreach (XmlElement entry in entries)
			{
				foreach (XmlElement element in entry.SelectNodes(".//*"))
				{
					string name;
					string value;
					if (element.LocalName == "transac")
					{
						name = "transac";
						value = element.InnerText.Trim();
					}
					else if (IsField(element))
					{
						name = FieldName(element);
						value = element.InnerText.Trim();
					}
					else
					{
						continue;
					}
					string key = (name == "transac") ? name + "\n" + value : name;
					if (seen.ContainsKey(key))
					{
						continue;
					}
					seen.Add(key, null);
					XmlElement item = fields.CreateElement("item");
					item.SetAttribute("name", name);
					item.SetAttribute("value", value);
					fields.DocumentElement.AppendChild(item);
				}
			}
			return fields;
		}

		/// <summary>
		/// The names of the fields found at term level.
		/// </summary>
		public string[] GetTerms()
		{
			ArrayList names = new ArrayList();
			foreach (XmlElement entry in entries)
			{
				foreach (XmlElement languageSet in LanguageSets(entry))
				{
					foreach (XmlElement termGroup in TermGroups(languageSet))
					{
						foreach (XmlElement element in termGroup.SelectNodes(".//*"))
						{
							if (IsField(element) && !names.Contains(FieldName(element)))
							{
								names.Add(FieldName(element));
							}
						}
					}
				}
			}
			return (string[])names.ToArray(typeof(string));
		}

		/// <summary>
		/// Numbers the entries 1, 2, 3 ... in file order; the number is the entry's concept ID.
		/// </summary>
		public void GenerateConceptID()
		{
			conceptIds.Clear();
			for (int i = 0; i < entries.Count; i++)
			{
				conceptIds[entries[i]] = i + 1;
			}
		}

		/// <summary>
		/// The next entry as a conceptGrp document, or null after the last one. Manual gives the
		/// entry with the file's own field and language names, for the plugin to map. Otherwise the
		/// entry is final: only the languages and fields that the entry structure holds (all, while
		/// no structure is set), under their output names, and with history when it is kept.
		/// </summary>
		public XmlDocument ReadEntry(bool manual, EntryBuilder entryBuilder)
		{
			if (entries == null || position >= entries.Count)
			{
				return null;
			}
			XmlElement entry = (XmlElement)entries[position++];
			bool structured = !manual && entryBuilder != null && entryBuilder.Indexes != null;

			XmlDocument entryDoc = new XmlDocument();
			entryDoc.LoadXml("<conceptGrp/>");
			XmlElement conceptGrp = entryDoc.DocumentElement;
			if (conceptIds.ContainsKey(entry))
			{
				XmlElement concept = entryDoc.CreateElement("concept");
				concept.InnerText = conceptIds[entry].ToString();
				conceptGrp.AppendChild(concept);
			}
			AppendHistory(conceptGrp, entry, manual);
			AppendFields(conceptGrp, entry, structured ? entryBuilder.Fields : null, structured, manual);

			foreach (XmlElement languageSet in LanguageSets(entry))
			{
				string code = LanguageCodeOf(languageSet);
				string label = (string)indexLabels[code];
				if (label == null)
				{
					label = LanguageName(code);
				}
				Index index = (parent.DefinitionBuilder.Indexes != null) ? parent.DefinitionBuilder.Indexes[label] : null;
				Index template = structured ? entryBuilder.Indexes[label] : null;
				if (structured && template == null)
				{
					continue;
				}

				XmlElement languageGrp = entryDoc.CreateElement("languageGrp");
				XmlElement language = entryDoc.CreateElement("language");
				language.SetAttribute("type", (!manual && index != null) ? index.RenamedLabel : label);
				language.SetAttribute("lang", ((index != null) ? index.Locale : code).ToUpper());
				languageGrp.AppendChild(language);
				AppendFields(languageGrp, languageSet, (template != null) ? template.Fields : null, structured, manual);

				DescriptiveFields termTemplate = (template != null && template.Terms != null && template.Terms.Count > 0) ? template.Terms[0].Fields : null;
				foreach (XmlElement termGroup in TermGroups(languageSet))
				{
					XmlElement term = FirstChild(termGroup, "term");
					if (term == null || term.InnerText.Trim().Length == 0)
					{
						continue;
					}
					XmlElement termGrp = entryDoc.CreateElement("termGrp");
					XmlElement termElement = entryDoc.CreateElement("term");
					termElement.InnerText = term.InnerText.Trim();
					termGrp.AppendChild(termElement);
					AppendHistory(termGrp, termGroup, manual);
					AppendFields(termGrp, termGroup, termTemplate, structured, manual);
					languageGrp.AppendChild(termGrp);
				}
				// A language without terms is left out, as the entry builder does.
				if (languageGrp.SelectNodes("termGrp").Count > 0)
				{
					conceptGrp.AppendChild(languageGrp);
				}
			}
			return entryDoc;
		}

		#region Private methods

		private void Log(string message)
		{
			if (parent.ConversionDefinition != null)
			{
				parent.ConversionDefinition.LogMessages.Add(message);
			}
		}

		private static bool IsKnownElement(string name)
		{
			switch (name)
			{
				case "langSet": case "langSec": case "tig": case "ntig": case "termGrp": case "termSec":
				case "term": case "termNote": case "termNoteGrp": case "descrip": case "descripGrp":
				case "descripNote": case "admin": case "adminGrp": case "adminNote": case "note":
				case "ref": case "xref": case "transacGrp": case "transac": case "transacNote": case "date":
					return true;
			}
			return false;
		}

		private static bool IsField(XmlElement element)
		{
			switch (element.LocalName)
			{
				case "termNote": case "descrip": case "descripNote": case "admin": case "adminNote":
				case "note": case "ref": case "xref":
					return true;
			}
			return false;
		}

		/// <summary>
		/// "termType" gives "Term Type"; an element without type is named after itself ("Note").
		/// </summary>
		private static string FieldName(XmlElement element)
		{
			string type = element.GetAttribute("type");
			if (type.Length == 0)
			{
				type = element.LocalName;
			}
			StringBuilder name = new StringBuilder();
			for (int i = 0; i < type.Length; i++)
			{
				char c = type[i];
				if (i == 0)
				{
					name.Append(char.ToUpper(c));
				}
				else if (char.IsUpper(c) && !char.IsUpper(type[i - 1]))
				{
					name.Append(' ').Append(c);
				}
				else
				{
					name.Append(c);
				}
			}
			return name.ToString();
		}

		private static XmlNodeList LanguageSets(XmlElement entry)
		{
			return entry.SelectNodes("*[local-name()='langSet' or local-name()='langSec']");
		}

		/// <summary>
		/// The groups that hold one term each: tig, ntig (whose term sits in termGrp) or termSec.
		/// </summary>
		private static ArrayList TermGroups(XmlElement languageSet)
		{
			ArrayList groups = new ArrayList();
			foreach (XmlElement child in languageSet.SelectNodes("*"))
			{
				if (child.LocalName == "tig" || child.LocalName == "termSec" || child.LocalName == "ntig")
				{
					groups.Add(child);
				}
			}
			return groups;
		}

		/// <summary>
		/// The term of a term group; in an ntig it sits inside termGrp.
		/// </summary>
		private static XmlElement FirstChild(XmlElement termGroup, string name)
		{
			foreach (XmlElement child in termGroup.SelectNodes("*"))
			{
				if (child.LocalName == name)
				{
					return child;
				}
				if (child.LocalName == "termGrp")
				{
					XmlElement inner = FirstChild(child, name);
					if (inner != null)
					{
						return inner;
					}
				}
			}
			return null;
		}

		private static string LanguageCodeOf(XmlElement languageSet)
		{
			return languageSet.GetAttribute("lang", XmlNamespace).Trim();
		}

		private static string LanguageName(string code)
		{
			try
			{
				return new CultureInfo(code).EnglishName;
			}
			catch (ArgumentException)
			{
				return code;
			}
		}

		/// <summary>
		/// Copies the fields directly under source (inside groups too: descripGrp, termNoteGrp,
		/// adminGrp, and ntig's termGrp) as descripGrp elements, with the fields of a group nested
		/// under its first field.
		/// </summary>
		private void AppendFields(XmlElement target, XmlElement source, DescriptiveFields template, bool structured, bool manual)
		{
			foreach (XmlElement child in source.SelectNodes("*"))
			{
				if (child.LocalName == "termGrp")
				{
					AppendFields(target, child, template, structured, manual);
					continue;
				}
				XmlElement field = child;
				XmlElement group = null;
				if (child.LocalName == "descripGrp" || child.LocalName == "termNoteGrp" || child.LocalName == "adminGrp")
				{
					group = child;
					field = null;
					foreach (XmlElement member in child.SelectNodes("*"))
					{
						if (IsField(member))
						{
							field = member;
							break;
						}
					}
					if (field == null)
					{
						continue;
					}
				}
				if (!IsField(field))
				{
					continue;
				}
				XmlElement descripGrp = AppendField(target, field, template, structured, manual);
				if (descripGrp != null && group != null)
				{
					DescriptiveField templateField = (template != null) ? template[FieldName(field)] : null;
					foreach (XmlElement member in group.SelectNodes("*"))
					{
						if (member != field && IsField(member))
						{
							AppendField(descripGrp, member, (templateField != null) ? templateField.Fields : null, structured, manual);
						}
					}
					if (group.LocalName == "descripGrp")
					{
						AppendHistory(descripGrp, group, manual);
					}
				}
			}
		}

		private XmlElement AppendField(XmlElement target, XmlElement field, DescriptiveFields template, bool structured, bool manual)
		{
			string label = FieldName(field);
			string outputLabel = label;
			if (structured)
			{
				DescriptiveField templateField = (template != null) ? template[label] : null;
				if (templateField == null)
				{
					return null;
				}
				outputLabel = templateField.RenamedLabel;
			}
			else if (!manual && parent.DefinitionBuilder.DescriptiveFields != null && parent.DefinitionBuilder.DescriptiveFields[label] != null)
			{
				outputLabel = parent.DefinitionBuilder.DescriptiveFields[label].RenamedLabel;
			}
			string value = field.InnerText.Trim();
			if (value.Length == 0)
			{
				return null;
			}
			if (!manual)
			{
				AddPicklistValue(label, value);
			}

			XmlDocument doc = target.OwnerDocument;
			XmlElement descripGrp = doc.CreateElement("descripGrp");
			XmlElement descrip = doc.CreateElement("descrip");
			descrip.SetAttribute("type", outputLabel);
			string link = field.GetAttribute("target");
			if (field.LocalName == "xref" && link.Length > 0)
			{
				XmlElement xref = doc.CreateElement("xref");
				xref.SetAttribute("Ulink", link);
				xref.InnerText = value;
				descrip.AppendChild(xref);
			}
			else
			{
				descrip.InnerText = value;
			}
			descripGrp.AppendChild(descrip);
			target.AppendChild(descripGrp);
			return descripGrp;
		}

		/// <summary>
		/// A value met in the file joins the picklist of its field in the termbase definition.
		/// </summary>
		private void AddPicklistValue(string label, string value)
		{
			DescriptiveFields fields = parent.DefinitionBuilder.DescriptiveFields;
			DescriptiveField field = (fields != null) ? fields[label] : null;
			if (field != null && field.Type == FieldTypes.Picklist && !field.PicklistValues.Contains(value))
			{
				field.PicklistValues.Add(value);
			}
		}

		/// <summary>
		/// transacGrp (transac origination or modification, transacNote responsibility, date)
		/// becomes MultiTerm history: transacGrp with transac type="origination" holding the user,
		/// and date. History is left out when it is not kept.
		/// </summary>
		private void AppendHistory(XmlElement target, XmlElement source, bool manual)
		{
			if (!manual && !parent.Definition.KeepHistory)
			{
				return;
			}
			foreach (XmlElement transacGroup in source.SelectNodes("*[local-name()='transacGrp']"))
			{
				string kind = null;
				string user = options.DefaultUser;
				string date = null;
				foreach (XmlElement child in transacGroup.SelectNodes("*"))
				{
					switch (child.LocalName)
					{
						case "transac":
							kind = child.InnerText.Trim();
							break;
						case "transacNote":
							user = child.InnerText.Trim();
							break;
						case "date":
							date = child.InnerText.Trim();
							break;
					}
				}
				if (kind != "origination" && kind != "modification")
				{
					continue;
				}
				XmlDocument doc = target.OwnerDocument;
				XmlElement transacGrp = doc.CreateElement("transacGrp");
				XmlElement transac = doc.CreateElement("transac");
				transac.SetAttribute("type", kind);
				transac.InnerText = user ?? "";
				transacGrp.AppendChild(transac);
				XmlElement dateElement = doc.CreateElement("date");
				DateTime parsed;
				if (date != null && DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
				{
					date = parsed.ToString("s");
				}
				dateElement.InnerText = date ?? DateTime.Now.ToString("s");
				transacGrp.AppendChild(dateElement);
				target.AppendChild(transacGrp);
			}
		}

		#endregion
	}
}
