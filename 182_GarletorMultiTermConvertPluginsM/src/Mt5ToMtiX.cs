/*
 * Converts a MultiTerm 5 source file, read through Mt5Reader, into MTIX XML entries, and stores
 * and restores the user's conversion settings. Mt5ToMtiX drives the conversion. Init opens the
 * reader and fills the definition builder's indexes and fields from the file. PreProcess returns
 * true for each term the reader pre-reads, then resets the reader and prepares the media folders.
 * Execute is then called once per entry and returns null when input ends. Mt5Definition saves and
 * reloads the shared builders, reaching them through the parent's lazily created properties.
 */
using System;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using TermbaseDefinition = Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Entry = Garletor.MultiTerm.Convert.Builders.Entry;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Wizard;
using Garletor.MultiTerm.Convert.Plugins.Mt5.Gui;

namespace Garletor.MultiTerm.Convert.Plugins.Mt5
{
	/// <summary>
	/// Definition of the plugin
	/// </summary>
	public class Mt5Definition
	{
		/// <summary>
		/// When true, manual-mode conversion copies each source transacGrp (history) element under
		/// the matching new term or descrip.
		/// </summary>
		public bool KeepHistory = true;
		public bool UseIndexLocale = false;
        /// <summary>
        /// Passed to Reader.ReadEntry. When false, Execute returns the reader's XML as is; when
        /// true, it rebuilds each entry from the entry builder's field layout.
        /// </summary>
        public bool Manual = false;
		DataHelper definitionDataHelper;
		Mt5ToMtiX parent;

		public Mt5Definition(Mt5ToMtiX parent)
		{
			this.parent = parent;
		}

		public void Create()
		{
			parent.DefinitionBuilder.CreateFromEntryBuilder(parent.EntryBuilder);
		}

		/// <summary>
		/// Writes the subtrees "indexes", "fields", "historyFields" and "definition", then the
		/// three options as bool.ToString() text.
		/// </summary>
		public void Save(DataHelper dataHelper)
		{
			SaveIndexes(dataHelper);

			SaveFields(dataHelper, parent.DefinitionBuilder.DescriptiveFields);
			SaveHistoryFields(dataHelper, parent.DefinitionBuilder.HistoryFields);

			SaveDefinition(dataHelper);

			dataHelper.SetProperty("keepHistory", KeepHistory.ToString());
			dataHelper.SetProperty("useIndexLocale", UseIndexLocale.ToString());
            dataHelper.SetProperty("manual", Manual.ToString());
		}

		/// <summary>
		/// Indexes must be loaded before LoadDefinition, which shares DefinitionBuilder.Indexes
		/// with the entry builder and looks up each saved index by label. New collections replace
		/// the old ones, so a second Load does not append to earlier data.
		/// </summary>
		public void Load(DataHelper dataHelper)
		{
			LoadIndexes(dataHelper);

			parent.DefinitionBuilder.DescriptiveFields = new DescriptiveFields();
			LoadFields(dataHelper, parent.DefinitionBuilder.DescriptiveFields);
			parent.DefinitionBuilder.HistoryFields = new HistoryFields();
			LoadHistoryFields(dataHelper, parent.DefinitionBuilder.HistoryFields);

			LoadDefinition(dataHelper);

			dataHelper.GetProperty("keepHistory", out KeepHistory);
			dataHelper.GetProperty("useIndexLocale", out UseIndexLocale);
            dataHelper.GetProperty("manual", out Manual);
		}

		public DataHelper DefinitionTree
		{
			get
			{
				return definitionDataHelper;
			}
			set
			{
				definitionDataHelper = value;
			}
		}

		/// <summary>
		/// Each child subtree of "indexes" becomes a new Index, added in enumeration order to a
		/// fresh collection.
		/// </summary>
		void LoadIndexes(DataHelper dataHelper)
		{
			DataHelper indexes;
			dataHelper.GetProperty("indexes", out indexes);
			parent.DefinitionBuilder.Indexes = new Indexes();
			foreach (string label in indexes)
			{
				DataHelper index;
				indexes.GetProperty(label, out index);
				Index newIndex = new Index();
				newIndex.Load(index);
				parent.DefinitionBuilder.Indexes.Add(newIndex);
			}
		}

