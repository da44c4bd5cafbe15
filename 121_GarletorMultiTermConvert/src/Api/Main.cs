/*
 * Hosts conversions: holds the installed plugins, builds definitions from XML or through the
 * conversion wizard, and runs a definition's plugin. Processing acts only on plugins that
 * implement IOtherToMtiX. It calls PreProcess until it returns false, streams every document from
 * Execute into an MtiXWriter on the output file, calls PostProcess until it returns false, then
 * writes any termbase definition to the definition file. Plugin progress is relayed through
 * Progress together with currentStage, which each phase sets before it runs. The open writers live
 * in fields so that Rollback can close them before deleting partial files.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Wizard;
using Garletor.MultiTerm.Convert.Builders.IO;

namespace Garletor.MultiTerm.Convert.Api
{
	/// <summary>
	/// The Main application object. This acts a the aggregate, hosting
	/// various collections.
	/// </summary>
	public class Main : IConversionProcessHost
	{
		private readonly PluginCollection plugins;

		public Main(PluginCollection plugins)
		{
			// Set up before the plugin check so that its error message can be localized.
			Localization.InitLocalization("Garletor.MultiTerm.Convert.Api.Resource.Strings");

			// An empty collection throws, so a constructed Main always has at least one plugin.
			if(plugins.Count == 0)
				throw new Exception(Localization.GetString("noPluginsInstalled"));

			this.plugins = plugins;
		}

		public ConversionDefinition Create(XmlDocument xmlContent)
		{
			ConversionDefinition oDefinition = new ConversionDefinition();
			// Must precede setting Content, because loading resolves the stored plugin id through
			// this collection.
			oDefinition.ConversionPlugins = plugins;
			oDefinition.Content = xmlContent;
			return oDefinition;
		}

		/// <summary>
		/// Returns the new definition when the wizard ends with OK, after saving the session; on
		/// any other result it writes the log and returns null.
		/// </summary>
		public ConversionDefinition CreateWithWizard(ProcessStyles processStyle)
		{
			// Create an in-memory definition.
			ConversionDefinition oDefinition = new ConversionDefinition();
			oDefinition.ConversionPlugins = plugins;


			// Display the wizard.
			ConversionWizard wizard = new ConversionWizard();
			wizard.Definition = oDefinition;
			wizard.ProcessHost = this;
            // Sets the style on this host, which the wizard reaches through ProcessHost.
            this.ProcessStyle = processStyle;

			wizard.Init();
			DialogResult dlr = wizard.ShowWizard();
			if (dlr == DialogResult.OK)
			{
				wizard.SaveSession();
			}
			else
			{
				// Write the session log.
				wizard.WriteLog();
			}
			wizard.Dispose();


			// Return no definition if the user cancelled the wizard.
			if (dlr!=DialogResult.OK)
				return null;

			return oDefinition;
		}



        /// <summary>
        /// Displays the conversion wizard on a pre-defined definition.
        /// </summary>
        /// <param name="definition"></param>
        public void EditWithWizard(ConversionDefinition definition, ProcessStyles processStyle)
		{
			ConversionWizard wizard = new ConversionWizard();
			wizard.Init();
			wizard.Definition = definition;
			wizard.ProcessHost = this;
            this.ProcessStyle = processStyle;

			// Snapshot of the settings taken before the wizard runs; on Cancel it is loaded back,
			// which also resolves the plugin again. Taking it requires a plugin to be set.
			XmlDocument oOldContent = definition.Content;

			if (wizard.ShowWizard()==DialogResult.Cancel)
				definition.Content = oOldContent;

			wizard.Dispose();
		}

        /// <summary>
        /// Displays the conversion wizard on a pre-defined definition.
        /// </summary>
        /// <param name="definition"></param>
        public void ProcessWithWizard(ConversionDefinition definition)
        {
            ConversionWizard wizard = new ConversionWizard();
            wizard.Init();
            wizard.Definition = definition;
            wizard.ProcessHost = this;
            // Always uses PerformProcessOnly, with no style parameter from the caller.
            this.ProcessStyle = ProcessStyles.PerformProcessOnly;

            wizard.ShowWizard();

            wizard.Dispose();
        }

        /// <summary>
        /// Process the conversion definition
        /// </summary>
        /// <param name="definition"></param>
        public void Process(ConversionDefinition definition)
		{
            Type type = definition.ConversionPlugin.GetType();
            // The interface is looked up by its full name; other plugins skip every phase and only
            // get the final 100% progress report.
            Type otherToMtiXInterface = type.GetInterface("Garletor.MultiTerm.Convert.Plugins.IOtherToMtiX");
            if (otherToMtiXInterface != null)
			{
				IOtherToMtiX oConverter = (IOtherToMtiX)definition.ConversionPlugin;
				oConverter.ActionProgress+=new ActionProgressHandler(OnActionProgress);

				if (Progress!=null)
					Progress(0, ProcessStages.PreProcess);
				this.currentStage = ProcessStages.PreProcess;
				while (oConverter.PreProcess())
					;

				definition.EntryCount = 0;
				this.currentStage = ProcessStages.Process;
                
                this._OutputWriter = new MtiXWriter(definition.OutputFileName);
				
				XmlDocument oDoc;
				try
				{
					while ((oDoc = oConverter.Execute())!=null)
					{
						// Documents without a root, or with a root that has no child, are skipped
						// and not counted.
						if (oDoc.DocumentElement!=null && oDoc.DocumentElement.FirstChild!=null)
						{
							this._OutputWriter.Write(oDoc);
							definition.EntryCount++;
						}
					}
				}
				catch(Exception e)
				{
					System.Windows.Forms.MessageBox.Show(e.Message, Localization.GetString("applicationTitle"));
				}
				this._OutputWriter.Close();
				this._OutputWriter = null;

				this.currentStage = ProcessStages.PostProcess;
				while (oConverter.PostProcess())
					;

				// A null result means no definition file is written.
				XmlDocument oTermbaseDefinition = oConverter.CreateTermbaseDefinition();
				if (oTermbaseDefinition!=null)
				{
					// CreateText overwrites an existing file; the writer is kept in a field while
					// open so Rollback can close it.
					_DefinitionWriter = File.CreateText(definition.DefinitionFileName);
					_DefinitionWriter.Write(oTermbaseDefinition.InnerXml);
					_DefinitionWriter.Close();
					_DefinitionWriter = null;
				}
			}
			if (Progress!=null)
				Progress(100, ProcessStages.PostProcess);
		}

		public void Analyse(ConversionDefinition definition)
		{
            Type type = definition.ConversionPlugin.GetType();
            Type otherToMtiXInterface = type.GetInterface("Garletor.MultiTerm.Convert.Plugins.IOtherToMtiX");
            if (otherToMtiXInterface != null)
			{
				IOtherToMtiX oConverter = (IOtherToMtiX)definition.ConversionPlugin;
				oConverter.ActionProgress+=new ActionProgressHandler(OnActionProgress);

				if (Progress!=null)
					Progress(0, ProcessStages.Analyse);
				definition.EntryCount = 0;

				this.currentStage = ProcessStages.Analyse;

				try
				{
					oConverter.Analyse();
				}
				catch (System.Threading.ThreadAbortException tae)
				{
					string msg = tae.Message;
				}
				catch(Exception e)
				{
					System.Windows.Forms.MessageBox.Show(e.Message, Localization.GetString("applicationTitle"));
				}
			}
			if (Progress!=null)
				Progress(100, ProcessStages.Analyse);
		}

		/// <summary>
		/// Lets the plugin roll back, then closes each open writer before deleting its file so the
		/// handle is released first; the abort message is logged even when no plugin is set.
		/// </summary>
		public void Rollback(ConversionDefinition definition)
		{
			if (definition.ConversionPlugin!=null)
			{
				IPlugin oConverter = definition.ConversionPlugin;
				oConverter.Rollback();

				if (_DefinitionWriter!=null)
					_DefinitionWriter.Close();

                if (File.Exists(definition.DefinitionFileName))
                    File.Delete(definition.DefinitionFileName);

				if (_OutputWriter!=null)
					_OutputWriter.Close();

                if (File.Exists(definition.OutputFileName))
                    File.Delete(definition.OutputFileName);
				
			}

			definition.LogMessages.Add(Localization.GetString("ProcessingAborted"));
		}

		public event ConversionProgressHandler Progress;

		/// <summary>
		/// Adds the stage set by the running phase, because plugins report only a percentage.
		/// </summary>
		private void OnActionProgress(int percentage)
		{
			if (Progress!=null)
				Progress(percentage, currentStage);
		}

        #region IConversionProcessHost Members


        public ProcessStyles ProcessStyle
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Set by Process and Analyse before each phase so that OnActionProgress can tag plugin
        /// progress with it.
        /// </summary>
        private ProcessStages currentStage;
		private MtiXWriter _OutputWriter;
		private StreamWriter _DefinitionWriter;
}// class
}// namespace
