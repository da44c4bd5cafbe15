/*
 * Runs a native file parse in stages: settings come in through InitializeSettings, file properties
 * through SetFileProperties, then StartOfInput records the input file as a dependency and wraps
 * the base output in an OutputWrapper, and the base class's BeforeParsing and DuringParsing hooks
 * store two settings as metadata and hand the original file to a StoryParser. The manager objects
 * built in the constructor are exposed as properties, and StoryManager gets a reference back to
 * this parser. Progress reporting flows from StoryManager's Progress event into OnProgress, which
 * turns the object counters into a percentage on ProgressSingleObject.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Resources;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
    public partial class Parser : AbstractNativeFileParser, INativeContentCycleAware, ISettingsAware, IInxParser
    {
        private IPersistentFileConversionProperties _fileConversionProperties;
        
        /// <summary>
        /// Raised only from OnProgress, with a percentage from 0 to 100.
        /// </summary>
        public event EventHandler<ProgressEventArgs> ProgressSingleObject;
                                                
        public IOutputWrapper Output { get; set; }

        public StyleManager StyleManager { get; private set; }

        public StoryManager StoryMananger { get; private set; }

        public BookmarkManager BookmarkManager { get; private set; }

        public SpecialTagManager SpecialTagManager { get; private set; }

        public HyperlinkManager HyperlinkManager { get; private set; }

        public XRManager XRManager { get; private set; }

        public IndexEntryManager IndexEntryManager { get; private set; }

        public HiddenTextManager HiddenTextManager { get; private set; }

        public ConditionsManager ConditionsManager { get; private set; }

        /// <summary>
        /// Set from outside; while it is zero or negative, OnProgress raises no event.
        /// </summary>
        public int TotalObjectCount { get; set; }

        public int ProcessedObjectCount { get; set; }

        public long CurrentStorySize { get; set; }

        public UserSettings Settings { get; private set; }

        public Parser()
            : base()
        {
            // Each parser instance builds its own managers once, so their state lasts across the
            // whole parse of one file.
            Settings = new UserSettings();
            StyleManager = new StyleManager();
            StoryMananger = new StoryManager(this);
            BookmarkManager = new BookmarkManager();
            SpecialTagManager = new SpecialTagManager();
            HyperlinkManager = new HyperlinkManager();
            XRManager = new XRManager();
            IndexEntryManager = new IndexEntryManager();
            ConditionsManager = new ConditionsManager();
            HiddenTextManager = new HiddenTextManager();
        }

        #region ISettingsAware Members

        /// <summary>
        /// initialises the plugin settings from a settings bundle.
        /// </summary>
        /// <param name="settingsBundle"></param>
        /// <param name="configurationId">The configuration the plugin is initialised in. Is null if there is no configuration.</param>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        #endregion

        /// <summary>
        /// Initialises the parser.
        /// </summary>
        public void StartOfInput()
        {
            this.AddDependencyFile();
            // Must run after SetFileProperties, because AddDependencyFile reads the conversion
            // properties that call stores and would fail on a null field otherwise.
            Output = new OutputWrapper(base.Output);
        }

        /// <summary>
        /// Shut down the parser.
        /// Only executed once.
        /// </summary>
        public void EndOfInput()
        {
        }

        #region INativeContentCycleAware

        /// <summary>
        /// This method sets the template file store and it's associated properties, using the information in the file properties.
        /// </summary>
        /// <param name="fileProperties"></param>
        public void SetFileProperties(IFileProperties properties)
        {
            _fileConversionProperties = properties.FileConversionProperties;
            // The style manager needs the source language as a CultureInfo, taken from the same
            // conversion properties kept for later stages.
            StyleManager.SourceLanguage = properties.FileConversionProperties.SourceLanguage.CultureInfo;
        }
       
        #endregion

        #region Reading Methods

        /// <summary>
        /// Checks the sniffer information and stores the extraction settings as file metadata.
        /// </summary>
        protected override void BeforeParsing()
        {
            var fileSnifferInfo = _fileConversionProperties.FileSnifferInfo;
            if (fileSnifferInfo != null)
            {
                foreach (KeyValuePair<String, String> pair in fileSnifferInfo.MetaData)
                {
                    throw new Exception("check what this code is used for!");
                }
            }

            // Both settings are stored as their ToString text, so enum or bool values appear as
            // their names, such as "True".
            _fileConversionProperties.SetMetaData("ProcessKerningAndTracking", Settings.ProcessKerningAndTracking.ToString());
            _fileConversionProperties.SetMetaData("FileInformationExtractMode", Settings.FileInformationExtractMode.ToString());
        }

        protected override bool DuringParsing()
        {
            using (StoryParser docParser = new StoryParser(this))
            {
                // The handler is attached only for the duration of ProcessDocument; if
                // ProcessDocument throws, the detach line is skipped, though the using block still
                // disposes the story parser.
                this.StoryMananger.Progress += new EventHandler<ProgressEventArgs>(OnProgress);
                docParser.ProcessDocument(this._fileConversionProperties.OriginalFilePath);
                this.StoryMananger.Progress -= new EventHandler<ProgressEventArgs>(OnProgress);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Clean up the parser.
        /// This is called for each time the parser is executed.
        /// </summary>
        /// <param name="disposing">true if disposing, false if not disposing</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Calculate the progress percentage and raises the progress event to notify the listener.
        /// </summary>
        public void OnProgress()
        {
            if (this.ProgressSingleObject != null)
            {
                // The processed count advances only while a listener is attached, so objects
                // handled with no subscriber are not counted.
                this.ProcessedObjectCount++;
                if (this.TotalObjectCount > 0)
                {
                    // One is added to the processed count before dividing: with 3 processed of 10
                    // this gives 0.4, and a count reaching the total would exceed 1, which the
                    // next check caps.
                    double progress = (this.ProcessedObjectCount + 1) / (double)this.TotalObjectCount;
                    if (progress > 1)
                        progress = 1;
                    // The value stays within 0 to 100, so it fits a byte; the cast truncates, so
                    // 0.999 becomes 99.
                    this.ProgressSingleObject(this, new ProgressEventArgs((byte)(progress * 100)));
                }
            }
        }

        private void AddDependencyFile()
        {
            // Registers the input file under the id "input_file" with its UTC last write time and
            // Generation usage, so the original file is listed among the conversion's dependency
            // files.
            IDependencyFileProperties dependencyFileProps = base.PropertiesFactory.CreateDependencyFileProperties(this._fileConversionProperties.InputFilePath);
            dependencyFileProps.Id = "input_file";
            dependencyFileProps.OriginalFilePath = this._fileConversionProperties.InputFilePath;
            dependencyFileProps.OriginalLastChangeDate = File.GetLastWriteTimeUtc(this._fileConversionProperties.InputFilePath);
            dependencyFileProps.ExpectedUsage = DependencyFileUsage.Generation;
            dependencyFileProps.Description = "Original file before conversion.";
            this._fileConversionProperties.DependencyFiles.Add(dependencyFileProps);
        }
    }
}