		/// <summary>
		/// Each index gets its own subtree under "indexes", mirroring LoadIndexes.
		/// </summary>
		void SaveIndexes(DataHelper dataHelper)
		{
			DataHelper indexes = new DataHelper();
			foreach (Index index in parent.DefinitionBuilder.Indexes)
			{
				DataHelper indexTree = new DataHelper();
				index.Save(indexTree);
				indexes.SetProperty(null, indexTree);
			}
			dataHelper.SetProperty("indexes", indexes);
		}

		void LoadDefinition(DataHelper dataHelper)
		{
			DataHelper definition;
			dataHelper.GetProperty("definition", out definition);

			// No "definition" subtree means SaveDefinition found no entry fields, so the entry
			// builder is left as it is.
			if (definition == null)
				return;

			parent.EntryBuilder.Fields = new DescriptiveFields();
			LoadFields(definition, parent.EntryBuilder.Fields);
			
			// From here the entry builder and the definition builder hold the same Indexes object,
			// so the Fields and Terms set below also appear on the definition's indexes.
			parent.EntryBuilder.Indexes = parent.DefinitionBuilder.Indexes;

			DataHelper indexesFields;
			definition.GetProperty("indexes", out indexesFields);
			foreach (string label in indexesFields)
			{
				DataHelper indexFieldsTree;
				indexesFields.GetProperty(label, out indexFieldsTree);

				Index index = parent.EntryBuilder.Indexes[label];
				index.Fields = new DescriptiveFields();
				LoadFields(indexFieldsTree, index.Fields);

				// A single placeholder term is created because LoadTerms fills only terms[0].
				index.Terms = new Terms();
				Term term = new Term();
				index.Terms.Add(term);
				LoadTerms(indexFieldsTree, index.Terms);
			}
		}

		void SaveDefinition(DataHelper dataHelper)
		{
			DataHelper definition = new DataHelper();

			// Returning before any write leaves "definition" absent, which makes LoadDefinition
			// exit early.
			if (parent.EntryBuilder.Fields == null)
				return;

			SaveFields(definition, parent.EntryBuilder.Fields);
			DataHelper indexesFields = new DataHelper();
			if (parent.EntryBuilder.Indexes != null)
				foreach (Index index in parent.EntryBuilder.Indexes)
				{
					DataHelper indexFieldsTree = new DataHelper();
					SaveFields(indexFieldsTree, index.Fields);
					SaveTerms(indexFieldsTree, index.Terms);
					// Keyed by index.Label so that LoadDefinition can find the index again through
					// the Indexes label lookup.
					indexesFields.SetProperty(index.Label, indexFieldsTree);
				}

			definition.SetProperty("indexes", indexesFields);
			dataHelper.SetProperty("definition", definition);
		}

		/// <summary>
		/// Requires terms to hold at least one element; the field layout of only one term per index
		/// is stored.
		/// </summary>
		void LoadTerms(DataHelper dataHelper, Terms terms)
		{
			DataHelper termFields;
			dataHelper.GetProperty("terms", out termFields);
			terms[0].Fields = new DescriptiveFields();
			LoadFields(termFields, terms[0].Fields);
		}

		void SaveTerms(DataHelper dataHelper, Terms terms)
		{
			DataHelper termFields = new DataHelper();
			// With no terms, an empty "terms" subtree is still written, so LoadTerms always finds
			// one.
			if (terms.Count > 0)
				SaveFields(termFields, terms[0].Fields);
			dataHelper.SetProperty("terms", termFields);
		}

		/// <summary>
		/// Recursive: each field's own "fields" subtree is loaded into its child collection. A null
		/// "fields" subtree ends the recursion.
		/// </summary>
		void LoadFields(DataHelper dataHelper, DescriptiveFields fields)
		{
			DataHelper required;
			dataHelper.GetProperty("fields", out required);
			if (required != null)
				foreach (string label in required)
				{
					DataHelper field;
					required.GetProperty(label, out field);
					DescriptiveField newField = new DescriptiveField();
					newField.Load(field);
					fields.Add(newField);
					newField.Fields = new DescriptiveFields();
					LoadFields(field, newField.Fields);
				}
		}

		/// <summary>
		/// Always writes "fields", even when empty, so every saved field carries a child subtree
		/// for LoadFields to descend into.
		/// </summary>
		void SaveFields(DataHelper dataHelper, DescriptiveFields fields)
		{
			DataHelper requiredFields = new DataHelper();
			foreach (DescriptiveField field in fields)
			{
				DataHelper fieldTree = new DataHelper();
				field.Save(fieldTree);
				SaveFields(fieldTree, field.Fields);
				requiredFields.SetProperty(null, fieldTree);
			}
			dataHelper.SetProperty("fields", requiredFields);
		}

