/*
 * Converts a TBX input file into XML entries one concept at a time, as a conversion plugin hosted
 * in a wizard. InitReader must run first: it opens a TbxReader on the input file and scans that
 * file to fill the definition builder with indexes, descriptive fields, history fields and term
 * fields. PreProcess then gathers the fields the entry builder met into entry, index and term
 * lists, and rewinds the reader. Each Execute call reads the next entry. With manual mapping off,
 * that entry is returned as read; otherwise it is rebuilt as a conceptGrp that uses the renamed
 * labels. The options, fields and definition wizard pages share this instance and its builders.
 */
using System;
using System.Xml;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Wizard;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Garletor.MultiTerm.Convert.Plugins.Tbx.Gui;
using System.IO;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Convert.Plugins.Tbx
{
    /// <summary>
    /// UniqueId reads this attribute back, so it must stay on the class.
    /// </summary>
    [Guid("9E256909-FA9C-44d3-AA3C-73EFD8274F93")]
    public class TbxToMtiX : IOtherToMtiX, IPlugin, IConversionPlugin, IWizardPagesHost
    {
        private ConversionDefinition conversionDefinition;
        private WizardPageCollection wizardPages;
        private Builder definitionBuilder;
        private Garletor.MultiTerm.Convert.Builders.Entry.Builder entryBuilder;
        /// <summary>
        /// Holds the mapping settings, such as manual mapping and history keeping. Execute and
        /// SetFieldValues read this field directly, so the Definition property or Load must have
        /// created it first.
        /// </summary>
        private TbxDefinition definition;
        /// <summary>
        /// Opened by InitReader for one input file, reused while the file name stays the same, and
        /// closed by Dispose.
        /// </summary>
        private TbxReader reader;
        /// <summary>
        /// False until the first InitReader completes. After that, every new reader rebuilds the
        /// indexes and all field lists, not only the missing ones.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Each new TbxReader is given this same instance, so option changes made before InitReader
        /// are seen by the reader.
        /// </summary>
        public TbxOptions Options
        {
            get
            {
                return this._TbxOptions;

            }
        }

        TbxOptions _TbxOptions = new TbxOptions();


        public TbxToMtiX()
        {

            // Registers the plugin's string resources before any Name, Description or log message
            // looks them up.
            Localization.InitLocalization("Garletor.MultiTerm.Convert.Plugins.Tbx.Resource.Strings");
            this.initialized = false;
        }

        /// <summary>
        /// ConversionDefinition, with its input file name, must be set before this is called.
        /// </summary>
        public void Init()
        {
            InitReader();
        }


        void IPlugin.Cancel(bool performCancel)
        {
        }


        /// <summary>
        /// Closes the reader if one was opened; the reader field itself keeps its reference.
        /// </summary>
        public void Dispose()
        {
            if (this.reader != null)
            {
                this.reader.Close();
            }
            this.conversionDefinition = null;
        }



        /// <summary>
        /// Deletes the lock file that sits beside the input and is named after it with a .lok
        /// extension; for example, C:\Data\Terms.TBX maps to c:\data\terms.lok. Nothing happens
        /// when there is no definition, no input name or no such file.
        /// </summary>
        void IPlugin.Rollback()
        {

            if (this.ConversionDefinition != null && (this.ConversionDefinition.InputFileName != null))
            {

                string locFile = this.ConversionDefinition.InputFileName.ToLower();
                locFile = System.IO.Path.ChangeExtension(locFile, ".lok");
                if (System.IO.File.Exists(locFile))
                    System.IO.File.Delete(locFile);
            }

        }

        public void Analyse()
        {

        }


        public void ValidateInputFile()
        {
            this.reader.ValidateInputFile();
        }


        /// <summary>
        /// Logs unknown elements, then rewinds the reader so that Execute starts at the first
        /// entry. It then builds the field lists from what the entry builder collected.
        /// </summary>
        public bool PreProcess()
        {
            this.reader.LogUnknownElements();
            this.Reader.Reset();
            ArrangeFields();
            return false;
        }

        public bool PostProcess()
        {
            return false;
        }


        /// <summary>
        /// Converts the next entry on each call. A null result means the input is exhausted, and an
        /// empty document marks an entry that failed and was logged.
        /// </summary>
        public XmlDocument Execute()
        {
            // Holds the text of the last converted term so an error message can show which entry
            // failed. It stays [none] if the failure comes before any term.
            string logText = "[none]";
            XmlDocument entryDoc = null;
            XmlDocument targetDoc = null;

            try
            {
                entryDoc = this.reader.ReadEntry(this.definition.Manual, this.EntryBuilder);
                if (entryDoc == null)
                {
                    return null;
                }
                // Progress reports the reader position after every entry, both on success and on
                // error.
                if (this.ActionProgress != null)
                {
                    this.ActionProgress(this.reader.CurrentPosition);
                }
                // Without manual mapping, the reader's entry is returned unchanged.
                if (!this.definition.Manual)
                {
                    return entryDoc;
                }
                XmlElement entryRoot = entryDoc.DocumentElement;
                targetDoc = new XmlDocument();
                targetDoc.LoadXml("<conceptGrp/>");
                XmlElement convertEntryRoot = targetDoc.DocumentElement;
                // Header elements before the first descripGrp are copied as they are; the
                // entry-level descriptive fields then follow with their renamed labels.
                this.CopyHeader(convertEntryRoot, entryRoot);
                this.SetFieldValues(convertEntryRoot, entryDoc.DocumentElement, this.entryBuilder.Fields);
                XmlNodeList languageElements = entryRoot.SelectNodes("languageGrp");
                foreach (XmlElement languageGrp in languageElements)
                {
                    XmlElement language = (XmlElement)languageGrp.SelectSingleNode("language");
                    // The language type attribute picks the index from the entry builder, and that
                    // index's renamed label and locale go into the new languageGrp.
                    Index index = this.EntryBuilder.Indexes[language.GetAttribute("type")];
                    XmlElement convertIndexElement = this.CreateNewIndex(convertEntryRoot, index);
                    XmlNodeList termGrps = languageGrp.SelectNodes("termGrp/term");
                    // Every term of this language is matched against the field set of the index's
                    // first term.
                    DescriptiveFields trmFields = index.Terms[0].Fields;
                    foreach (XmlElement termElement in termGrps)
                    {
                        XmlElement termGrp = this.CreateNewTerm(convertIndexElement, termElement);
                        if (termGrp != null)
                        {
                            logText = termGrp.InnerText;
                        }
                        // History groups are copied from the termGrp that holds the source term,
                        // ahead of that term's descriptive fields.
                        if (this.definition.KeepHistory)
                        {
                            this.SetHistory(termGrp, (XmlElement)termElement.ParentNode);
                        }
                        this.SetFieldValues(termGrp, (XmlElement)termElement.ParentNode, trmFields);
                    }
                }
            }
            catch (Exception exception)
            {
                this.ConversionDefinition.LogMessages.Add(Localization.GetString("ErrorConvertingEntry") + ", " + logText + "\r\n" + exception.Message);
                if (this.ActionProgress != null)
                {
                    this.ActionProgress(this.reader.CurrentPosition);
                }
                return new XmlDocument();
            }
            return targetDoc;
        }

        /// <summary>
        /// Returns the definition builder content as filled by InitReader and PreProcess.
        /// </summary>
        public XmlDocument CreateTermbaseDefinition()
        {
            return this.definitionBuilder.Content;
        }

        /// <summary>
        /// Stores the definition settings in a nested DataHelper under the TbxToMtiXPluginData key,
        /// which Load reads back.
        /// </summary>
        public void Save(DataHelper dataHelper)
        {
            DataHelper data = new DataHelper();
            this.Definition.Save(data);
            dataHelper.SetProperty("TbxToMtiXPluginData", data);
        }

        public void Load(DataHelper dataHelper)
        {
            DataHelper data;
            dataHelper.GetProperty("TbxToMtiXPluginData", out data);
            this.Definition.Load(data);
        }

        public void OnBeforeShow()
        {
        }

        public void OnAfterShow()
        {
        }

        public event ActionProgressHandler ActionProgress;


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

        /// <summary>
        /// Reads the class's Guid attribute, so the id always matches the attribute on the class.
        /// </summary>
        public Guid UniqueId
        {
            get
            {
                object[] attributes = GetType().GetCustomAttributes(typeof(GuidAttribute), true);
                return new Guid(((GuidAttribute)attributes[0]).Value);
            }
        }

        public ConversionDefinition ConversionDefinition
        {
            get
            {
                return conversionDefinition;
            }
            set
            {
                conversionDefinition = value;
            }
        }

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

        public TbxReader Reader
        {
            get
            {
                return reader;
            }
        }

        


        /// <summary>
        /// Built once on first access. The three pages come in the order options, fields,
        /// definition, and all of them share this plugin.
        /// </summary>
        public WizardPageCollection Pages
        {
            get
            {
                if (this.wizardPages == null)
                {
                    WizardPage[] pluginPages = new WizardPage[] 
					{ 
					new OptionsPluginPage(this),
					new FieldsPluginPage(this), 
					new DefinitionPluginPage(this) 
					};
                    this.wizardPages = new WizardPageCollection();
                    this.wizardPages.AddRange(pluginPages);
                }
                return this.wizardPages;
            }
        }

        /// <summary>
        /// Created on first access and kept, so the wizard pages and the conversion work with one
        /// builder.
        /// </summary>
        public Builder DefinitionBuilder
        {
            get
            {
                if (this.definitionBuilder == null)
                {
                    this.definitionBuilder = new Builder();
                }
                return this.definitionBuilder;
            }
        }

        public Garletor.MultiTerm.Convert.Builders.Entry.Builder EntryBuilder
        {
            get
            {
                if (this.entryBuilder == null)
                {
                    this.entryBuilder = new Garletor.MultiTerm.Convert.Builders.Entry.Builder();
                }
                return this.entryBuilder;
            }
        }

        public TbxDefinition Definition
        {
            get
            {
                if (this.definition == null)
                {
                    this.definition = new TbxDefinition(this);
                }
                return this.definition;
            }
        }


        public void InitReader()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(conversionDefinition.InputFileName);
            // If the open reader is already on this input file, it is kept along with everything
            // built from it.
            if ((this.reader != null) && (this.reader.FileName == conversionDefinition.InputFileName))
            {
                return;
            }

            // Relative paths opened later resolve against the input file's folder.
            System.Environment.CurrentDirectory = Path.GetDirectoryName(conversionDefinition.InputFileName);
            this.reader = new TbxReader(conversionDefinition.InputFileName, _TbxOptions, this);

            // On the first run, only sections that are still missing are read, so a definition
            // restored beforehand keeps its indexes and fields. On later runs, which means a new
            // input file, every section is read again.
            if ((this.DefinitionBuilder.Indexes == null)||(initialized))
            {
                // Read languages from XML File ...
                this.IndexReadFromFile();
            }
            if ((this.DefinitionBuilder.DescriptiveFields == null)||(initialized))
            {
                // read descriptive fields from file ...
                this.FieldsReadFromFile();
            }
            if ((this.DefinitionBuilder.TermFields == null)||(initialized))
            {
                // read term fields from file ...
                this.TermsReadFromFile();
            }
            // Rewinds after the scans above, then has the reader generate concept ids before
            // conversion starts.
            this.reader.Reset();
            this.reader.GenerateConceptID();
            initialized = true;


        }



        /// <summary>
        /// Index names of the form locale+label are split at the first plus, so en+English gives
        /// locale en and label English. A name without a plus is used as the label, and the reader
        /// supplies its locale.
        /// </summary>
        private void IndexReadFromFile()
        {
            string[] indexes = this.reader.GetIndexes();
            this.DefinitionBuilder.Indexes = new Indexes();

            foreach (string lang in indexes)
            {
                if (lang.IndexOf("+") != -1)
                {
                    string locale = lang.Substring(0, lang.IndexOf("+"));
                    string label = lang.Substring(lang.IndexOf("+") + 1);
                    definitionBuilder.Indexes.Add(new Index(label, locale));
                }
                else
                {
                    string label = lang;
                    string locale = this.reader.getLanguageCode(label);
                    definitionBuilder.Indexes.Add(new Index(label, locale));
                }
            }
        }



        /// <summary>
        /// Turns each item in the reader's field list into a definition entry. Items named transac
        /// become history fields only for the values origination (creation user) and modification
        /// (modification user), and any other value is dropped. Every other name becomes a
        /// descriptive field; when the name is a known picklist, the item's value is added as a
        /// picklist entry.
        /// </summary>
        private void FieldsReadFromFile()
        {
            this.Reader.Reset();

            XmlDocument xmlDoc = this.reader.GetFields();
            XmlNodeList xmlFields = xmlDoc.DocumentElement.SelectNodes("item");

            // Both lists are replaced rather than merged, so reading again drops earlier fields.
            this.DefinitionBuilder.DescriptiveFields = new DescriptiveFields();
            this.DefinitionBuilder.HistoryFields = new HistoryFields();
            for (int i = 0; i < xmlFields.Count; i++)
            {
                XmlElement xmlField = (XmlElement)xmlFields[i];
                string name = xmlField.GetAttribute("name");
                if (name != "transac")
                {
                    DescriptiveField field = new DescriptiveField(name);
                    field.Type = this.getFieldType(name);
                    if (field.Type == FieldTypes.Picklist)
                    {
                        field.PicklistValues.Add(xmlField.GetAttribute("value"));
                    }
                    DefinitionBuilder.DescriptiveFields.Add(field);
                }
                else
                {
                    string value = xmlField.GetAttribute("value");
                    if (value == "modification" || value == "origination")
                    {
                        HistoryField field = new HistoryField();
                        field.Label = value;
                        field.Type = (value == "origination") ? HistoryFieldTypes.CreationUser : HistoryFieldTypes.ModificationUser;
                        DefinitionBuilder.HistoryFields.Add(field);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the term field list with one field for each name the reader reports.
        /// </summary>
        private void TermsReadFromFile()
        {
            this.Reader.Reset();
            string[] termFields = this.reader.GetTerms();
            this.DefinitionBuilder.TermFields = new DescriptiveFields();
            foreach (string name in termFields)
            {
                DefinitionBuilder.TermFields.Add(new DescriptiveField(name));
            }
        }


        /// <summary>
        /// Matches the name exactly and case-sensitively: Subject gives Picklist, while subject or
        /// any unlisted name gives Text.
        /// </summary>
        private FieldTypes getFieldType(string field)
        {
            FieldTypes fieldType = FieldTypes.Text;
            string[] pickLists = new string[] {
				"Term Type", 
				"Grammatical Gender", 
				"Grammatical Number", 
				"Animacy", 
				"Register", 
				"Frequency", 
				"Temporal Qualifier", 
				"Proprietary Restriction", 
				"Term Provenance", 
				"Normative Authorization", 
				"Language Planning Qualifier", 
				"Administrative Status", 
				"Process Status", 
				"Reliability Code", 
				"Subject",
				"Context Type", 
				"Element Working Status", 
				"Security Subset", 
				"Source Type",
				"Target Language", 
				"Description Type", 
				"Definition Type" 
			};

            foreach (string picklist in pickLists)
            {
                if (picklist.Equals(field))
                {
                    fieldType = FieldTypes.Picklist;
                    break;
                }
            }
            return fieldType;
        }




        /// <summary>
        /// Copies every descripGrp under the source whose descrip type names a field in the given
        /// set, and skips types that are not in the set. It then recurses into each copied group
        /// with that field's subfields, so nested descripGrp elements are matched one level deeper
        /// each time.
        /// </summary>
        private void SetFieldValues(XmlElement xmlParent, XmlElement xmlSourceParent, DescriptiveFields fields)
        {
            XmlNodeList descrip = xmlSourceParent.SelectNodes("descripGrp");
            foreach (XmlElement descripElement in descrip)
            {
                XmlElement descript = (XmlElement)descripElement.SelectSingleNode("descrip");
                DescriptiveField field = fields[descript.GetAttribute("type")];
                if (field != null)
                {
                    // The value is written into the shared field object and read back at once by
                    // CreateNewDescrip, so the object only keeps the last copied value.
                    field.Value = descript.InnerXml;
                    XmlElement descriptiveField = this.CreateNewDescrip(xmlParent, field);
                    if (this.definition.KeepHistory)
                    {
                        this.SetHistory(descriptiveField, (XmlElement)descript.ParentNode);
                    }
                    this.SetFieldValues(descriptiveField, (XmlElement)descript.ParentNode, field.Fields);
                }

                
            }

        }

        /// <summary>
        /// Copies each transacGrp child of the source under the new element, in document order.
        /// </summary>
        private void SetHistory(XmlElement xmlParent, XmlElement xmlSource)
        {
            XmlNodeList hs = xmlSource.SelectNodes("transacGrp");
            foreach (XmlElement hsElement in hs)
            {
                XmlUtility.CopyXmlElement(xmlParent, hsElement);
            }
        }


        /// <summary>
        /// The locale is upper-cased, so en-us becomes EN-US.
        /// </summary>
        private XmlElement CreateNewIndex(XmlElement xmlParent, Index index)
        {
            XmlElement xmlIndex = xmlParent.OwnerDocument.CreateElement("languageGrp");
            XmlElement language = xmlParent.OwnerDocument.CreateElement("language");
            language.SetAttribute("type", index.RenamedLabel);
            language.SetAttribute("lang", index.Locale.ToUpper());
            xmlIndex.AppendChild(language);
            return (XmlElement)xmlParent.AppendChild(xmlIndex);
        }

        /// <summary>
        /// Only the inner text is kept, so any markup inside the source term is dropped.
        /// </summary>
        private XmlElement CreateNewTerm(XmlElement xmlParent, XmlElement xmlRef)
        {
            XmlElement xmlTerm = xmlParent.OwnerDocument.CreateElement("termGrp");
            XmlElement term = xmlParent.OwnerDocument.CreateElement("term");
            term.InnerText = xmlRef.InnerText;
            xmlTerm.AppendChild(term);
            return (XmlElement)xmlParent.AppendChild(xmlTerm);
        }

        private XmlElement CreateNewDescrip(XmlElement xmlParent, DescriptiveField field)
        {
            XmlElement xmlDescrip = xmlParent.OwnerDocument.CreateElement("descripGrp");
            XmlElement descrip = xmlParent.OwnerDocument.CreateElement("descrip");
            // The output type is the renamed label from the definition builder's descriptive field
            // list, looked up by the field's original label.
            string label = this.definitionBuilder.DescriptiveFields[field.Label].RenamedLabel;
            descrip.SetAttribute("type", label);
            descrip.InnerXml = field.Value;
            xmlDescrip.AppendChild(descrip);
            return (XmlElement)xmlParent.AppendChild(xmlDescrip);
        }

        /// <summary>
        /// Copies child elements in order and stops at the first descripGrp. For children concept,
        /// transacGrp, descripGrp and note, only concept and transacGrp are copied.
        /// </summary>
        private void CopyHeader(XmlElement xmlParent, XmlElement xmlSource)
        {
            XmlNodeList descrip = xmlSource.SelectNodes("*");
            foreach (XmlElement attElement in descrip)
            {
                if (attElement.Name == "descripGrp")
                {
                    break;
                }
                XmlUtility.CopyXmlElement(xmlParent, attElement);
            }
        }


        /// <summary>
        /// Rebuilds the entry, index and term field lists from the fields the entry builder met
        /// while reading. For each label only the first field is kept, so a field that appears
        /// under several indexes or terms is listed once, and the term fields from
        /// TermsReadFromFile are replaced.
        /// </summary>
        private void ArrangeFields()
        {
            Builder builder = this.DefinitionBuilder;
            builder.EntryFields = new DescriptiveFields();
            builder.IndexFields = new DescriptiveFields();
            builder.TermFields = new DescriptiveFields();
            foreach (DescriptiveField field in this.entryBuilder.Fields)
            {
                if (builder.EntryFields[field.Label] == null)
                {
                    builder.EntryFields.Add(field);
                }
            }
            foreach (Index index in this.entryBuilder.Indexes)
            {
                foreach (DescriptiveField field in index.Fields)
                {
                    if (builder.IndexFields[field.Label] == null)
                    {
                        builder.IndexFields.Add(field);
                    }
                }
                foreach (Term term in index.Terms)
                {
                    foreach (DescriptiveField field in term.Fields)
                    {
                        if (builder.TermFields[field.Label] == null)
                        {
                            builder.TermFields.Add(field);
                        }
                    }
                }
            }
        }

        private void CopyFields(DescriptiveFields sourceFields, DescriptiveFields targetFields)
        {
            foreach (DescriptiveField sourceField in sourceFields)
            {
                DescriptiveField targetField = new DescriptiveField(sourceField);
                this.CopyFields(sourceField.Fields, targetField.Fields);
                targetFields.Add(targetField);
            }
        }
    }
}
