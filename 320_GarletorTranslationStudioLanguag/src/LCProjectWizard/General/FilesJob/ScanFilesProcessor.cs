/*
 * Decides which scanned files may join a project from their detected source and target languages,
 * and what the project's languages become. ProcessScanFiles resets the shared result, sends one
 * scan or several down branches chosen by whether the project already has files, then runs two
 * post-checks: drop rejected scans with a warning, or, when the target count passes the limit,
 * reject every added file and restore the original targets. Every private helper reads and writes
 * _fileScannerResult, so they only work after ProcessScanFiles has initialised it, and one
 * instance must not run two calls at once.
 */
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob
{
    public class ScanFilesProcessor
    {
        /// <summary>
        /// A value of -1 disables the limit; see IsOverLanguageRestriction.
        /// </summary>
        private int _maxTargetLanguages;

        /// <summary>
        /// Snapshot of the project targets taken before any merge, restored when the limit is
        /// exceeded.
        /// </summary>
        private List<Language> _originalTargetLangauges;

        /// <summary>
        /// HasExistingFiles picks the decision branch; NewFilesAdded picks "cannot add" versus
        /// "remove" wording in messages.
        /// </summary>
        private FilesState _filesState;

        /// <summary>
        /// Replaced at the start of each call and returned to the caller.
        /// </summary>
        private FileScannerResult _fileScannerResult;

        public ScanFilesProcessor()
        {
        }

        /// <summary>
        /// Returns a new result per call. ScanFiles is the caller's processedFiles list itself, so
        /// the RemoveAll and Clear below change that list; the target languages are copied, so
        /// projectTargetLanguages stays untouched.
        /// </summary>
        public FileScannerResult ProcessScanFiles(List<IScanFile> processedFiles, Language projectSourceLanguage, List<Language> projectTargetLanguages, FilesState filesState, int maxTargetLangauges)
        {
            _fileScannerResult = new FileScannerResult();
            _maxTargetLanguages = maxTargetLangauges;
            _fileScannerResult.UpdatedSourceLanguage = projectSourceLanguage;
            _fileScannerResult.UpdatedTargetLanguages = new List<Language>(projectTargetLanguages);
            _filesState = filesState;
            _fileScannerResult.ScanFiles = processedFiles;
            // A second, separate copy, so additions to UpdatedTargetLanguages never reach this
            // snapshot.
            _originalTargetLangauges = new List<Language>(_fileScannerResult.UpdatedTargetLanguages);
            _fileScannerResult.AddedFiles = new List<File>();
            _fileScannerResult.RejectedFiles = new List<File>();

            // Exactly one scan takes the single-file path; an empty list goes to the multiple
            // path, which then adds and rejects nothing.
            if (_fileScannerResult.ScanFiles.Count == 1)
            {
                ProcessOneScan();
            }
            else
            {
                ProcessMultipleScans();
            }

            // Only when within the limit: rejected scans are removed from ScanFiles by file name
            // and a warning is queued. Any other scan sharing a rejected file's name is removed
            // too.
            if (_fileScannerResult.RejectedFiles.Any() && !IsOverLanguageRestriction())
            {
                _fileScannerResult.RejectedFiles.ForEach(file => {
                    _fileScannerResult.ScanFiles.RemoveAll(scan => scan.File.FileName == file.FileName);
                });
                ConstructRejectedFilesMessage(_fileScannerResult.RejectedFiles);
            }

            // Over the limit, every added file moves to the rejected list, no scans are kept and
            // the targets revert. Example: limit 2, targets {de, fr}, one file with matching
            // source targeting it gives 3 > 2, so the file is rejected and targets return to {de,
            // fr}. The message is built before AddedFiles is cleared because it reads those names.
            if (_fileScannerResult.AddedFiles.Any() && IsOverLanguageRestriction())
            {
                _fileScannerResult.RequiresLanguageUpdates = false;
                ConstructOverLimitMessage();
                _fileScannerResult.RejectedFiles.AddRange(_fileScannerResult.AddedFiles);
                _fileScannerResult.AddedFiles.Clear();
                _fileScannerResult.ScanFiles.Clear();
                _fileScannerResult.UpdatedTargetLanguages = _originalTargetLangauges;
            }

            return _fileScannerResult;
        }

        private void ProcessOneScan()
        {
            var scanFile = _fileScannerResult.ScanFiles.First();
            if (_filesState.HasFlag(FilesState.HasExistingFiles))
            {
                DecideForExistingsFiles(scanFile);
            }
            else
            {
                DecideForNoExistingFiles(scanFile);
            }
        }

        /// <summary>
        /// With existing files the project source is fixed: a matching source adds the file and
        /// merges its target, any other source rejects it.
        /// </summary>
        private void DecideForExistingsFiles(IScanFile scanFile)
        {
            if (_fileScannerResult.UpdatedSourceLanguage.Equals(scanFile.DetectedSourceLanguage))
            {
                _fileScannerResult.AddedFiles.Add(scanFile.File);
                _fileScannerResult.RequiresLanguageUpdates = UpdateTargetLanguages(new List<Language>() { scanFile.DetectedTargetLanguage });
            }
            else
            {
                _fileScannerResult.RejectedFiles.Add(scanFile.File);
                _fileScannerResult.RequiresLanguageUpdates = false;
            }
        }

        /// <summary>
        /// Without existing files a mismatched source is adopted, not rejected. Example: project en
        /// with {de, fr}, file es to it: source becomes es, targets become {it}, and updates are
        /// flagged.
        /// </summary>
        private void DecideForNoExistingFiles(IScanFile scanFile)
        {
            if (_fileScannerResult.UpdatedSourceLanguage.Equals(scanFile.DetectedSourceLanguage))
            {
                _fileScannerResult.RequiresLanguageUpdates = UpdateTargetLanguages(new List<Language>() { scanFile.DetectedTargetLanguage });
                _fileScannerResult.AddedFiles.Add(scanFile.File);
            }
            else
            {
                _fileScannerResult.UpdatedSourceLanguage = scanFile.DetectedSourceLanguage;
                _fileScannerResult.UpdatedTargetLanguages.Clear();
                _fileScannerResult.UpdatedTargetLanguages.Add(scanFile.DetectedTargetLanguage);
                _fileScannerResult.RequiresLanguageUpdates = true;
                _fileScannerResult.AddedFiles.Add(scanFile.File);
            }
        }

        /// <summary>
        /// Computed once so both branches treat the batch as uniform or mixed.
        /// </summary>
        private void ProcessMultipleScans()
        {
            bool filesHaveSameSourceLanguage = FilesHaveSameSourceLanguage();
            if (_filesState.HasFlag(FilesState.HasExistingFiles))
            {
                DecideForExistingFiles(filesHaveSameSourceLanguage);
            }
            else
            {
                DecideForNoExistingFiles(filesHaveSameSourceLanguage);
            }
        }

        /// <summary>
        /// A uniform batch is accepted or rejected as a whole against the project source; a mixed
        /// batch is split file by file.
        /// </summary>
        private void DecideForExistingFiles(bool filesHaveSameSourceLanguage)
        {
            bool updateLanguages = false;
            if (filesHaveSameSourceLanguage)
            {
                if (_fileScannerResult.UpdatedSourceLanguage.Equals(_fileScannerResult.ScanFiles.First().DetectedSourceLanguage))
                {
                    updateLanguages = UpdateTargetLanguages(_fileScannerResult.ScanFiles.Select(scan => scan.DetectedTargetLanguage).ToList());
                    _fileScannerResult.AddedFiles.AddRange(_fileScannerResult.ScanFiles.Select(scan => scan.File).ToList());
                }
                else
                {
                    _fileScannerResult.RejectedFiles.AddRange(_fileScannerResult.ScanFiles.Select(scan => scan.File).ToList());
                }
            }
            else
            {
                updateLanguages = ProcessFilesAndVerifyTargetLanguages(updateLanguages);
            }

            _fileScannerResult.RequiresLanguageUpdates = updateLanguages;
        }

        /// <summary>
        /// A uniform batch with a different source replaces the project's source and targets; a
        /// mixed batch never changes the source and keeps only files matching the current one.
        /// </summary>
        private void DecideForNoExistingFiles(bool filesHaveSameSourceLanguage)
        {
            bool updateLanguages = false;
            if (filesHaveSameSourceLanguage)
            {
                if (_fileScannerResult.UpdatedSourceLanguage.Equals(_fileScannerResult.ScanFiles.First().DetectedSourceLanguage))
                {
                    updateLanguages = UpdateTargetLanguages(_fileScannerResult.ScanFiles.Select(scan => scan.DetectedTargetLanguage).ToList());
                    _fileScannerResult.AddedFiles.AddRange(_fileScannerResult.ScanFiles.Select(scan => scan.File).ToList());
                }
                else
                {
                    _fileScannerResult.UpdatedSourceLanguage = _fileScannerResult.ScanFiles.First().DetectedSourceLanguage;
                    _fileScannerResult.UpdatedTargetLanguages.Clear();
                    // Distinct collapses repeats, e.g. files targeting de, de, fr give {de, fr}.
                    _fileScannerResult.UpdatedTargetLanguages.AddRange(_fileScannerResult.ScanFiles.Select(scan => scan.DetectedTargetLanguage).Distinct().ToList());
                    updateLanguages = true;
                    _fileScannerResult.AddedFiles.AddRange(_fileScannerResult.ScanFiles.Select(scan => scan.File).ToList());
                }
            }
            else
            {
                updateLanguages = ProcessFilesAndVerifyTargetLanguages(updateLanguages);
            }

            _fileScannerResult.RequiresLanguageUpdates = updateLanguages;
        }

        /// <summary>
        /// False for an empty list or when the first scan's source is null; otherwise true only if
        /// every scan's source equals the first one.
        /// </summary>
        private bool FilesHaveSameSourceLanguage()
        {
            Language firstFileSourceLanguage = _fileScannerResult.ScanFiles.FirstOrDefault()?.DetectedSourceLanguage;
            bool result = false;
            if (firstFileSourceLanguage != null)
            {
                result = _fileScannerResult.ScanFiles.All(scan => firstFileSourceLanguage.Equals(scan.DetectedSourceLanguage));
            }
            return result;
        }

        /// <summary>
        /// Adds one warning under the add-warning title. Wording depends on NewFilesAdded, and
        /// singular text is used only for exactly one file; several names are joined with ", ".
        /// </summary>
        private void ConstructRejectedFilesMessage(List<File> files)
        {
            StringBuilder constructedSummary = new StringBuilder();
            string rejectedFiles = string.Join(", ", files.Select(file => file.FileName));
            if (_filesState.HasFlag(FilesState.NewFilesAdded))
            {
                if (files.Count != 1)
                {
                    constructedSummary.AppendFormat(StringResources.LCProjectWizard_General_MultipleFile_CannotAdd, rejectedFiles);
                }
                else
                {
                    constructedSummary.AppendFormat(StringResources.LCProjectWizard_General_SingleFile_CannotAdd, files.First().FileName);
                }
            }
            else
            {
                if (files.Count != 1)
                {
                    constructedSummary.AppendFormat(StringResources.LCProjectWizard_General_MultipleFile_Remove, rejectedFiles);
                }
                else
                {
                    constructedSummary.AppendFormat(StringResources.LCProjectWizard_General_SingleFile_Remove, files.First().FileName);
                }
            }
            _fileScannerResult.Messages.Add(new System.Tuple<string, string>(StringResources.LCProjectWizard_General_Warning_AddTitle, constructedSummary.ToString()));
        }

        /// <summary>
        /// Same wording rules as the rejected-files message, but it lists AddedFiles, so it must
        /// run before they are cleared.
        /// </summary>
        private void ConstructOverLimitMessage()
        {
            StringBuilder constructedSummary = new StringBuilder();
            string rejectedFiles = string.Join(", ", _fileScannerResult.AddedFiles.Select(file => file.FileName));
            if (_filesState.HasFlag(FilesState.NewFilesAdded))
            {
                if (_fileScannerResult.AddedFiles.Count != 1)
                {
                    constructedSummary.AppendFormat(StringResources.LCProjectWizard_General_MultipleFile_TargetLimit_CannotAdd, rejectedFiles);
                }
                else
                {
                    constructedSummary.AppendFormat(StringResources.LCProjectWizard_General_SingleFile_TargetLimit_CannotAdd, _fileScannerResult.AddedFiles.First().FileName);
                }
            }
            else
            {
                if (_fileScannerResult.AddedFiles.Count != 1)
                {
                    constructedSummary.AppendFormat(StringResources.LCProjectWizard_General_MultipleFile_TargetLimit_Remove, rejectedFiles);
                }
                else
                {
                    constructedSummary.AppendFormat(StringResources.LCProjectWizard_General_SingleFile_TargetLimit_Remove, _fileScannerResult.AddedFiles.First().FileName);
                }
            }
            _fileScannerResult.Messages.Add(new System.Tuple<string, string>(StringResources.LCProjectWizard_General_Warning_AddTitle, constructedSummary.ToString()));
        }

        /// <summary>
        /// Complement of GetScanFilesWithSameSourceAsProject; together they place each scan in
        /// exactly one group.
        /// </summary>
        private List<IScanFile> GetScanFilesWithNotSameSourceAsProject()
        {
            return _fileScannerResult.ScanFiles.Where(scan => !(_fileScannerResult.UpdatedSourceLanguage.Equals(scan.DetectedSourceLanguage))).ToList();
        }

        private List<IScanFile> GetScanFilesWithSameSourceAsProject()
        {
            return _fileScannerResult.ScanFiles.Where(scan => _fileScannerResult.UpdatedSourceLanguage.Equals(scan.DetectedSourceLanguage)).ToList();
        }

        /// <summary>
        /// Counts the whole working target list, existing targets included. Example: max 3 with 4
        /// targets gives true, with 3 gives false; -1 always gives false.
        /// </summary>
        private bool IsOverLanguageRestriction()
        {
            return _maxTargetLanguages != -1 && _fileScannerResult.UpdatedTargetLanguages.Count > _maxTargetLanguages;
        }

        /// <summary>
        /// Keeps scans matching the project source, merges their targets and rejects the rest; if
        /// none match, every scan is rejected and the passed-in flag comes back unchanged.
        /// </summary>
        private bool ProcessFilesAndVerifyTargetLanguages(bool updateLanguages)
        {
            List<IScanFile> scanFilesSameAsProjectSource = GetScanFilesWithSameSourceAsProject();
            List<IScanFile> scanFilesNotSameAsProjectSource = GetScanFilesWithNotSameSourceAsProject();
            if (scanFilesSameAsProjectSource.Any())
            {
                updateLanguages = UpdateTargetLanguages(scanFilesSameAsProjectSource.Select(scan => scan.DetectedTargetLanguage).ToList());
                _fileScannerResult.AddedFiles.AddRange(scanFilesSameAsProjectSource.Select(scan => scan.File).ToList());
                _fileScannerResult.RejectedFiles.AddRange(scanFilesNotSameAsProjectSource.Select(scan => scan.File).ToList());
            }
            else
            {
                _fileScannerResult.RejectedFiles.AddRange(_fileScannerResult.ScanFiles.Select(scan => scan.File).ToList());
            }

            return updateLanguages;
        }

        /// <summary>
        /// Appends each detected target not already in the working list, checked with Contains, so
        /// repeats in the input are added once. Example: working {de}, detected {fr, de, fr} gives
        /// {de, fr} and returns true; returns false when nothing new was added.
        /// </summary>
        private bool UpdateTargetLanguages(List<Language> detectedTargetLanguages)
        {
            bool areUpdatedTargetLanguages = false;
            detectedTargetLanguages.ForEach(language =>
            {
                if (!_fileScannerResult.UpdatedTargetLanguages.Contains(language))
                {
                    _fileScannerResult.UpdatedTargetLanguages.Add(language);
                    areUpdatedTargetLanguages = true;
                }
            });
            return areUpdatedTargetLanguages;
        }
    }
}