		/// <summary>
		/// History fields are a flat list with no nested fields, unlike LoadFields.
		/// </summary>
		void LoadHistoryFields(DataHelper dataHelper, HistoryFields fields)
		{	
			DataHelper historyFields;
			dataHelper.GetProperty("historyFields", out historyFields);
			foreach (string label in historyFields)
			{
				DataHelper historyField;
				historyFields.GetProperty(label, out historyField);
				HistoryField newHistoryField = new HistoryField();
				newHistoryField.Load(historyField);
				fields.Add(newHistoryField);
			}
		}

		void SaveHistoryFields(DataHelper dataHelper, HistoryFields fields)
		{
			DataHelper historyFields = new DataHelper();
			foreach (HistoryField field in fields)
			{
				DataHelper historyFieldTree = new DataHelper();
				field.Save(historyFieldTree);
				historyFields.SetProperty(null, historyFieldTree);
			}
			dataHelper.SetProperty("historyFields", historyFields);
		}
	}

	/// <summary>
	/// MultiTerm 5 plugin to convert MultiTerm 5 .dat files to MultiTerm MTIX format.
	/// </summary>
	[GuidAttribute("AF17F918-51C6-4aab-82A3-ED36C7EFE679")]
	public class Mt5ToMtiX : IOtherToMtiX, IPlugin, IConversionPlugin, IWizardPagesHost
	{
		#region Private Members

		/// <summary>
		/// False until InitReader completes once. After that, opening a different input file always
		/// rereads indexes and fields from that file.
		/// </summary>
		bool initialized;
		WizardPageCollection wizardPages = null;
		TermbaseDefinition.Builder definitionBuilder = null;
		Entry.Builder entryBuilder = null;
		Mt5Definition definition = null;
		/// <summary>
		/// Both folders are set in PreProcess and end with a backslash, because media file names
		/// are appended to them directly.
		/// </summary>
		string mediaFolder = null;
		string mediaOrigin = null;

		#endregion

		#region Constructor

		public Mt5ToMtiX()
		{
			// Loads the resource strings that Name, Description, InputFileFilter and the error log
			// read.
			Localization.InitLocalization("Garletor.MultiTerm.Convert.Plugins.Mt5.Resource.Strings");
			this.initialized = false;
		}

		#endregion

		#region Initialization

		public void Init()
		{
			InitReader();
		}

		#endregion

		#region IPlugin Members

		public void Dispose()
		{
			if (Reader != null)
				Reader.Close();
		}

		public void Analyse()
		{
		}

		void IPlugin.Cancel(bool performCancel)
		{
			//nothing to do
		}

		void IPlugin.Rollback()
		{
			// Removes the media copy folder with its contents, then the lock file: the lower-cased
			// input path with its extension changed to ".lok".
			if (Directory.Exists(mediaFolder))
				Directory.Delete(mediaFolder, true);
			if (ConversionDefinition != null
				&& ConversionDefinition.InputFileName != null)
			{
				string lockFile = ConversionDefinition.InputFileName.ToLower();
				lockFile = Path.ChangeExtension(lockFile, ".lok");
				if (File.Exists(lockFile))
					File.Delete(lockFile);
			}
		}

		#endregion

		#region IOtherToMtiX members

		public bool PreProcess()
		{
			// Returns true while the reader pre-reads terms. Progress is capped at 99 so the bar
			// does not show completion during this pass.
			if (Reader.ReadTermsOnly())
			{
				// show progress
				if (ActionProgress != null)
				{
					int position = Reader.CurrentPosition;
					ActionProgress(position < 100 ? position : 99);
				}
				return true;
			}

			// The pre-read pass is finished, so the reader is rewound before Execute reads
			// entries.
			Reader.Reset();
			FileInfo infoInput = new FileInfo(ConversionDefinition.InputFileName);
			FileInfo infoOutput = new FileInfo(ConversionDefinition.OutputFileName);
			mediaOrigin = infoInput.DirectoryName + "\\";
			// Strips the extension from the output name, so "C:\out\terms.xml" gives the media
			// folder "C:\out\media_terms\".
			string fileName = infoOutput.Extension.Equals("") ? infoOutput.Name : infoOutput.Name.Replace(infoOutput.Extension, "");
			mediaFolder = infoOutput.DirectoryName + "\\media_" + fileName + "\\";

			ArrangeFields();

			//create temporary directory for media files
			try
			{
				// A creation failure is ignored; later media copies into the folder then fail
				// inside CopyMediaFiles' own catch.
				if (!Directory.Exists(mediaFolder))
					Directory.CreateDirectory(mediaFolder);
			}
			catch (Exception)
			{
			}
			return false;
		}

