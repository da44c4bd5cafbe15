using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using Drarovex.Interop.STaggerFAPI;

using Garletor.ProjectApi.Helpers;

namespace Garletor.ProjectApi.AutomaticTasks
{
	/// <summary>
	/// This utility class will wrap the handling of the STagger automatic task application
	/// </summary>
	public class STaggerFHelper
	{
		#region private constants

		/// <summary>
		/// Compared against an extension that has already been upper-cased, so ".org", ".Org" and
		/// ".ORG" are all rejected.
		/// </summary>
		private const string FILE_FILTER_ORG = ".ORG";

		#endregion

		#region private members

		//Folders that the application can use
		private string _workingFolder;
		private string _auxiliaryFolder;

		//STagger application
		private Application _stf;
		
		//Input and output filenames
		private string _originalFilename;
		private string _convertedFilename;
		private string _orgFilename;
		private string _translatedFilename;
		private string _backConvertedFilename;
		private string _conversionResultFilename;
		private string _verifierFilename;

		//Is this class has been initialised?
		private bool _isInitialised;

		#endregion

		#region public properties

		/// <summary>
		/// The STagger application object
		/// </summary>
		public Application STF { get { return _stf; } }

		/// <summary>
		/// Original file that the conversion takes place on
		/// </summary>
		public string OriginalFilename { get { return _originalFilename; } }

		/// <summary>
		/// The results/output of the conversion
		/// </summary>
		public string ConvertedFilename { get { return _convertedFilename; } }

		/// <summary>
		/// The ".org" which has been created as a result of the conversion
		/// </summary>
		public string OrgFilename { get { return _orgFilename; } }

		/// <summary>
		/// The file that has been translated and is ready for back conversion
		/// </summary>
		public string TranslatedFilename { get { return _translatedFilename; } }

		/// <summary>
		/// The results of the back conversion, i.e. target language file
		/// </summary>
		public string BackConvertedFilename { get { return _backConvertedFilename; } }

		/// <summary>
		/// The results of the verification, i.e. the CMP file
		/// </summary>
		public string VerifierFilename { get { return _verifierFilename; } }

		#endregion

		#region constructor / destructor

		/// <summary>
		/// Constructor for instantiating this class
		/// </summary>
		/// <param name="workingFolder"></param>
		/// <param name="auxiliaryFolder"></param>
		public STaggerFHelper(string workingFolder, string auxiliaryFolder)
		{
			_workingFolder = workingFolder;
			_auxiliaryFolder = auxiliaryFolder;

			//initialise the main application object
			_stf = (Application)ComHelper.CreateComObject(typeof(ApplicationClass), _stf);

			// Initialise runs its setup only while this is false, so each instance is configured
			// once for one direction.
			_isInitialised = false;
		}

		#endregion

		#region public methods

		/// <summary>
		/// Conversion process using a RTF file
		/// </summary>
		/// <param name="taskFile"></param>
		/// <param name="convertReport"></param>
		/// <returns></returns>
		public STaggerConvertState Convert(IExecutingTaskFile taskFile, AbstractTaskReport convertReport)
		{
			// Any exception fails the task file with its message and becomes the Error state, so
			// callers get a state rather than an exception.
			try
			{
				//initialise stagger configuration
				Initialise(taskFile, true);

				//add the RTF file as a source file to process
				_stf.AddSourceFile(_originalFilename);

				//do the MIF stuff first
				_stf.ConvertMif();

				//do the ST stuff
				_stf.SaveResults(_conversionResultFilename);

				//check for any failures
				return EvaluateConversion(taskFile, convertReport);
			}
			catch (Exception ex)
			{
				//fail this file
				taskFile.Fail(ex.Message);

				//return error
				return STaggerConvertState.Error;
			}
		}

