namespace Garletor.ProjectApi.AutomaticTasks
{
    using System;
    using TSI = Drarovex.Interop.STaggerIAPI;
    using Garletor.ProjectApi;
    using Garletor.ProjectApi.Helpers;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using log4net;

     /// <summary>
    /// Provides all the STagger-I interaction for the STagger-I automatic tasks.
    /// Primarily, it controls the initialisation of the STagger-I object and holds
    /// the actual filenames for the treated files.
    /// Additionally, it provides access to the methods on the STagger object. This
    /// is primarily to manage error/exception handling (e.g. directly assessing the
    /// results in a file).
    /// </summary>
    public class STaggerIHelper
    {
        private TSI.Application _sti;
        /// <summary>
        /// The parent folder where all pertinent language folders (e.g. 1036) are held. It is upon here that the files will
        /// be downlaoded as required.
        /// </summary>
        private string _workingFolder;
        private string _auxiliaryFolder;
        private string _originalFilename;
        private string _convertedFilename;
        private string _orgFilename;
        private string _translatedFilename;
        private string _backConvertedFilename;
        private string _conversionResultFilename;
        private string _verifierFilename;
        private bool _isInitialised;
        #region "Public properties (STI, and filenames)"
        public TSI.Application STI
        {
            get { return _sti; }
        }

        public string OriginalFilename
        {
            get { return _originalFilename; }
        }

        public string ConvertedFilename
        {
            get { return _convertedFilename; }
        }

        public string OrgFilename
        {
            get { return _orgFilename; }
        }
        public string TranslatedFilename
        {
            get { return _translatedFilename; }
        }

        public string BackConvertedFilename
        {
            get { return _backConvertedFilename; }
        }

        public string VerifierFilename
        {
            get { return _verifierFilename; }
        }
        #endregion
        /// <summary>
        /// Constructor for the helper class.
        /// </summary>
        /// <param name="workingFolder">The parent folder where all pertinent language folders (e.g. 1036) are held. It is upon here that the files will
        /// be downlaoded as required.</param>
        /// <param name="auxiliaryFolder">The Auxiliary files folder</param>
        public STaggerIHelper(string workingFolder, string auxiliaryFolder)
        {
            _workingFolder = workingFolder;
            _auxiliaryFolder = auxiliaryFolder;
            // The COM application is created when the helper is constructed. Release must be
            // called to free it.
            _sti = (TSI.Application) ComHelper.CreateComObject(typeof (TSI.ApplicationClass), _sti);
            _isInitialised = false; //we need to initialise for the particular task - FT, VERIFY ST, BT
        }

        /// <summary>
        /// Converts the file to a TTX file using STagger-I.
        /// </summary>
        /// <param name="taskFile">The task file for the STagger-I automatic task.</param>
        /// <param name="convertReport">If the conversion process generates any 'issues' that warrent
        /// a report, this feature is required to write the report as an XML fragment element to the report.</param>
        /// <param name="isDoc">True if the document is of type .doc, .rtf or .odt; false if CatalystML.</param>
        /// <returns>The outcome of the conversion as a STagger converstion state.</returns>
        public STaggerConvertState Convert(Garletor.ProjectApi.IExecutingTaskFile taskFile, AbstractTaskReport convertReport, bool isDoc)
        {
	        try
	        {
		        Initialise(taskFile, true, isDoc);

		        _sti.AddSourceFile(_originalFilename);
		        _sti.ConvertIASCII();
		        _sti.SaveResults(_conversionResultFilename);
                return EvaluateOutcome(taskFile, convertReport);
	        }
	        catch (Exception ex)
	        {
		        // Exceptions are not passed on to the caller. The task is marked failed and Error
		        // is returned.
		        taskFile.Fail(ex.Message, null);
                return STaggerConvertState.Error;
	        }

        }