		public bool PostProcess()
		{
			return false;
		}

		public XmlDocument Execute()
		{
			// Holds the last term text written, so the error log can name the entry; it stays
			// "[none]" if the failure comes before any term.
			string sourceText = "[none]";
			try
			{
				XmlDocument xmlEntry = Reader.ReadEntry(definition.Manual);
				// A null entry marks the end of input and is passed on to the caller.
				if (xmlEntry == null)
					return null;
				if (ActionProgress != null)
					ActionProgress(Reader.CurrentPosition);
				if (!definition.Manual)
				{
					CopyMediaFiles(xmlEntry.DocumentElement);
					return xmlEntry;
				}
				
				XmlElement xmlEntryNode    = xmlEntry.DocumentElement;
				XmlDocument xmlMtConvert = new XmlDocument();
				xmlMtConvert.LoadXml("<conceptGrp/>");
				XmlElement xmlConcept = xmlMtConvert.DocumentElement;
				// Header children are copied first, then entry-level descrips, then one
				// languageGrp per source language.
				CopyHeader(xmlConcept, xmlEntryNode);
				SetFieldValues(xmlConcept, xmlEntry.DocumentElement, entryBuilder.Fields);
				
				// build xmlmt indexes (languageGrp)
				XmlNodeList xmlLanguageGrps = xmlEntryNode.SelectNodes("languageGrp");
				foreach (XmlElement xmlLanguageGrp in xmlLanguageGrps)
				{
					XmlElement xmlLanguage = (XmlElement)xmlLanguageGrp.SelectSingleNode("language");
					// The source language type attribute must match an index label, otherwise the
					// lookup fails and the catch below logs the entry.
					Index index = EntryBuilder.Indexes[xmlLanguage.GetAttribute("type")];
					XmlElement xmlNewIndex = CreateNewIndex(xmlConcept, index);

					// build xmlmt terms 
					XmlNodeList xmlTermGrps = xmlLanguageGrp.SelectNodes("termGrp/term");
					// Every term in this language uses the field layout of the index's first
					// (template) term.
					DescriptiveFields termFields = index.Terms[0].Fields;

					foreach (XmlElement xmlTermRef in xmlTermGrps)
					{
						XmlElement xmlNewTerm = CreateNewTerm(xmlNewIndex, xmlTermRef);

						if (xmlNewTerm != null)
							sourceText = xmlNewTerm.InnerText;
						if (definition.KeepHistory)
							SetHistory(xmlNewTerm, (XmlElement)xmlTermRef.ParentNode);

						SetFieldValues(xmlNewTerm, (XmlElement)xmlTermRef.ParentNode, termFields);
					}
				}
				return xmlMtConvert;
			}
			catch (Exception ex)
			{
				ConversionDefinition.LogMessages.Add(Localization.GetString("ErrorConvertingEntry") + ", " + sourceText + "\r\n" + ex.Message);
				if (ActionProgress != null)
					ActionProgress(Reader.CurrentPosition);
				// Returns an empty document rather than null, since Execute uses null to signal
				// end of input.
				return new XmlDocument();
			}
		}

		public XmlDocument CreateTermbaseDefinition()
		{
			return this.definitionBuilder.Content;
		}

		public void Save(DataHelper dataHelper)
		{
			DataHelper pluginTree = new DataHelper();
			Definition.Save(pluginTree);
			// All plugin settings sit under one "Mt5ToMtiXPluginData" subtree, which Load reads
			// back under the same key.
			dataHelper.SetProperty("Mt5ToMtiXPluginData", pluginTree);
		}

		public void Load(DataHelper dataHelper)
		{
			DataHelper pluginTree;
			dataHelper.GetProperty("Mt5ToMtiXPluginData", out pluginTree);
			Definition.Load(pluginTree);
		}