		/// <summary>
		/// STags will be automatically verified when doing back conversion, but this
		/// method is provided in the event that we just want to verifiy.
		/// </summary>
		/// <param name="taskFile"></param>
		/// <returns></returns>
		public STaggerVerifierState VerifySTags(IExecutingTaskFile taskFile)
		{
			try
			{
				//initialise stagger configuration
				Initialise(taskFile, false);

				//get the converted file
				_convertedFilename = taskFile.TranslatableFile.SourceLanguageFile.DownloadLatestVersion(
					Path.Combine(_workingFolder, taskFile.TranslatableFile.Project.SourceLanguage.Lcid.ToString())
					);

				//set input path (for the rtf file)
				_stf.Paths.SourceFiles = Path.GetDirectoryName(_convertedFilename);

				//set input path
				_stf.Paths.OrgFiles = Path.GetDirectoryName(_convertedFilename);

				// Only the file name is passed. The tool finds the folder through
				// Paths.TranslatedFiles, which Initialise sets.
				_stf.AddTranslatedFile(Path.GetFileName(_translatedFilename));
				
				// EvaluateVerification reads the error and warning counts and the .cmp file that
				// this call leaves behind.
				_stf.VerifySTags();

				//check for any failures
				return EvaluateVerification();
			}
			catch (Exception ex)
			{
				//fail this file
				taskFile.Fail(ex.Message);

				//return error
				return STaggerVerifierState.Error;
			}
		}

		/// <summary>
		/// Back conversion process to target language
		/// </summary>
		/// <param name="taskFile"></param>
		/// <returns></returns>
		public STaggerBackConvertState BackConvert(IExecutingTaskFile taskFile)
		{
			try
			{
				//initialise stagger configuration
				Initialise(taskFile, false);

				//always verify first
				VerifySTags(taskFile);

				//get translatable file and aux files
				ITranslatableFile translatableFile = taskFile.TranslatableFile;

				//note: should only ever be one .ORG file
				IAuxiliaryFile[] auxFiles = translatableFile.AuxiliaryFiles;

				// Back conversion needs the .ORG produced by the forward conversion. Only the
				// first auxiliary file is used.
				if (auxFiles.Length <= 0)
					throw new TaskFailedException(String.Format(StringResources.STaggerFHelper_NoAuxFileForTranslatableFile, translatableFile.FilenameInProject));

				// Any further auxiliary files are ignored.
				IAuxiliaryFile orgFile = auxFiles[0];

				//get the ORG filename
				_orgFilename = orgFile.DownloadLatestVersion(
					Path.Combine(_workingFolder, translatableFile.Project.SourceLanguage.Lcid.ToString())
					);

				//set input path (for the rtf file)
				_stf.Paths.SourceFiles = Path.GetDirectoryName(_convertedFilename);

				//set input path
				_stf.Paths.OrgFiles = Path.GetDirectoryName(_convertedFilename);

				//do the back conversion stuff
				_stf.ConvertStf();

				//check for any failures
				return EvaluateBackConversion(taskFile);
			}
			catch (Exception ex)
			{
				//fail this file
				taskFile.Fail(ex.Message);

				//return error
				return STaggerBackConvertState.Error;
			}
		}

		#endregion

		#region helper methods