        /// <summary>
        /// Evaluates the conversion operations and known resulting files to determine
        /// the state of the operations. 
        /// </summary>
        /// <param name="taskFile">The task file for the STagger-I automatic task.</param>
        /// <param name="convertReport">If the conversion process generates any 'issues' that warrent
        /// a report, this feature is required to write the report as an XML fragment element to the report.</param>
        /// <returns>The conversion state</returns>
        private STaggerConvertState EvaluateOutcome(IExecutingTaskFile taskFile, AbstractTaskReport convertReport)
        {
            //Consult the results file if we had one
            if (File.Exists(_conversionResultFilename))
            {
                var sbMsg = new StringBuilder();
                bool fileSuccessful = true;
                bool writeReport = false;
                // Both flags are reset inside ParseResultsFile, so their starting values here have
                // no effect.
                ParseResultsFile(_conversionResultFilename, ref sbMsg, ref fileSuccessful, ref writeReport);
                // The results file is deleted once it has been parsed, so a later run cannot read
                // stale results.
                DeleteFile(_conversionResultFilename); 

                if (writeReport)
                {
                    convertReport.AddFailedFileElement(taskFile.ProjectFile.FilenameInProject, sbMsg.ToString());   
                }

                // If the file succeeded but no converted file exists, the code does not return
                // here. It falls through to the missing-file checks below.
                if (fileSuccessful)
                {
                    //Doesn't matter what we had for warnings, we have a file to translate.
                    if (writeReport && File.Exists(_convertedFilename))
                    {
                        return STaggerConvertState.ConversionWarnings;    
                    }
                }
                else
                {
                    //Have errors so stop now!
                    return STaggerConvertState.ConversionErrors;
                }
            }

            //See if we have the files that we need

            if (!File.Exists(_convertedFilename) && !File.Exists(_orgFilename))
            {
                return STaggerConvertState.MissingBothFiles;
            }

            if (!File.Exists(_convertedFilename))
            {
                return STaggerConvertState.MissingOutputFile;
            }

            if (!File.Exists(_orgFilename))
            {
                return STaggerConvertState.MissingOrgFile;
            }

            // A results file that was absent or produced no report still leads here when both
            // output files exist.
            return STaggerConvertState.Successful;
        }

        /// <summary>
        /// Verifies the STags for the given task file and states the outcome 
        /// as a STagger verifier state. 
        /// </summary>
        /// <param name="taskFile">The task file for the STagger-I automatic task.</param>
        /// <param name="isDoc">True if the document is of type .doc, .rtf or .odt; false if CatalystML.</param>
        /// <returns>The verification state.</returns>
        public STaggerVerifierState VerifySTags(Garletor.ProjectApi.IExecutingTaskFile taskFile, bool isDoc)
        {
            try
	        {
		        Initialise(taskFile, false, isDoc);
                //Download latest versions required to the Source Language folder.
		        ITranslatableFile ttxTranslatableFile = taskFile.TranslatableFile.SourceLanguageFile;
		        // The source TTX is downloaded into a subfolder named after the source LCID, for
		        // example workingFolder\1036. STagger's source and org paths are then pointed at
		        // that folder.
		        _convertedFilename = ((IProjectFile)ttxTranslatableFile).DownloadLatestVersion(Path.Combine(_workingFolder,((IProjectFile)ttxTranslatableFile).Project.SourceLanguage.Lcid.ToString()));
		        _sti.Paths.SourceFiles = Path.GetDirectoryName(_convertedFilename);
		        _sti.Paths.OrgFiles = Path.GetDirectoryName(_convertedFilename);

                //Specify which file for STagger to examine for STags
		        _sti.AddTranslatedFile(Path.GetFileName(_translatedFilename));

		        _sti.VerifySTags();
		        var verifyState = EvaluateVerification();
                return verifyState;
            }
	        catch (Exception ex)
	        {
		        taskFile.Fail(ex.Message, null);
                // Unlike Convert and BackConvert, this method marks the task as failed and also
                // lets the exception reach the caller.
                throw ex;
	        }

        }