		#endregion

		#region Wizard Page Host Members

		public void OnBeforeShow()
		{
		}

		public void OnAfterShow()
		{
		}

		#endregion
		#region Public Properties

		public string Name
		{
			get
			{
				return Localization.GetString("pluginTitle");
			}
		}

		public string Description
		{
			get
			{
				return Localization.GetString("pluginDescription");
			}
		}

		public Guid UniqueId
		{
			get
			{
				// Reads the GuidAttribute on the runtime type, including inherited ones, so the id
				// matches the class attribute.
				object[] attributes = this.GetType().GetCustomAttributes(typeof(GuidAttribute), true);
				return new Guid(((GuidAttribute)attributes[0]).Value);
			}
		}

		public ConversionDefinition ConversionDefinition { get; set; }

		public string InputFileFilter
		{
			get
			{
				return Localization.GetString("pluginInputFilter");
			}
		}

		public string OutputFileFilter
		{
			get
			{
				return null;
			}
		}

		public Mt5Reader Reader { get; private set; }

		public WizardPageCollection Pages
		{
			get
			{
				// Built once on first access. Page order is header, definition, rename.
				if (this.wizardPages == null)
				{
					WizardPage[] pages = new WizardPage[]
					{
						new HeaderPluginPage(this),
						new DefinitionPluginPage(this),
						new RenamePluginPage(this)
					};
			
					this.wizardPages = new WizardPageCollection();
			
					this.wizardPages.AddRange(pages);
				}			
				return this.wizardPages;
			}
		}
		public TermbaseDefinition.Builder DefinitionBuilder
		{
			get
			{
				// Created on first access; Mt5Definition reaches this builder, and the entry
				// builder below, only through these properties.
				if (this.definitionBuilder == null)
					this.definitionBuilder = new TermbaseDefinition.Builder();
				return this.definitionBuilder;
			}
		}

		public Entry.Builder EntryBuilder
		{
			get
			{
				if (this.entryBuilder == null)
					this.entryBuilder = new Entry.Builder();
				return this.entryBuilder;
			}
		}

		public Mt5Definition Definition
		{
			get
			{
				if (definition == null)
					definition = new Mt5Definition(this);
				return definition;
			}
		}

		/// <summary>
		/// Event handler needed to display the progress bar in the GUI
		/// </summary>
		public event ActionProgressHandler ActionProgress;

		#endregion

		#region Private Methods

		void InitReader()
		{
			// Does nothing when the reader is already open on the same file.
			if (Reader != null && Reader.FileName == ConversionDefinition.InputFileName)
				return;
			Reader = new Mt5Reader(ConversionDefinition.InputFileName, this);

			// On the first call, indexes and fields are read only if none were restored by Load.
			// For example, loaded settings followed by Init on the same file keep their renames,
			// while a later Init with a different file replaces them with the file's own lists.
			if (DefinitionBuilder.Indexes == null || initialized)
				IndexReadFromFile();
			
			if (DefinitionBuilder.DescriptiveFields == null || initialized)
				FieldsReadFromFile();

			initialized = true;
		}

		void IndexReadFromFile()
		{
			// Each locale from the file becomes an Index with an empty second constructor
			// argument.
			string[] indexes = Reader.GetIndexes();
			DefinitionBuilder.Indexes = new Indexes();
			foreach (string locale in indexes)
				definitionBuilder.Indexes.Add(new Index(locale, ""));
		}

