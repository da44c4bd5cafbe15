/*
 * Holds the settings of one conversion: input, output, termbase-definition and log file names,
 * session flags, the chosen plugin and the collection of available plugins. Content is the XML
 * round trip. Reading it writes the four file names and the plugin's id into a fresh DataHelper,
 * then lets the plugin add its own settings. Assigning it reads them back, finds the plugin by id
 * in ConversionPlugins and lets that plugin load its settings. So ConversionPlugins must be set
 * before Content is assigned, and ConversionPlugin before Content is read.
 */
using System;
using System.Collections;
using System.Xml;

using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Api
{
    /// <summary>
    /// Summary description for ConversionDefinition.
    /// </summary>
    public class ConversionDefinition
    {
        /// <summary>
        /// Count of entries from the last run; Main.Process resets it to 0 and adds one for each
        /// non-empty document it writes, and Main.Analyse resets it to 0.
        /// </summary>
        public int EntryCount;
        private string inputFileName;
        private string outputFileName;
        private string definitionFileName;
        private string logFileName;
        private IConversionPlugin conversionPlugin;
        private PluginCollection conversionPlugins;
        private string sessionFileName;
        private bool loadFromSession;
        private bool saveSession;

        /// <summary>
        /// Created once and exposed without a setter, so callers such as Main.Rollback append to
        /// this same list.
        /// </summary>
        private ArrayList logMessages = new ArrayList();


        public ConversionDefinition()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The ContentData as an XML document
        /// </summary>
        public XmlDocument Content
        {
            // Each read builds a new document from the current fields; changes to the returned
            // document have no effect until it is assigned back to Content.
            get
            {
                DataHelper oDataHelper = new DataHelper();
                this.Save(oDataHelper);
                return oDataHelper.Content;
            }

            // Assigning replaces all four file names and the plugin with the values stored in the
            // document.
            set
            {
                DataHelper oDataHelper = new DataHelper();
                oDataHelper.Content = value;
                this.Load(oDataHelper);
            }
        }

        public string InputFileName
        {
            get
            {
                return inputFileName;
            }
            set
            {
                inputFileName = value;
            }
        }

        public string OutputFileName
        {
            get
            {
                return outputFileName;
            }
            set
            {
                outputFileName = value;
            }
        }

        public string DefinitionFileName
        {
            get
            {
                return definitionFileName;
            }
            set
            {
                definitionFileName = value;
            }
        }

        public string LogFileName
        {
            get
            {
                return logFileName;
            }
            set
            {
                logFileName = value;
            }
        }
        
        public IConversionPlugin ConversionPlugin
        {
            get
            {
                return conversionPlugin;
            }
            set
            {
                // Points the plugin back at this definition, so assigning null throws when it is
                // dereferenced.
                conversionPlugin = value;
                conversionPlugin.ConversionDefinition = this;
            }
        }

        public PluginCollection ConversionPlugins
        {
            get
            {
                return conversionPlugins;
            }
            set
            {
                conversionPlugins = value;
            }
        }

        public string SessionFileName
        {
            get
            {
                return sessionFileName;
            }
            set
            {
                sessionFileName = value;
            }
        }

        public bool LoadFromSession
        {
            get
            {
                return loadFromSession;
            }
            set
            {
                loadFromSession = value;
            }
        }

        public bool SaveSession
        {
            get
            {
                return saveSession;
            }
            set
            {
                saveSession = value;
            }
        }

        public ArrayList LogMessages
        {
            get
            {
                return logMessages;
            }
        }

        /// <summary>
        /// Own properties are written first, then the plugin appends its settings to the same
        /// DataHelper; a null ConversionPlugin throws here.
        /// </summary>
        private void Save(DataHelper dataHelper)
        {
            dataHelper.SetProperty("inputFileName", inputFileName);
            dataHelper.SetProperty("outputFileName", outputFileName);
            dataHelper.SetProperty("definitionFileName", definitionFileName);
            dataHelper.SetProperty("logFileName", logFileName);

            // A plugin must be set, or saving throws.
            dataHelper.SetProperty("conversionPlugin", conversionPlugin.UniqueId.ToString());
            
            conversionPlugin.Save(dataHelper);
        }

        /// <summary>
        /// Reads the properties back in the same order Save wrote them.
        /// </summary>
        private void Load(DataHelper dataHelper)
        {
            dataHelper.GetProperty("inputFileName", out inputFileName);
            dataHelper.GetProperty("outputFileName", out outputFileName);
            dataHelper.GetProperty("definitionFileName", out definitionFileName);
            dataHelper.GetProperty("logFileName", out logFileName);

            string s;
            dataHelper.GetProperty("conversionPlugin", out s);

            // The Guid constructor throws on text that is not a GUID, so a document without a
            // valid plugin id cannot be loaded.
            Guid conversionPluginId = new Guid(s);

            IPlugin oPlugin = conversionPlugins[conversionPluginId];
            // The plugin loads its settings before it is assigned through the property, which then
            // sets its back-reference; the cast throws if the plugin is not a conversion plugin.
            oPlugin.Load(dataHelper);
            ConversionPlugin = (IConversionPlugin)oPlugin;
        }
    }

}