        /// <summary>
        /// Evaluates the verification operations and known resulting files to determine
        /// the state of the operations. 
        /// </summary>
        /// <returns>The verifier state</returns>
        private STaggerVerifierState EvaluateVerification()
        {
            // The error and warning counts come from the most recent STagger operation on this
            // instance.
            int errors = _sti.GetErrors();
            int warnings = _sti.GetWarnings();

            //State 1: No errors, no warnings, no .cmp file - SUCCESSFUL!
            if ((errors == 0) && (warnings == 0) && (!File.Exists(_verifierFilename)))
            {
                return STaggerVerifierState.Successful;
            }
            // If there are warnings but no .cmp file, the result is MissingVerifierFile rather
            // than warnings.
            if ((errors == 0) && (warnings > 0))
            {
                if (File.Exists(_verifierFilename))
                {
                    return STaggerVerifierState.VerificationWarnings;
                }
                else
                {
                    return STaggerVerifierState.MissingVerifierFile;
                }
            }
            if (errors > 0)
            {
                //Only having errors is considered more serious than simple missing STags.
                if (File.Exists(_verifierFilename))
                {
                    return STaggerVerifierState.VerificationErrors;
                }
                else
                {
                    return STaggerVerifierState.MissingVerifierFile;
                }
            }
            // This is reached only when errors and warnings are both zero but a .cmp file is still
            // present.
            return STaggerVerifierState.Error;
        }
        

        /// <summary>
        /// Converts the translated file to its original format using STagger-I
        /// and returns the state derived from the STag verification and the resulting file.
        /// </summary>
        /// <param name="taskFile">The task file for the STagger-I automatic task.</param>
        /// <param name="isDoc">True if the document is of type .doc, .rtf or .odt; false if CatalystML.</param>
        /// <returns>The back conversion state.</returns>
        public STaggerBackConvertState BackConvert(Garletor.ProjectApi.IExecutingTaskFile taskFile, bool isDoc)
        {
	        try
	        {
		        Initialise(taskFile, false, isDoc);

                // Initialise has already run above, so the Initialise inside VerifySTags returns
                // at once. VerifySTags is still needed because it sets _convertedFilename and
                // registers the translated file.
                VerifySTags(taskFile, isDoc); //Sets the translated file again

                //get the AXF file
		        ITranslatableFile translatableFile = taskFile.TranslatableFile;
		        IAuxiliaryFile[] axfFile = translatableFile.AuxiliaryFiles;
		        // Only the first auxiliary file is used as the .org/.sty file. If there are none,
		        // the task fails.
		        if (axfFile.Length <=0 )
		        {
			        throw new TaskFailedException(string.Format(StringResources.STaggerIHelper_NoAuxFileForTranslatableFile, ((IProjectFile)translatableFile).FilenameInProject));
		        }

		        IAuxiliaryFile iAuxilary = axfFile[0];
		        // This download goes to the same source LCID folder as the TTX, so that OrgFiles
		        // and SourceFiles can share one directory.
		        _orgFilename = ((IProjectFile)iAuxilary).DownloadLatestVersion(Path.Combine(_workingFolder,((IProjectFile)translatableFile).Project.SourceLanguage.Lcid.ToString()));

		        //Set the paths
		        _sti.Paths.SourceFiles = Path.GetDirectoryName(_convertedFilename);
		        _sti.Paths.OrgFiles = Path.GetDirectoryName(_convertedFilename);

		        _sti.ConvertStf();

                //We are done here.
                return EvaluateBackConversion(taskFile);
	        }
	        catch (Exception ex)
	        {
		        taskFile.Fail(ex.Message, null);
                return STaggerBackConvertState.Error;
	        }
        }