		/// <summary>
		/// Read terminology fields from file and puts them in two Field collections: DescriptiveFields, HistoryFields
		/// </summary>
		void FieldsReadFromFile()
		{
			// Items are handled in document order. A "picklist" item following an "attrField" acts
			// as its hint. For example, attrField "Status", picklist "draft", picklist "final"
			// gives a picklist field Status with values draft and final, because the hint item is
			// itself added on the next loop pass.
			XmlDocument xmlDef = Reader.GetFields();
			XmlNodeList xmlNodes = xmlDef.DocumentElement.SelectNodes("item");
			DescriptiveField pickDescriptiveField = null;

			DefinitionBuilder.DescriptiveFields = new DescriptiveFields();
			DefinitionBuilder.HistoryFields     = new HistoryFields();

			for (int i = 0; i < xmlNodes.Count; i++)
			{
				XmlElement xmlNode = (XmlElement)xmlNodes[i];
				string fieldName = xmlNode.GetAttribute("name");

				// add the field property
				if (fieldName == "textField")
				{
					DescriptiveField descriptiveField = new DescriptiveField(xmlNode.GetAttribute("value"));
					DefinitionBuilder.DescriptiveFields.Add(descriptiveField);
				}

				if (fieldName == "attrField")
				{
					// if the attribute is a picklist then attribute it should be history field, but a hint is not enough to detect it 
					XmlElement hint = (XmlElement)xmlNodes[i + 1];
					string     hNam = hint.GetAttribute("name");
					string     hVal = hint.GetAttribute("value");

					// These four hint values turn the attribute into a history field. Clearing
					// pickDescriptiveField keeps the hint, and any picklist items that follow, out
					// of earlier picklists.
					if (hNam == "picklist" && (hVal == "CrU" || hVal == "CrD" || hVal == "ChU" || hVal == "ChD"))
					{
						HistoryField hField = new HistoryField();
						hField.Label = xmlNode.GetAttribute("value");
						hField.SetTypeFromString(hVal);
						DefinitionBuilder.HistoryFields.Add(hField);
						pickDescriptiveField = null;
					}
					else
					{
						DescriptiveField descriptiveField = new DescriptiveField(xmlNode.GetAttribute("value"));
						descriptiveField.Type = FieldTypes.Picklist;
						DefinitionBuilder.DescriptiveFields.Add(descriptiveField);
						pickDescriptiveField = descriptiveField;
					}
				}

				// check if the picklist is a hint to "picklist" attribute
				// it should be earlier ONLY after the "attrField" 
				if (fieldName == "picklist" && pickDescriptiveField != null)
				{
					pickDescriptiveField.PicklistValues.Add(xmlNode.GetAttribute("value"));
				}
			}

			// Always added last; CopyMediaFiles and SetFieldValues recognise it by the label
			// "Graphic".
			DescriptiveField graphicField = new DescriptiveField("Graphic");
			graphicField.Type             = FieldTypes.MultimediaFile;
			DefinitionBuilder.DescriptiveFields.Add(graphicField);
		}

		void SetFieldValues(XmlElement xmlParent, XmlElement xmlSourceParent, DescriptiveFields fields)
		{

			// Only direct descripGrp children are read; nested groups are handled by the recursive
			// call below.
			XmlNodeList xmlDescripGrps = xmlSourceParent.SelectNodes("descripGrp");

			foreach (XmlElement xmlDescripGrp in xmlDescripGrps)
			{
				
					XmlElement xmlDescrip = (XmlElement)xmlDescripGrp.SelectSingleNode("descrip");	
					// Descrip types not present in the given collection are dropped from the
					// output.
					DescriptiveField field = fields[xmlDescrip.GetAttribute("type")];
					if (field != null)
					{

						// The value is stored on the shared field object, so each entry overwrites
						// the previous entry's value.
						field.Value = xmlDescrip.InnerXml;
						XmlElement xmlNewDescrip = CreateNewDescrip(xmlParent, field);
						// check if it is a media file
						if (field.Label == "Graphic")
							CopyMediaFiles(field.Value);
						if (definition.KeepHistory)
							SetHistory(xmlNewDescrip, (XmlElement)xmlDescrip.ParentNode);

						// Recurses into descripGrps nested inside this group, using the field's
						// child collection.
						SetFieldValues(xmlNewDescrip, (XmlElement)xmlDescrip.ParentNode, field.Fields);
					}
			}
		}


		void SetHistory(XmlElement xmlParent, XmlElement xmlSource)
		{
			// Copies each transacGrp child of the source unchanged under the new element.
			XmlNodeList xmlHistories = xmlSource.SelectNodes("transacGrp");
			foreach (XmlElement xmlHistory in xmlHistories)
				XmlUtility.CopyXmlElement(xmlParent, xmlHistory);
		}

		XmlElement CreateNewIndex(XmlElement xmlParent, Index index)
		{
			XmlElement xmlIndex = xmlParent.OwnerDocument.CreateElement("languageGrp");
			XmlElement xmlLanguage = xmlParent.OwnerDocument.CreateElement("language");
			// The output uses the renamed label as type and the locale in upper case as lang.
			xmlLanguage.SetAttribute("type", index.RenamedLabel);
			xmlLanguage.SetAttribute("lang", index.Locale.ToUpper());
			xmlIndex.AppendChild(xmlLanguage);
			return (XmlElement)xmlParent.AppendChild(xmlIndex);
		}