		/// <summary>
		/// Evaluates the result of the convert task against the verifier, ORG and output
		/// files.  STagger stops conversion at the first instance of an error or warning.
		/// Any errors/warnings generated during the process are parsed and written out
		/// in the format of a task report.  
		/// </summary>
		/// <param name="taskFile"></param>
		/// <param name="convertReport"></param>
		/// <returns></returns>
		private STaggerConvertState EvaluateConversion(IExecutingTaskFile taskFile, AbstractTaskReport convertReport)
		{
			// If the tool wrote no results file, the outcome is decided only by whether the output
			// and .org files exist.
			if (File.Exists(_conversionResultFilename))
			{
				//get the results file with the mif and convert results
				StringBuilder report = new StringBuilder();

				//assume file successful until shown otherwise
				bool fileSuccessful = true;
				
				//write report information?
				bool writeReport = false;

				//set results into buffer
				ParseResultsFile(_conversionResultFilename, ref report, ref fileSuccessful, ref writeReport);

				//delete results file just created now (given to us by the process)
				DeleteFile(_conversionResultFilename);

				//write results to report file?
				if (writeReport)
					convertReport.AddFailedFileElement(taskFile.ProjectFile.FilenameInProject, report.ToString());

				//based on result, continue?
				if (fileSuccessful)
				{
					//appears to be a warning if we get to here (or no errors/warnings at all)...
					if (writeReport && File.Exists(_convertedFilename))
						return STaggerConvertState.ConversionWarnings;
				}
				else
				{
					//report an error occurred
					return STaggerConvertState.ConversionErrors;
				}
			}
			
			//check for missing .tty.ttx/.ttx file
			if (!File.Exists(_convertedFilename) && !File.Exists(_orgFilename))
			{
				// Both files missing is checked first, so it is reported in preference to either
				// single-file state.
				return STaggerConvertState.MissingBothFiles;
			}
			else
			{
				//check for missing .tty.ttx
				if (!File.Exists(_convertedFilename))
				{
					return STaggerConvertState.MissingOutputFile;
				}

				//check for missing .org
				if (!File.Exists(_orgFilename))
				{
					return STaggerConvertState.MissingOrgFile;
				}
			}

			//return success
			return STaggerConvertState.Successful;
		}

		/// <summary>
		/// Evaluates the result of the back convert task against the verifier, ORG and output
		/// files.  Any errors / warnings generated during the process are parsed and written out
		/// in the format of a task report.
		/// </summary>
		/// <param name="taskFile"></param>
		/// <returns></returns>
		private STaggerBackConvertState EvaluateBackConversion(IExecutingTaskFile taskFile)
		{
			// Verification errors end as BackConversionErrors even if a target file exists.
			// Success or warnings still need the target file, and without it the task file is
			// failed.
			switch (EvaluateVerification())
			{
				case STaggerVerifierState.Successful:
					if (File.Exists(_backConvertedFilename))
						return STaggerBackConvertState.Successful;

					//fail this file
					taskFile.Fail(StringResources.STaggerFHelper_TargetLanguageFileCouldNotBeCreated);

					//report an error occurred
					return STaggerBackConvertState.Error;
				case STaggerVerifierState.VerificationWarnings:
					if (File.Exists(_backConvertedFilename))
						return STaggerBackConvertState.BackConversionWarnings;

					//fail this file
					taskFile.Fail(StringResources.STaggerFHelper_TargetLanguageFileCouldNotBeCreated);

					//report an error occurred
					return STaggerBackConvertState.Error;
				case STaggerVerifierState.VerificationErrors:
					return STaggerBackConvertState.BackConversionErrors;
				// The missing-verifier-file and error states are not failed here. They count as
				// Successful if a target file exists, otherwise as Error.
				default:
					if (File.Exists(_backConvertedFilename))
						return STaggerBackConvertState.Successful;

					//report an error occurred
					return STaggerBackConvertState.Error;
			}
		}

		/// <summary>
		/// Evaluates the result of the verification process against the verifier, ORG and output
		/// files.  Any errors / warnings generated during the process are parsed and written out
		/// in the format of a task report.
		/// </summary>
		/// <returns></returns>
		private STaggerVerifierState EvaluateVerification()
		{
			int _errors = _stf.GetErrors();
			int _warnings = _stf.GetWarnings();

			// Success needs zero counts and also no .cmp file. Initialise deletes any old .cmp, so
			// a file found here comes from this run.
			if (_errors == 0 && _warnings == 0 && !File.Exists(_verifierFilename))
			{
				return STaggerVerifierState.Successful;
			}
			else
			{
				// Warnings without a .cmp file are reported as a missing verifier file, not as
				// warnings.
				if (_errors == 0 && _warnings > 0)
				{
					if (File.Exists(_verifierFilename))
					{
						return STaggerVerifierState.VerificationWarnings;
					}

					// Errors take precedence over warnings when both counts are non-zero.
					return STaggerVerifierState.MissingVerifierFile;
				}
				else if (_errors > 0)
				{
					if (File.Exists(_verifierFilename))
					{
						return STaggerVerifierState.VerificationErrors;
					}

					return STaggerVerifierState.MissingVerifierFile;
				}

				//return a default error
				return STaggerVerifierState.Error;
			}
		}