        /// <summary>
        /// Evaluates the back conversion operations and known resulting files to determine
        /// the state of the operations. 
        /// </summary>
        /// <returns>The back conversion state.</returns>
        private STaggerBackConvertState EvaluateBackConversion(IExecutingTaskFile taskFile)
        {
            // Verification is read again after ConvertStf, so the error and warning counts and the
            // .cmp file reflect the back conversion run.
            switch (EvaluateVerification())
            {
                case STaggerVerifierState.Successful:
                    if (File.Exists(_backConvertedFilename))
                    {
                        return STaggerBackConvertState.Successful;
                    }
                    taskFile.Fail(StringResources.STaggerIHelper_TargetLanguageFileCouldNotBeCreated, null);
                    return STaggerBackConvertState.Error;
                case STaggerVerifierState.VerificationWarnings:
                    if (File.Exists(_backConvertedFilename))
                    {
                        return STaggerBackConvertState.BackConversionWarnings; 
                    }
                    taskFile.Fail(StringResources.STaggerIHelper_TargetLanguageFileCouldNotBeCreated, null);
                    return STaggerBackConvertState.Error;
                case STaggerVerifierState.VerificationErrors:
                    return STaggerBackConvertState.BackConversionErrors;
                // This branch covers MissingVerifierFile and Error. If the back-converted file
                // exists, those outcomes count as Successful.
                default:
                    if (File.Exists(_backConvertedFilename))
                    {
                        return STaggerBackConvertState.Successful;
                    }
                    taskFile.Fail(StringResources.STaggerIHelper_TargetLanguageFileCouldNotBeCreated, null);
                    return STaggerBackConvertState.Error;
            }
        }
        /// <summary>
        /// Initliase the STagger-I instance with the STagger settings of the translatable file and initialise the name of processing files
        /// </summary>
        /// <param name="taskFile">The task file for the STagger-I automatic task.</param>
        /// <param name="forwardConvert">If true, this initialisation is for forward conversion. If false, it is for back conversion.</param>
        /// <param name="isDoc">True if the document is of type .doc, .rtf or .odt; false if CatalystML.</param>
        private void Initialise(IExecutingTaskFile taskFile, bool forwardConvert, bool isDoc)
        {
	        // Initialisation runs only once per helper. A later call with a different
	        // forwardConvert value returns here without doing anything, so one instance serves one
	        // task kind only: forward conversion, or verify and back conversion.
	        if (_isInitialised)
	        {
		        return;
	        }
	        _isInitialised = true;
            // Settings cannot be changed unless modification is enabled, so this must come before
            // any Settings assignment.
            _sti.EnableModifySettings = true;
            var staggerSettings = taskFile.TranslatableFile.Settings.StaggerSettingsXml;
            // The embedded configuration and the file's STagger settings are applied first. The
            // fixed settings below come after them, so they always override those values.
            var initialiser = new Initialiser("Garletor.ProjectApi.AutomaticTasks.InitConfig.dll", "InitConfig.STaggerIConfig.xml", staggerSettings);
            initialiser.Initialise(_sti, _auxiliaryFolder);

	        // Ancillary files are turned off and the .org extension is always used, whatever the
	        // loaded configuration says.
	        _sti.Settings.AncillaryMode = TSI.AncillaryMode.DontUseAncillaryFiles;
	        _sti.Settings.FileFormatForStf = TSI.FileFormatForStf.Ascii;
	        _sti.Settings.FileNameExtension = TSI.FileNameExtension.DotOrg;

	        int lcid = taskFile.ProjectFile.Project.SourceLanguage.Lcid;

	        // For forward conversion the file's names are taken from the original document. For
	        // back conversion they are derived from the translated file.
	        if (forwardConvert)
	        {
		        //SDLXLIFF SOURCE LANGUAGE (not the project language)
		        SetStiSourceLanguage(lcid);

		        //This is a fixed convention. The <OriginalFilename>.org or .sty is always used, even if it is not present 
		        //(which means: it has to be created by the conversion).
		        //Delete possibly existing .org/.sty from earlier runs
		        //because STagger (for .rtf and .cat) will ask addtional commands if the file exists.
		        //Workaround: delete first, then STagger.
		        _originalFilename = taskFile.LocalFilePath;

		        //Different file conventions for Word and CAT. 
		        string orgstyExtension = isDoc?".org":".sty";
		        // The converted file name is the whole original name plus a suffix. For example,
		        // "x.doc" with isDoc gives "x.doc.rtf.ttx" and "x.doc.org", and without isDoc
		        // gives "x.doc.cat.ttx" and "x.doc.sty".
		        string ttxExtension = isDoc?".rtf.ttx":".cat.ttx";
		        _orgFilename = String.Format("{0}{1}", _originalFilename, orgstyExtension);
		        _convertedFilename = String.Format("{0}{1}", _originalFilename, ttxExtension);
		        _conversionResultFilename = _originalFilename + ".res";

		        string folderPath = Path.GetDirectoryName(_originalFilename);

		        _sti.Paths.OrgFiles = folderPath;
		        _sti.Paths.SourceFiles = folderPath;
		        _sti.Paths.TranslatedFiles = folderPath;

		        // Results from earlier runs are removed so that STagger does not stop with extra
		        // prompts, and so that the existence checks in EvaluateOutcome only see files from
		        // this run.
		        DeleteFile(_orgFilename);
		        DeleteFile(_convertedFilename);
		        DeleteFile(_conversionResultFilename);
	        }
	        else
	        {
		        _translatedFilename = taskFile.LocalFilePath;
                string translatedExt = Path.GetExtension(_translatedFilename).ToUpper(); 
                // .org and .sty files are helper files created by forward conversion, not
                // translations, so they are rejected before any names are derived from them.
                if (translatedExt == ".ORG" || translatedExt == ".STY")
		        {
			        throw new AutomaticTaskException(string.Format(StringResources.STaggerIHelper_FilesWithExtNotTranslatable, translatedExt));
		        }

                // Each .TTX, .RTF or .CAT extension is stripped in turn. For example,
                // "a.doc.rtf.ttx" becomes "a.doc", and the .cmp file is then "a.doc.cmp".
                _backConvertedFilename = GetOriginalFilename(_translatedFilename);
		        _verifierFilename = _backConvertedFilename + ".cmp";
		        // The old .cmp file and the old back-converted file are removed first. Their
		        // presence is then used to judge this run, so a file left over would give a false
		        // result.
		        DeleteFile(_verifierFilename);
		        DeleteFile(_backConvertedFilename);
		        _sti.Paths.TranslatedFiles = Path.GetDirectoryName(_translatedFilename);
		        _sti.Settings.FileFormatForStf = TSI.FileFormatForStf.Ascii;
		        SetStiSourceLanguage(lcid);
		        SetStiTargetLanguage(taskFile.TranslatableFile.Language.Lcid);
	        }
        }