		XmlElement CreateNewTerm(XmlElement xmlParent, XmlElement xmlRef)
		{
			XmlElement xmlTerm  = xmlParent.OwnerDocument.CreateElement("termGrp");
			XmlElement xmlValue = xmlParent.OwnerDocument.CreateElement("term");

			// InnerText keeps only the term's text, so any markup inside the source term is
			// dropped.
			xmlValue.InnerText = xmlRef.InnerText;
			xmlTerm.AppendChild(xmlValue);
			return (XmlElement)xmlParent.AppendChild(xmlTerm);
		}

		XmlElement CreateNewDescrip(XmlElement xmlParent, DescriptiveField field)
		{
			XmlElement xmlField = xmlParent.OwnerDocument.CreateElement("descripGrp");
			XmlElement xmlValue = xmlParent.OwnerDocument.CreateElement("descrip");
			// The type name comes from the definition builder's field with the same label, so
			// renames made there apply to entry fields too. InnerXml below keeps the value's
			// markup.
			string     name     = definitionBuilder.DescriptiveFields[field.Label].RenamedLabel;
			
			
			xmlValue.SetAttribute("type", name);
			xmlValue.InnerXml = field.Value;

			xmlField.AppendChild(xmlValue);
			return (XmlElement)xmlParent.AppendChild(xmlField);
		}

		
		void CopyHeader(XmlElement xmlParent, XmlElement xmlSource)
		{
			// Copies every child element except descrips and languages, which Execute rebuilds
			// separately.
			XmlNodeList xmlNodes = xmlSource.SelectNodes("*");
			foreach (XmlElement xmlNode in xmlNodes)
				if (xmlNode.Name != "descripGrp" && xmlNode.Name != "languageGrp")
					XmlUtility.CopyXmlElement(xmlParent, xmlNode);
		}

		void CopyMediaFiles(XmlElement xmlRoot)
		{
			// In non-manual mode only the first entry-level Graphic descrip is copied.
			XmlElement xmlGraphic = (XmlElement)xmlRoot.SelectSingleNode("descripGrp/descrip[@type = 'Graphic']");
			if (xmlGraphic != null)
				CopyMediaFiles(xmlGraphic.InnerText);
		}

		void CopyMediaFiles(string fileName)
		{
			// The name is relative to the input folder; blank names are skipped.
			fileName = fileName.Trim();
			if (fileName != "")
				try
				{
					string sourcePath = Path.GetFullPath(mediaOrigin + fileName);
					string targetPath = Path.GetFullPath(mediaFolder + fileName);
					// A name such as "..\x.png" resolves outside the source folder and is skipped.
					// A missing target subfolder makes File.Copy throw, and that error is
					// swallowed.
					if (IsInFolder(mediaOrigin, sourcePath) && IsInFolder(mediaFolder, targetPath))
						File.Copy(sourcePath, targetPath, true);
				}
				catch (Exception) { }
		}

		private static bool IsInFolder(string folder, string fullPath)
		{
			string fullFolder = Path.GetFullPath(folder);
			// The trailing separator stops "C:\media" from matching "C:\media2\x.png". The
			// comparison ignores case.
			if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
				fullFolder += Path.DirectorySeparatorChar;
			return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
		}

		void ArrangeFields()
		{
			Builder b = DefinitionBuilder;
			
			// Entry and term layouts each get their own deep copy of the descriptive fields; the
			// index field list stays empty.
			b.EntryFields = new DescriptiveFields();
			b.IndexFields = new DescriptiveFields();
			b.TermFields = new DescriptiveFields();

			CopyFields(b.DescriptiveFields, b.EntryFields);
			CopyFields(b.DescriptiveFields, b.TermFields);
		}

		/// <summary>
		/// Recursive deep copy. The copy constructor must leave newField.Fields non-null for the
		/// nested copy to work.
		/// </summary>
		void CopyFields(DescriptiveFields sourceFields, DescriptiveFields targetFields)
		{
			foreach (DescriptiveField field in sourceFields)
				
			{
				DescriptiveField newField = new DescriptiveField(field);
				CopyFields(field.Fields, newField.Fields);
				targetFields.Add(newField);
			}
		}

		#endregion
	}
}