		/// <summary>
		/// Initialise Stagger application.
		/// </summary>
		private void Initialise(IExecutingTaskFile taskFile, bool forwardConvert)
		{
			//have we been initialised already?
			if (_isInitialised)
				return;

			//flag it to the caller object that it has been initialised
			_isInitialised = true;

			// Settings must be unlocked before the Initialiser and the lines below change them.
			_stf.EnableModifySettings = true;

			ISettingsGroup settings = taskFile.TranslatableFile.Settings;
			string projectOptions = settings.StaggerSettingsXml;
            
			//set values for stagger settings
			Initialiser initialiser = new Initialiser("Garletor.ProjectApi.AutomaticTasks.InitConfig.dll", "InitConfig.STaggerFConfig.xml", projectOptions);
			// Common configuration is applied first. The direction-specific character-set
			// configuration applied below can then override it.
			initialiser.Initialise(_stf, _auxiliaryFolder);

			//set up specific configurations
			_stf.Settings.AncillaryMode = AncillaryMode.Ignore;
			_stf.Settings.FileFormatForStf = FileFormatForStf.FileFormatForStfTagOrgTran;
			_stf.Settings.FileNameExtension = FileNameExtension.Add;

			// The source language always comes from the project. The target language, used only
			// when converting back, comes from the translatable file.
			Garletor.Core.Globalization.Language sourceLanguage = taskFile.ProjectFile.Project.SourceLanguage;
			int sourceLcid = sourceLanguage.Lcid;
			
			// The first call decides the direction for the life of the instance. BackConvert calls
			// Initialise and then VerifySTags, and the second call returns at once.
			if (forwardConvert)
			{
				//set up specific configurations
				initialiser = new Initialiser("Garletor.ProjectApi.AutomaticTasks.InitConfig.dll", "InitConfig.STaggerFSourceCharSetConfig.xml", projectOptions);
				initialiser.Initialise(_stf, _auxiliaryFolder);

				//set the source language
				SetStfSourceLanguage(sourceLcid);

				//get the original filename
				_originalFilename = taskFile.LocalFilePath;

				//get the org filename
				_orgFilename = String.Format("{0}.org", _originalFilename);

				//get the converted filename
				_convertedFilename = String.Format("{0}.rtf.ttx", _originalFilename);

				//get the results/conversion filename
				_conversionResultFilename = String.Format("{0}.res", _originalFilename);

				//set input path (for the rtf file)
				string sourcePath = Path.GetDirectoryName(_originalFilename);
				// Source, .org and translated files all live beside the original file for forward
				// conversion.
				_stf.Paths.OrgFiles = sourcePath;
				_stf.Paths.SourceFiles = sourcePath;
				_stf.Paths.TranslatedFiles = sourcePath;

				//set stf io options
				_stf.Settings.SourceHyphenation = SourceHyphenation.AsWordStarWPMark;

				//delete old file/s
				DeleteFile(_orgFilename);
				// Old outputs are removed so that the existence checks in EvaluateConversion
				// reflect only this run.
				DeleteFile(_convertedFilename);
				DeleteFile(_conversionResultFilename);
			}
			else
			{
				//set up specific configurations
				initialiser = new Initialiser("Garletor.ProjectApi.AutomaticTasks.InitConfig.dll", "InitConfig.STaggerFTargetCharSetConfig.xml", projectOptions);
				initialiser.Initialise(_stf, _auxiliaryFolder);

				//get the file from the translated folder
				_translatedFilename = taskFile.LocalFilePath;

				//check that a ".org" file hasn't been translated.  Can't back translate "ORG" files
				if (Path.GetExtension(_translatedFilename).ToUpper() == FILE_FILTER_ORG)
				{
					throw new AutomaticTaskException(StringResources.STaggerFHelper_DotORGFilesNotTranslatable);
				}

				//get the back converted and verifier filenames
				_backConvertedFilename = GetOriginalFilename(_translatedFilename);
				// For "a.doc.rtf.ttx" the target is "a.doc" and the verifier file is "a.doc.cmp".
				_verifierFilename = String.Format("{0}.cmp", _backConvertedFilename);

				//delete old file/s
				DeleteFile(_backConvertedFilename);
				// Both files are removed first, so their presence afterwards is taken as the
				// result of this run.
				DeleteFile(_verifierFilename);

				//set the translated files folder
				_stf.Paths.TranslatedFiles = Path.GetDirectoryName(_translatedFilename);

				//set the source language
				SetStfSourceLanguage(sourceLcid);

				//we also need to set the target langauge of the original file
				SetStfTargetLanguage(taskFile.TranslatableFile.Language.Lcid);
			}
		}