        /// <summary>
        /// Releases references to COM objects.
        /// </summary>
        public void Release()
        {
	        ComHelper.ReleaseComObject(_sti);
        }

        /// <summary>
        /// Sets the source language in the STagger out of the information in the task file.
        /// </summary>
        /// <param name="sourceLcid">The LCID of the source language</param>
        private void SetStiSourceLanguage(int sourceLcid)
        {
	        SetStiLanguage(sourceLcid, true);
        }

        /// <summary>
        /// Sets the target language in the STagger out of the information in the task file.
        /// </summary>
        /// <param name="targetLcid">The LCID of the target language</param>
        public void SetStiTargetLanguage(int targetLcid) 
        {
	        SetStiLanguage(targetLcid, false);
        }

        /// <summary>
        /// Sets the STagger language to the specified LCID for source or target.
        /// LCIDs without a matching STagger language leave the setting unchanged.
        /// </summary>
        /// <param name="lcid">The LCID of the language.</param>
        /// <param name="isSource">If true, the LCID is a source language; if false, it is a target language.</param>
        private void SetStiLanguage(int lcid, bool isSource)
        {
	        _sti.EnableModifySettings = true;

	        // A neutral language code and its regional codes map to one STagger language, for
	        // example 12, 1036 and 2060 all map to French. An LCID that is not listed leaves the
	        // previous setting in place.
	        switch(lcid)
	        {
	        case 6:     //Danish
	        case 1030:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Danish;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Danish;
		        }
		        break;

	        case 19:    //Dutch
	        case 1043:
	        case 2067:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Dutch;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Dutch;
		        }
		        break;

