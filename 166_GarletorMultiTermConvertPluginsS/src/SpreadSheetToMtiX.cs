using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Wizard;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Plugins.SpreadSheet.Gui;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	/// <summary>
	/// SpreadSheetToMtiX converts Excel spreadsheets to MultiTerm termbases.
	/// </summary>
	public abstract class SpreadSheetToMtiX: IOtherToMtiX, IPlugin, IConversionPlugin
	{
		#region Members
		/// <summary>
		/// Object containing the wizard pages that will be presented in the GUI.
		/// </summary>
		protected WizardPageCollection wizardPages;

		/// <summary>
		/// Object used to read the spreadsheet.
		/// </summary>
		protected ISpreadSheetReader reader;

		/// <summary>
		/// Object used to build the definition part of the XML that represent the new termbase.
		/// </summary>
		protected Builders.TermbaseDefinition.Builder definitionBuilder;

		/// <summary>
		/// Object used to build the data(term) part of the XML that represent the new termbase.
		/// </summary>
		protected Garletor.MultiTerm.Convert.Builders.Entry.Builder entryBuilder;
		
		/// <summary>
		/// All the header fields from the spreadsheet.
		/// </summary>
		protected ArrayList headerFields;

		/// <summary>
		/// An object holding all the settings needed for conversion
		/// </summary>
		protected SpreadSheetDefinition spreadSheetDefinition;

		/// <summary>
		/// An object holding all the configured convversion settings
		/// </summary>
		protected ConversionDefinition conversionDefinition;
		
		/// <summary>
		/// Indicate that the next time the header page is displayed we must re-initialize it.
		/// </summary>
		protected bool isDirtyHeader;

		/// <summary>
		/// Indicates if the header page have been initilized in .Net format
		/// </summary>
		protected bool initializedHeader;

		/// <summary>
		/// Index of field that should be treated as conceptID
		/// </summary>
		public int ConceptIdIndex { get; set; }

		#endregion
		
	    #region Constructors
        /// <summary>
		/// Constructor.
		/// </summary>
		public SpreadSheetToMtiX()
		{
			// The header page reads its list on first display and rereads from file only when
			// marked dirty.
			initializedHeader = false;
		}
	    #endregion

		#region Init-methods
		#region IPlugin Members
		/// <summary>
		/// Initialize the plugin.		
		/// </summary>
		public void Init() 
		{
			InitReader();
			//Init our conceptID
			this.ConceptIdIndex = -1;
		}
		public virtual void InitReader()
		{
		}

		#endregion

		#region IPageAndPanePlugin Members
		/// <summary>
		/// Event raised when the wizard displays the HeaderWizardPage.
		/// </summary>
		public void OnHeaderPageShow()
		{
			if(!initializedHeader)
			{
				// On first display, a loaded session supplies the header list instead of the
				// spreadsheet.
				if(!ConversionDefinition.LoadFromSession)
				{
                    HeaderListReadFromFile();
				}
				else
				{
					HeaderListReadFromSession();
				}
			}
			else
				if(isDirtyHeader)
					HeaderListReadFromFile();
			isDirtyHeader = false;
			initializedHeader = true;
		}

		/// <summary>
		/// Event raised when the wizard displays the DefinitionWizardPage.
		/// </summary>
		public void OnDefinitionPageShow()
		{
			if(ConversionDefinition.LoadFromSession)
			{
				DefinitionTreeFromSession();
			}
			else
			{
				DefinitionTreeFromFile();
			}
		}


		/// <summary>
		/// Event raised just before the wizard is displayed.
		/// </summary>
		public void OnBeforeShow()
		{
			// not used
		}

		/// <summary>
		/// Event raised just after the wizard is displayed.
		/// </summary>
		public void OnAfterShow()
		{
			// not used
		}

		/// <summary>
		/// Event raised just before the wizard is canceled
		/// </summary>
		void IPlugin.Cancel(bool performCancel)
		{
		}

		/// <summary>
		/// Event raised when the conversion is rolled back.
		/// </summary>
		void IPlugin.Rollback()
		{
			// not applicable.
		}

		#endregion

		#region IPreProcessorPostProcessorPlugin Members

		/// <summary>
		/// Event raised just before conversion process (Execute) is started.
		/// </summary>
		public void Analyse(){}

		/// <summary>
		/// PreProcessor interface
		/// </summary>
		public bool PreProcess()
		{
			// return "false" to inform the wizard that it's true we 
			// actually preprocessed , but didn't write to a file
			return false;
		}

		/// <summary>
		/// PostProcessor interface
		/// </summary>
		public bool PostProcess()
		{
			// return "false" to inform the wizard that it's true we 
			// actually postprocessed , but didn't write to a file
			return false;
		}


		#endregion

		#region ITermbaseToOtherPlugin Members

		public XmlDocument CreateTermbaseDefinition()
		{
			return this.definitionBuilder.Content;
		}

		/// <summary>
		/// Converts one spreadsheet row per call; null means no rows remain, and an empty document
		/// means this row failed and was logged.
		/// </summary>
		public XmlDocument Execute()
		{
			string temp = "[none]";
			try
			{
				// The header is read lazily on the first row, which also rewinds the reader and
				// fixes the column width.
				if (this.headerFields == null)
				{
					this.headerFields = new ArrayList(this.Reader.GetHeaderFields());
				}
				string[] unimplodedFields;
				string[] fields = this.Reader.GetNextLine(out unimplodedFields);
			
				if (fields != null)
				{
					//Set tig fields first so we don't override the ID of the term with the concept-id.
					setFieldValues(this.entryBuilder.Fields, unimplodedFields);
					addConceptID(fields);
					foreach(Index index in this.entryBuilder.Indexes)
					{
						// Only the first term of each index is filled, from the column whose
						// header matches the index label.
						Term term = index.Terms[0];
						int headerIndex = this.headerFields.IndexOf(index.Label);
						// A shorter row or a label missing from the header leaves the term
						// empty.
						term.Value = ((headerIndex < 0 || headerIndex >= fields.Length) ? "" : fields[headerIndex]);
						temp = term.Value;

						this.setFieldValues(index.Fields, unimplodedFields);
						this.setFieldValues(term.Fields, unimplodedFields);
					}
				}
				else
				{
					// Clearing the header makes a later run read it again from the start.
					this.headerFields = null;
					return null;
				}

				if(this.ActionProgress != null)
					this.ActionProgress(this.reader.CurrentPosition);
			}
			catch(Exception e)
			{
				this.ConversionDefinition.LogMessages.Add(Localization.GetString("ErrorConvertingEntry") + ", " + temp + "\r\n" +
					e.Message);

				if(this.ActionProgress != null)
					this.ActionProgress(this.reader.CurrentPosition);
				// Returning an empty document rather than null keeps the wizard going after one
				// bad row.
				return new XmlDocument();
			}

			return this.entryBuilder.Content;
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// iterate through the wizardpage collection, and dispose all the wizard pages...
			if (wizardPages != null)
			{
				foreach (WizardPage wp in wizardPages)
				{
					wp.Dispose();
				}
			}
			
			// dispose the OLE Automation object...
			if (reader != null)
			{
				reader.Close();
			}
		}
		#endregion

		#region ISessionTransfer Members

		public void Save(DataHelper dataHelper)
		{
			DataHelper helper = new DataHelper();
			this.Definition.Save(helper);
			dataHelper.SetProperty("SpreadSheetToMtixPluginData", helper);
		}

		public void Load(DataHelper dataHelper)
		{
			//get the data from our session, and "hydrate" our object.
			DataHelper helper;
			dataHelper.GetProperty("SpreadSheetToMtixPluginData", out helper);
			this.Definition.Load(helper);
		}

		#endregion

		#endregion

		#region IConversionPlugin Members

		public virtual ISpreadSheetReader Reader
		{
			get { return null; }
		}

		public virtual string Name
		{
			get { return null; }
		}

		public virtual string Description
		{
			get { return null; }
		}


		public virtual ConversionDefinition ConversionDefinition
		{
			get { return this.conversionDefinition;}
			set
			{
				this.conversionDefinition = value;
			}
		}

		public virtual string InputFileFilter
		{
			get { return null; }
		}

		public virtual string OutputFileFilter
		{
			get { return null; }
		}

		public Guid UniqueId
		{
			get
			{
                // The concrete subclass must carry a GuidAttribute; without one att[0] throws.
                object[] att = this.GetType().GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), true);
                return new Guid(((System.Runtime.InteropServices.GuidAttribute)att[0]).Value);
			}
		}
		#endregion
		#region Properties

		public Builders.TermbaseDefinition.Builder DefinitionBuilder
		{
			get
			{
				if (this.definitionBuilder == null)
				{
					this.definitionBuilder = new Builders.TermbaseDefinition.Builder();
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
					this.entryBuilder = new Builders.Entry.Builder();
				} 
				
				return this.entryBuilder;
			}
		}
		public virtual SpreadSheetDefinition Definition
		{
			get { return null; }
		}
		#endregion
		#region Events
		public event ActionProgressHandler ActionProgress;
		#endregion
		#region Private methods

		/// <summary>
		/// Recursive: nested fields are filled from the same row by header label.
		/// </summary>
		private void setFieldValues(DescriptiveFields entryFields, string[] fields)
		{
			if (entryFields == null)
			{
				return;
			}

			foreach(DescriptiveField fld in entryFields)
			{
				int headerIndex = this.headerFields.IndexOf(fld.Label);
				fld.Value = (headerIndex < 0 || headerIndex >= fields.Length)? "" : fields[headerIndex];
				// if the field type is Picklist, add the new value to the Picklist, otherwise .mpr will get invalid
				if (fld.Type == FieldTypes.Picklist)
				{
					// Values read from the row are added to both the field's picklist and the
					// shared definition, so the output never holds a value its picklist lacks.
					if (!fld.PicklistValues.Contains(fld.Value))
					{
						fld.PicklistValues.Add(fld.Value);
					}
					// If the definition for fields with that Label and that type (FieldLevel.Definition)
					// isn't updated, the MTPlugin will create an invalid .mpr
					DescriptiveField sharedField = definitionBuilder.DescriptiveFields[fld.Label];
					if (!sharedField.PicklistValues.Contains(fld.Value))
					{
						sharedField.PicklistValues.Add(fld.Value);
					}
				} 

				this.setFieldValues(fld.Fields, fields);
			}

		}

		private void addConceptID(string[] fields)
		{
			// Reset on every row so an ID from the previous row never carries over; -1 means no
			// concept ID.
			this.entryBuilder.ConceptId = -1;
			if ((this.ConceptIdIndex == -1)
				|| (fields.Length <= this.ConceptIdIndex)
				|| (fields[this.ConceptIdIndex].Trim() == ""))
			{
				return;
			}
			try
			{
				// A non-integer value is logged and the entry stays without a concept ID instead
				// of failing the row.
				int conceptIdValue = System.Convert.ToInt32(fields[this.ConceptIdIndex]);
				this.entryBuilder.ConceptId = conceptIdValue;
			}
			catch (Exception e)
			{
				this.ConversionDefinition.LogMessages.Add(Localization.GetString("ErrorConvertingEntry") + ",Concept ID = " + fields[this.ConceptIdIndex] + "\r\n" +
					e.Message);

			}
					
		}

		private void HeaderListReadFromSession()
		{
			// The list box order follows the order of the saved field values.
			ListBox headerList = ((HeaderPluginPage)wizardPages["HeaderPluginPage"]).HeaderList;
			headerList.Items.Clear();

			foreach (object o in this.Definition.Fields.Values)
			{
				if (o is DescriptiveField)
				{
					headerList.Items.Add(((DescriptiveField)o).Label);
				}
				else
				{
					headerList.Items.Add(((Index)o).Label);
				}
			}
		}

		private void HeaderListReadFromFile()
		{
			ListBox headerList = ((HeaderPluginPage)wizardPages["HeaderPluginPage"]).HeaderList;
			// Duplicates are not marked here, so identical names fold together below.
			string[] headerRow = this.Reader.GetHeaderFields(false);
			headerList.Items.Clear();
			this.Definition.Fields.Clear();

			
			for (int i=0; i<headerRow.Length; i++)
			{
				// Duplicate header names are listed and stored once; the list index becomes the
				// field's key.
				int index = headerList.FindStringExact(headerRow[i]);
				if (index == -1)
				{
					int newIndex = headerList.Items.Add(headerRow[i]);
					DescriptiveField field = new DescriptiveField(headerRow[i]);
					this.Definition.Fields.Add(newIndex, field);
				}
			}
		}

		private void DefinitionTreeFromSession()
		{
            DefinitionPluginPage definitionPage = wizardPages["DefinitionPluginPage"] as DefinitionPluginPage;
            definitionPage.LoadFromSession();
        }

		private void DefinitionTreeFromFile()
		{
            DefinitionPluginPage definitionPage = wizardPages["DefinitionPluginPage"] as DefinitionPluginPage;
			definitionPage.DefinitionTree.Nodes.Clear();
			// The tree is rebuilt from scratch, one node per index, each with a single Term child.
			definitionPage.EntryNode = definitionPage.DefinitionTree.Nodes.Add("Entry level");
			Builders.TermbaseDefinition.Builder definitionBuilder = this.DefinitionBuilder;
			definitionPage.IndexNodes = new TreeNode[definitionBuilder.Indexes.Count];
			for (int i=0; i<definitionBuilder.Indexes.Count; i++)
			{
                definitionPage.IndexNodes[i] = definitionPage.EntryNode.Nodes.Add(definitionBuilder.Indexes[i].Label);
                definitionPage.IndexNodes[i].Nodes.Add("Term");
			}
		}
		#endregion
	}
}