		/// <summary>
		/// Release the COM reference
		/// </summary>
		public void Release()
		{
			// Callers must call this once they are done with the instance. The COM object is
			// created in the constructor and is not released anywhere else in this class.
			ComHelper.ReleaseComObject(_stf);
		}

		/// <summary>
		/// Set the source language on STagger
		/// </summary>
		/// <param name="sourceLcid"></param>
		private void SetStfSourceLanguage(int sourceLcid)
		{
			SetStfLanguage(sourceLcid, true);
		}

		/// <summary>
		/// Set the target language on STagger
		/// </summary>
		/// <param name="targetLcid"></param>
		public void SetStfTargetLanguage(int targetLcid)
		{
			SetStfLanguage(targetLcid, false);
		}

		/// <summary>
		/// Set the language on STagger
		/// </summary>
		/// <param name="lcid"></param>
		/// <param name="isSource"></param>
		private void SetStfLanguage(int lcid, bool isSource)
		{
			//allow the settings to be modified
			_stf.EnableModifySettings = true;

			// A locale not listed here leaves the language already configured by the Initialiser
			// unchanged. Several locales map to one tool language; for example, 3098 is set as
			// Russian.
			switch (lcid)
			{
				//Lcid values from "http://www.microsoft.com/globaldev/reference/lcid-all.mspx"
				//Albanian
				case 28:
				case 1052:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Albanian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Albanian;
					break;
				//Basque
				case 45:
				case 1069:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Basque;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Basque;
					break;
				//Bulgarian
				case 2:
				case 1026:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Bulgarian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Bulgarian;
					break;
				//Belarusian
				case 35:
				case 1059:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Byelorussian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Byelorussian;
					break;
				//Catalan
				case 3:
				case 1027:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Catalan;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Catalan;
					break;
				//Chinese (simplified)
				case 4:
				case 2052:
				case 4100:
				case 5124:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Chinese_Simplified;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Chinese_Simplified;
					break;
				//Chinese (traditional)
				case 1028:
				case 31748:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Chinese_Traditional;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Chinese_Traditional;
					break;
				//Croatian
				case 26:
				case 1050:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Croatian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Croatian;
					break;
				//Czech
				case 5:
				case 1029:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Czech;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Czech;
					break;
				//Danish
				case 6:
				case 1030:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Danish;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Danish;
					break;
				//Dutch
				case 19:
				case 1043:
				case 2067:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Dutch_New;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Dutch_New;
					break;
				//English (UK)
				case 2057:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.English_UK;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.English_UK;
					break;
				//English (US)
				case 1033:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.English_US;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.English_US;
					break;
				//Estonian
				case 37:
				case 1061:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Estonian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Estonian;
					break;
				//Faroese
				case 56:
				case 1080:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Faroese;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Faroese;
					break;
				//Finnish
				case 11:
				case 1035:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Finnish;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Finnish;
					break;
				//French
				case 12:
				case 1036:
				case 2060:
				case 4108:
				case 5132:
				case 6156:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.French_Std;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.French_Std;
					break;
				//French (Canada)
				case 3084:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.French_Canadian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.French_Canadian;
					break;
				//German
				case 7:
				case 1031:
				case 3079:
				case 5127:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.German_New;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.German_New;
					break;
				//German (Switzerland)
				case 2055:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Swiss_German_New;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Swiss_German_New;
					break;
				//Greek
				case 8:
				case 1032:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Greek;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Greek;
					break;
				//Hungarian
				case 14:
				case 1038:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Hungarian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Hungarian;
					break;
				//Icelandic
				case 15:
				case 1039:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Icelandic;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Icelandic;
					break;
				//Italian
				case 16:
				case 1040:
				case 2064:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Italian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Italian;
					break;
				//Japanese
				case 17:
				case 1041:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Japanese;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Japanese;
					break;
				//Korean
				case 18:
				case 1042:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Korean;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Korean;
					break;
				//Latvian
				case 38:
				case 1062:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Latvian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Latvian;
					break;
				//Lithuanian
				case 39:
				case 1063:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Lithuanian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Lithuanian;
					break;
				//Norwegian (Bokmal)
				case 20:
				case 1044:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Norwegian_Bokmal;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Norwegian_Bokmal;
					break;
				//Norwegian (Nynorsk)
				case 2068:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Norwegian_Nynorsk;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Norwegian_Nynorsk;
					break;
				//Polish
				case 21:
				case 1045:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Polish;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Polish;
					break;
				//Portuguese
				case 22:
				case 2070:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Portuguese_Std;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Portuguese_Std;
					break;
				//Portuguese (Brazil)
				case 1046:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Portuguese_Brazilian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Portuguese_Brazilian;
					break;
				//Romanian
				case 24:
				case 1048:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Romanian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Romanian;
					break;
				//Russian and Serbian (Cyrillic)
				case 25:
				case 1049:
				case 3098:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Russian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Russian;
					break;
				//Serbian (Latin)
				case 2074:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Serbian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Serbian;
					break;
				//Slovak
				case 27:
				case 1051:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Slovak;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Slovak;
					break;
				//Slovenian
				case 36:
				case 1060:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Slovenian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Slovenian;
					break;
				//Spanish (all regions)
				case 10:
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
						_stf.Settings.SourceLanguage = SourceLanguage.Spanish;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Spanish;
					break;
				//Swedish
				case 29:
				case 1053:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Swedish;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Swedish;
					break;
				//Turkish
				case 31:
				case 1055:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Turkish;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Turkish;
					break;
				//Ukrainian
				case 34:
				case 1058:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.Ukrainian;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.Ukrainian;
					break;
				//Invariant
				case 127:
					if (isSource)
						_stf.Settings.SourceLanguage = SourceLanguage.NoLanguage;
					else
						_stf.Settings.TargetLanguage = TargetLanguage.NoLanguage;
					break;
				//all other languages leave the current setting unchanged
				default:
					break;
			}
		}