	        case 3081:  //English (Australia)
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.EnglishAustralian;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.EnglishAustralian;
		        }
		        break;

	        case 2057:  //English (United Kingdom)
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.EnglishUK;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.EnglishUK;
		        }
		        break;

	        case 1033:  //English (United States)
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.EnglishUS;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.EnglishUS;
		        }
		        break;

	        case 11:    //Finnish
	        case 1035:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Finnish;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Finnish;
		        }
		        break;

	        case 12:    //French
	        case 1036:
	        case 2060:
	        case 4108:
	        case 5132:
	        case 6156:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.French;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.French;
		        }
		        break;

	        case 3084:  //French (Canada)
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.FrenchCanadian;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.FrenchCanadian;
		        }
		        break;

	        case 7:     //German
	        case 1031:
	        case 2055:
	        case 3079:
	        case 5127:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.German;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.German;
		        }
		        break;

	        case 16:    //Italian
	        case 1040:
	        case 2064:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Italian;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Italian;
		        }
		        break;

	        case 17:    // Japanese
	        case 1041:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Japanese;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Japanese;
		        }
		        break;

	        // 127 is the invariant culture, and it maps to Others.
	        case 127:   //Invariant language
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Others;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Others;
		        }
		        break;

	        case 20:    //Norwegian
	        case 1044:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Norwegian;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Norwegian;
		        }
		        break;

	        case 22:    //Portuguese
	        case 2070:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Portuguese;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Portuguese;
		        }
		        break;

	        case 1046:	//Portuguese (Brazil)
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.PortugueseBrazilian;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.PortugueseBrazilian;
		        }
		        break;

	        case 10:    //Spanish
	        case 1034:
	        case 2058:
	        case 3082:
	        case 4106:
	        case 5130:
	        case 6154:
	        case 7178:
	        case 8202:
	        case 9226:
	        case 10250:
	        case 11274:
	        case 12298:
	        case 13322:
	        case 14346:
	        case 15370:
	        case 16394:
	        case 17418:
	        case 18442:
	        case 19466:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Spanish;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Spanish;
		        }
		        break;

	        case 29:    //Swedish
	        case 1053:
		        if (isSource)
		        {
			        _sti.Settings.SourceLanguage = TSI.SourceLanguage.Swedish;
		        }
		        else
		        {
			        _sti.Settings.TargetLanguage = TSI.TargetLanguage.Swedish;
		        }
		        break;
	        }
        }

        /// <summary>
        /// This reads STagger's .res text and builds XML fragments inside &lt;errors&gt; and
        /// &lt;warnings&gt; elements. It also sets the two flags: any parsed error marks the file
        /// as failed and requests a report.
        /// </summary>
        public void ParseResultsFile(string resultFile, ref StringBuilder message, ref bool fileSuccessful, ref bool writeReport)
        {
            fileSuccessful = true;
            writeReport = false;

            //Retrieve the entire text from the file as a string and then use RegExp on it. 
            string fileContents;
            using (var results = new StreamReader(resultFile))
            {
                fileContents = results.ReadToEnd();
            }

           //http://msdn.microsoft.com/en-us/library/ms950078.aspx

            message.Append("<errors>");
            // A line is matched only when CRLF (or the file's start) is before it and CRLF after it,
            // so an entry on a last line with no line break is not matched.
            var errorLine = new Regex(@"(?<=^|\r\n)Conversion Error.*(?=\r\n)");
            Match errorMatch = errorLine.Match(fileContents);
            string errorCode = "";
	        string errorMsg = "";
            while (errorMatch.Success)
            {
	            string errorLineTrim = errorMatch.ToString().Trim();
                // The first '.' ends the code, and the message starts two characters after it,
                // skipping the ". " separator.
                int iEndErrorCode = errorLineTrim.IndexOf(".");
                if (iEndErrorCode != -1)
                {
//                    Conversion Error ID 410. No source character string found.
//013456789012345678901234
//          1         2
	            int iStartErrorCode = errorLineTrim.IndexOf(" ", 15) + 1;
                    errorCode = errorLineTrim.Substring(iStartErrorCode, iEndErrorCode - iStartErrorCode);
                    // Any parsed conversion error makes the whole file unsuccessful.
                    fileSuccessful = false;
                    writeReport = true;
                    errorMsg = errorLineTrim.Substring(iEndErrorCode + 2);
                }
                message.Append("<error number='" + errorCode + "'>");
		        // The message is wrapped in CDATA so that characters in STagger text do not break
		        // the XML fragment.
		        message.Append("<![CDATA[" + errorMsg + "]]>");
                message.Append("</error>");
                errorMatch = errorMatch.NextMatch();
            }

            message.Append("</errors>");
	        message.Append("<warnings>");
            var warningLine = new Regex(@"(?<=^|\r\n)Conversion Warning.*(?=\r\n)");
            Match warningMatch = warningLine.Match(fileContents);
            while (warningMatch.Success)
            {
                //06/08/2008 added trim as we were getting blank lines
	            string warningLineTrim = warningMatch.ToString().Trim();
                int iEndWarningCode = warningLineTrim.IndexOf(".");
                if (iEndWarningCode != -1)
                {
                    //                    Conversion Warning ID 101. Missing Source-Language text.
                    //0123456789012345678901234567
                    //1        +     2          34
                    int iStartWarningCode = warningLineTrim.IndexOf(" ", 17) + 1;
                    errorCode = warningLineTrim.Substring(iStartWarningCode, iEndWarningCode - iStartWarningCode);
                    // Only warning codes 250 and 300 are written to the report. Other warnings are
                    // skipped and do not set writeReport.
                    if (errorCode == "250" || errorCode == "300")
                    {
                        writeReport = true;
                        errorMsg = warningLineTrim.Substring(iEndWarningCode + 2);
                        message.Append("<warning number='" + errorCode + "'>");
                        message.Append("<![CDATA[" + errorMsg + "]]>");
                        message.Append("</warning>");
                    }
                }
                warningMatch = warningMatch.NextMatch();
            }
            message.Append("</warnings>");
        }
        /// <summary>
        /// Deletes a named file from its file system location. Does NOT throw exceptions if the filename passed in
        /// is of an invalid format.
        /// </summary>
        /// <param name="filename">The name of the file to delete.</param>
        private void DeleteFile(string filename)
        {
	        try 
	        {
		        // A missing file is skipped. Any deletion failure is swallowed, so callers cannot
		        // rely on the file being gone.
		        if (File.Exists(filename))
		        {
			        File.Delete(filename);
		        }
	        }
	        catch 
	        {
		        //Do nothing
	        }
        }

        /// <summary>
        /// Removes the extension off the translated filename until we have arrived at the original file
        /// e.g. file.doc.ttx.tgl -> file.doc
        /// </summary>
        /// <param name="translatedFilename">The filename of the translated file.</param>
        /// <returns>The filename of the back-converted file (as supplied to STagger-I).</returns>
        private string GetOriginalFilename(string translatedFilename)
        {
	        string extension = Path.GetExtension(translatedFilename).ToUpper();
	        // The check ignores case because the extension is upper-cased. The loop stops at the
	        // first extension outside this set, and a name with no extension comes back unchanged.
	        while (extension == ".TTX" || extension == ".RTF" || extension == ".CAT")
	        {
		        translatedFilename = Path.ChangeExtension(translatedFilename, null);
		        extension = Path.GetExtension(translatedFilename).ToUpper();
	        }
	        return translatedFilename;
        }
    }
}