		/// <summary>
		/// Parse the results file
		/// </summary>
		/// <param name="resultFile"></param>
		/// <param name="message"></param>
		/// <param name="fileSuccessful"></param>
		/// <param name="writeReport"></param>
		public void ParseResultsFile(string resultFile, ref StringBuilder message, ref bool fileSuccessful, ref bool writeReport)
		{
			//initial definitions
			fileSuccessful = true;
			// Both flags are reset here, so the values the caller passes in are ignored.
			writeReport = false;

			//get the file
			String fileContents;
			using (StreamReader sr = new StreamReader(resultFile))
			{
				fileContents = sr.ReadToEnd();
			}

			//add messaging
			message.Append("<errors>");

			//regular expression for pulling lines out
			Regex regularExpression = new Regex("(?<=^|\r\n)Conversion Error.*(?=\r\n)");
			Match match = regularExpression.Match(fileContents);

			// These values carry over between matches. A matched line without a period reuses the
			// previous number and message, which are empty on the first match.
			string number = "";
			string secondaryMessage = "";
			while (match.Success)
			{
				string result = match.ToString().Trim();

				//pull the error number out
				int messageStart = result.IndexOf(".");
				if (messageStart != -1)
				{
					// "Conversion Error" is 16 characters. The search from index 15 finds the
					// space at 16, so the number starts at 17. In "Conversion Error 200.
					// GREATERTHAN_NO_MATCH." the first period is at 20, which gives "200".
					int startPos = result.IndexOf(" ", 15) + 1;

					//get the number (after the first space from position 15 on)
					//e.g. "Conversion Error 200.  GREATERTHAN_NO_MATCH."
					number = result.Substring(startPos, messageStart - startPos);
					// Any parsed error marks the file as failed and forces a report.
					fileSuccessful = false;
					writeReport = true;

					// The message text starts two characters after the period, so one leading
					// space of the double space remains.
					secondaryMessage = result.Substring(messageStart + 2);
				}

				message.Append("<error number='" + number + "'>");
				message.Append("<![CDATA[" + secondaryMessage + "]]>");
				message.Append("</error>");

				//find the next match
				match = match.NextMatch();
			}

			//add messaging
			message.Append("</errors>");

			//add messaging
			message.Append("<warnings>");

			//get the warnings from the file
			regularExpression = new Regex("(?<=^|\r\n)Conversion Warning.*(?=\r\n)");
			// Warnings never change fileSuccessful. They can only cause a report to be written.
			match = regularExpression.Match(fileContents);

			while (match.Success)
			{
				string result = match.ToString().Trim(); //"Conversion Warning 250.  GTORLT_NOT_WHITESPACE_DEL" etc.

				int messageStart = result.IndexOf(".");
				if (messageStart != -1)
				{
					// "Conversion Warning" is 18 characters, so the number starts at 19. In
					// "Conversion Warning 250." the period is at 22, which gives "250".
					int startPos = result.IndexOf(" ", 17) + 1;

					//get the number (after the first space from position 17 on)
					//e.g. "Conversion Warning 250.  GTORLT_NOT_WHITESPACE_DEL"
					number = result.Substring(startPos, messageStart - startPos);

					//are we interested in this warning?
					if (number == "250" || number == "300")
					{
						//yes, we are interested in this one
						writeReport = true;

						secondaryMessage = result.Substring(messageStart + 2);
						message.Append("<warning number='" + number + "'>");
						message.Append("<![CDATA[" + secondaryMessage + "]]>");
						message.Append("</warning>");
					}
				}

				//find next match
				match = match.NextMatch();
			}
			
			//add messaging
			message.Append("</warnings>");
		}

		/// <summary>
		/// Delete a file based on filename
		/// </summary>
		/// <param name="filename"></param>
		private void DeleteFile(string filename)
		{
			// Failures to delete are ignored, so a locked leftover file does not stop the task.
			try
			{
				if (File.Exists(filename))
					File.Delete(filename);
			}
			catch { }
		}

		#endregion

		#region filename helper methods

		/// <summary>
		/// Gets the original filename by stripping the translation extensions
		/// </summary>
		/// <param name="translatedFilename"></param>
		/// <returns></returns>
		private string GetOriginalFilename(string translatedFilename)
		{
			//remove trailing .RTF and .TTX extensions
			string extension = Path.GetExtension(translatedFilename).ToUpper() ;
			// The loop strips .TTX and .RTF in any case and in any order until another extension
			// remains. For example, "x.doc.rtf.ttx" becomes "x.doc" and "x.ttx" becomes "x".
			while (extension == ".TTX" || extension == ".RTF")
			{
				//change the last match only
				translatedFilename = Path.ChangeExtension(translatedFilename, null);

				//try next one
				extension = Path.GetExtension(translatedFilename).ToUpper();
			}

			return translatedFilename;
		}

		#endregion
	}
}
