/*
 * Holds the choices made in the create-project-package wizard and turns them into a list of
 * package definitions. The set of eligible project files is loaded lazily from the project and
 * filtered, and a default selection is derived from it. Most options are read from and written to
 * a user settings group, with fallback defaults. SplitIntoPackages must run before the members
 * that read Packages, which would otherwise be null. It first groups the selected files into one
 * package or one per language, then optionally splits each group into several packages under
 * word-count limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.Server;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    /// <summary>
    /// Wizard state that is shared across wizard pages; the file lists and Packages live in this
    /// object, while most options pass straight through to the settings group on every get and set.
    /// </summary>
    public class CreateProjectPackageWizardData : AbstractWizardData, ICreateProjectPackageWizardData, ISharedWizardData
    {
        /// <summary>
        /// These strings are the keys under which values are stored in the settings group; renaming
        /// one makes its getter fall back to the default, because values stored under the old key
        /// are no longer found.
        /// </summary>
        private const string TargetFolderSetting = "TargetFolder";
        private const string SplitOptionsSetting = "SplitOptions";
        private const string MaxWordCountSetting = "MaxPackageWordCount";
        private const string MaxWordCountEnabledSetting = "MaxPackageWordCountEnabled";
        private const string MaxUntranslatedWordCountSetting = "MaxUntranslatedPackageWordCount";
        private const string MaxUntranslatedWordCountEnabledSetting = "MaxUntranslatedPackageWordCountEnabled";
        private const string MaxUnreviewedWordCountSetting = "MaxUnreviewedPackageWordCount";
        private const string MaxUnreviewedWordCountEnabledSetting = "MaxUnreviewedPackageWordCountEnabled";
        private const string IncludeMainTranslationMemoriesSettings = "IncludeMainTranslationMemories_Settings";
        private const string RemoveServerBasedTranslationMemoriesSettings = "RemoveServerBasedTranslationMemories_Settings";
        private const string IncludeAutoSuggestDictionariesSettings = "IncludeAutoSuggestDictionaries";
        private const string IncludeTermbasesSettings = "IncludeTermbases_Settings";
        private const string IncludeReportsSetting = "IncludeReports";
        private const string IncludeExistingReportsSetting = "IncludeExistingReports";
        private const string RecomputeStatisticsSetting = "RecomputeStatistics";
        private const string ProjectTranslationMemoryOptionsSetting = "ProjectTranslationMemoryOptions";
        private const string RemoveAutomatedTranslationProvidersSettings = "RemoveAutomatedTranslationProviders";
        /// <summary>
        /// Default limit for all three word-count limits when no value has been stored yet.
        /// </summary>
        private const int MaxWordCountNumber = 1000;

        /// <summary>
        /// Settings group named "CreateProjectPackageWizardData" in the user settings; every
        /// settings-backed property below reads and writes through it.
        /// </summary>
        private readonly ISettingsGroup _settingsGroup;
        /// <summary>
        /// Supplies total, untranslated and unreviewed word counts per translatable file, used both
        /// for the oversize check and for the splitting.
        /// </summary>
        private readonly IProjectPackageStatistics _projectPackageStatistics;

        /// <summary>
        /// Eligible files; null until given to the constructor or loaded by InitProjectFiles.
        /// </summary>
        private IProjectFile[] _projectFiles;
        /// <summary>
        /// Current selection; null means it will be recomputed from the project on the next read of
        /// SelectedProjectFiles.
        /// </summary>
        private IProjectFile[] _selectedProjectFiles;

        /// <summary>
        /// Without explicit files, both file lists are loaded from the project on first access.
        /// </summary>
        public CreateProjectPackageWizardData(IProject project)
            : this(project, null)
        {
        }

        /// <summary>
        /// When projectFiles is given, it is used as the eligible set as is, without
        /// IsFileAllowedInProjectPackage filtering, and the default selection is computed from it
        /// immediately.
        /// </summary>
        public CreateProjectPackageWizardData(IProject project, IProjectFile[] projectFiles)
        {
            // Project must be set before AutoUpdateSelectedFiles, because the default-selection
            // rule reads Project.IsPublished.
            Project = project;
            _projectFiles = projectFiles;

            if (_projectFiles != null)
            {
                AutoUpdateSelectedFiles();
            }

            _settingsGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("CreateProjectPackageWizardData");

            _projectPackageStatistics = new ProjectPackageStatistics();
        }

        public IProject Project
        {
            get;
        }

        /// <summary>
        /// Lazily loaded; the first read also resets SelectedProjectFiles to the default selection
        /// through InitProjectFiles.
        /// </summary>
        public IProjectFile[] ProjectFiles
        {
            get
            {
                if (_projectFiles != null)
                {
                    return _projectFiles;
                }

                InitProjectFiles();

                return _projectFiles;
            }
        }

        /// <summary>
        /// If nothing is selected yet, InitProjectFiles reloads both lists from the project, even
        /// when files were given to the constructor.
        /// </summary>
        public IProjectFile[] SelectedProjectFiles
        {
            get
            {
                if (_selectedProjectFiles != null)
                {
                    return _selectedProjectFiles;
                }

                InitProjectFiles();

                return _selectedProjectFiles;
            }
            // Setting null makes the next read reload the files from the project and apply the
            // default selection again.
            set
            {
                _selectedProjectFiles = value;
            }
        }

        /// <summary>
        /// Whether the user may put a file into a package: on a published project the user needs
        /// checkout permission, canceled files are refused, and otherwise localizable files not
        /// checked out to someone else, or reference files, qualify.
        /// </summary>
        public bool CanIncludeInProjectPackage(IProjectFile file)
        {
            if (Project.IsPublished && !ProjectServerHelpers.HasUserPermissionToCheckoutFiles(Project, new[] {file}, false))
            {
                return false;
            }

            if (file.IsCanceled)
            {
                return false;
            }

            // A localizable file checked out to another user falls through to the reference-file
            // test instead of returning false at once.
            var localizableFile = file as ILocalizableFile;
            if (localizableFile != null && !localizableFile.CheckedOutToAnotherUser)
            {
                return true;
            }

            return file is IReferenceFile;
        }

        private bool ShouldIncludeInProjectPackageByDefault(IProjectFile file)
        {
            if (Project.IsPublished && !ProjectServerHelpers.HasUserPermissionToCheckoutFiles(Project, new[] { file }, false))
            {
                return false;
            }

            if (file.IsCanceled)
            {
                return false;
            }

            var localizableFile = file as ILocalizableFile;
            if (localizableFile != null)
            {
                // An open task of mine skips the localizable branch, so the result then depends
                // only on whether the file is a reference file.
                var manualTask = localizableFile.LastTaskFileAssignedByMe;
                if (manualTask == null || manualTask.IsComplete)
                {
                    if (!localizableFile.CheckedOutToAnotherUser)
                    {
                        return true;
                    }
                }
            }

            return file is IReferenceFile;
        }

        /// <summary>
        /// Filter passed to Project.GetProjectFiles; it decides which files appear in ProjectFiles
        /// at all.
        /// </summary>
        private bool IsFileAllowedInProjectPackage(IProjectFile file)
        {
            // A project that is not local (one kept in the cloud) gives no file to a package.
            if (file.Project != null && file.Project.IsCloudBased)
            {
                return false;
            }

            // Files that are not language files are excluded.
            var source = file as ILanguageFile;
            if (source == null)
            {
                return false;
            }

            // only reference files are allowed to be sources
            if (source.IsSource && !(source is IReferenceFile))
            {
                return false;
            }

            // The two merge checks work as a pair: a file that has been merged into a merged file
            // in Merged state is excluded, and a merged file is allowed only while it is itself in
            // Merged state, so a merged file and its parts are never both listed.
            var translatableFile = file as ITranslatableFile;
            if (translatableFile != null)
            {
                // merged translatable files cannot be checked out, only the original translatable files are allowed
                IMergedTranslatableFile mergedFile = translatableFile.MergedFile;
                if (mergedFile != null && mergedFile.MergeState == MergeState.Merged)
                {
                    return false;
                }

                var mergedTranslatableFile = translatableFile as IMergedTranslatableFile;
                if (mergedTranslatableFile != null && mergedTranslatableFile.MergeState != MergeState.Merged)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Replaces both lists: the eligible files from the project, filtered, and the default
        /// selection over them.
        /// </summary>
        private void InitProjectFiles()
        {
            _projectFiles = Project.GetProjectFiles(IsFileAllowedInProjectPackage);
            AutoUpdateSelectedFiles();
        }

        /// <summary>
        /// Builds the selection by applying ShouldIncludeInProjectPackageByDefault to each eligible
        /// file, keeping project order; _projectFiles must be non-null here.
        /// </summary>
        private void AutoUpdateSelectedFiles()
        {
            var selectedProjectFiles = new List<IProjectFile>();

            foreach (IProjectFile file in _projectFiles)
            {
                if (ShouldIncludeInProjectPackageByDefault(file))
                {
                    selectedProjectFiles.Add(file);
                }
            }

            _selectedProjectFiles = selectedProjectFiles.ToArray();
        }

        
        #region Package Settings
        // Target
        public string TargetFolder
        {
            // Empty string when no folder has been stored; PackageFileExists and
            // GetUniquePackageName combine it with package names.
            get => (string)_settingsGroup.GetSetting<string>(TargetFolderSetting, string.Empty);
            set => _settingsGroup.GetSetting<string>(TargetFolderSetting).Value = value;
        }

        public ProjectPackageSplitOptions SplitOptions
        {
            // SingleComponent by default, which produces one package and disables all word-count
            // splitting.
            get => (ProjectPackageSplitOptions)_settingsGroup.GetSetting(SplitOptionsSetting, ProjectPackageSplitOptions.SingleComponent);
            set => _settingsGroup.GetSetting<ProjectPackageSplitOptions>(SplitOptionsSetting).Value = value;
        }

        // Limiters
        public bool MaxWordsEnabled
        {
            // Each limit has an enabled flag (default false) and a value (default 1000); the value
            // is used only while its flag is true.
            get => (bool)_settingsGroup.GetSetting(MaxWordCountEnabledSetting, false);
            set => _settingsGroup.GetSetting<bool>(MaxWordCountEnabledSetting).Value = value;
        }

        public int MaxWords
        {
            get => (int)_settingsGroup.GetSetting(MaxWordCountSetting, MaxWordCountNumber);
            set => _settingsGroup.GetSetting<int>(MaxWordCountSetting).Value = value;
        }

        public bool MaxUntranslatedWordsEnabled
        {
            get => (bool)_settingsGroup.GetSetting(MaxUntranslatedWordCountEnabledSetting, false);
            set => _settingsGroup.GetSetting<bool>(MaxUntranslatedWordCountEnabledSetting).Value = value;
        }

        public int MaxUntranslatedWords
        {
            get => (int)_settingsGroup.GetSetting(MaxUntranslatedWordCountSetting, MaxWordCountNumber);
            set => _settingsGroup.GetSetting<int>(MaxUntranslatedWordCountSetting).Value = value;
        }

        public bool MaxUnreviewedWordsEnabled
        {
            get => (bool)_settingsGroup.GetSetting(MaxUnreviewedWordCountEnabledSetting, false);
            set => _settingsGroup.GetSetting<bool>(MaxUnreviewedWordCountEnabledSetting).Value = value;
        }

        public int MaxUnreviewedWords
        {
            get => (int)_settingsGroup.GetSetting(MaxUnreviewedWordCountSetting, MaxWordCountNumber);
            set => _settingsGroup.GetSetting<int>(MaxUnreviewedWordCountSetting).Value = value;
        }

        // Project resources
        /// <summary>
        /// Gets or sets a value which indicates whether to include project TMs, main and legacy TM, in the package or not.
        /// </summary>
        public bool IncludeMainTranslationMemories
        {
            get => (bool)_settingsGroup.GetSetting(IncludeMainTranslationMemoriesSettings, false);
            set => _settingsGroup.GetSetting<bool>(IncludeMainTranslationMemoriesSettings).Value = value;
        }

        /// <summary>
        /// Gets or sets a value which indicates whether to include AutoSuggest Dictionaries in the package or not.
        /// </summary>
        public bool IncludeAutoSuggestDictionaries
        {
            get => (bool)_settingsGroup.GetSetting(IncludeAutoSuggestDictionariesSettings, false);
            set => _settingsGroup.GetSetting<bool>(IncludeAutoSuggestDictionariesSettings).Value = value;
        }

        /// <summary>
        /// Stored in the settings group and defaulting to false, like the other resource options.
        /// </summary>
        public bool IncludeTermbases
        {
            get => (bool)_settingsGroup.GetSetting(IncludeTermbasesSettings, false);
            set => _settingsGroup.GetSetting<bool>(IncludeTermbasesSettings).Value = value;
        }

        /// <summary>
        /// Kept only in this object, unlike the neighbouring options, so it starts false for every
        /// new wizard data instance.
        /// </summary>
        public bool IncludeTermbasesForLegacyStudio { get; set; }

        // Project extras
        public bool IncludeReports
        {
            // The report and statistics options default to true when nothing is stored.
            get => (bool)_settingsGroup.GetSetting(IncludeReportsSetting, true);
            set => _settingsGroup.GetSetting<bool>(IncludeReportsSetting).Value = value;
        }

        public bool IncludeExistingReports
        {
            get => (bool)_settingsGroup.GetSetting(IncludeExistingReportsSetting, true);
            set => _settingsGroup.GetSetting<bool>(IncludeExistingReportsSetting).Value = value;
        }

        public bool RecomputeStatistics
        {
            get => (bool)_settingsGroup.GetSetting(RecomputeStatisticsSetting, true);
            set => _settingsGroup.GetSetting<bool>(RecomputeStatisticsSetting).Value = value;
        }

        // Project Translation Memory Options
        public ProjectTranslationMemoryOptions ProjectTranslationMemoryOptions
        {
            get => (ProjectTranslationMemoryOptions) _settingsGroup.GetSetting(ProjectTranslationMemoryOptionsSetting, ProjectTranslationMemoryOptions.None);
            set => _settingsGroup.GetSetting<ProjectTranslationMemoryOptions>(ProjectTranslationMemoryOptionsSetting).Value = value;
        }

        // Project Translation Provider Root Settings
        public bool RemoveAutomatedTranslationProviders
        {
            // Defaults to true, unlike the other remove option below, which defaults to false.
            get => (bool) _settingsGroup.GetSetting(RemoveAutomatedTranslationProvidersSettings, true);
            set => _settingsGroup.GetSetting<bool>(RemoveAutomatedTranslationProvidersSettings).Value = value;
        }

        public bool RemoveServerBasedTranslationMemories
        {
            get => (bool)_settingsGroup.GetSetting(RemoveServerBasedTranslationMemoriesSettings, false);
            set => _settingsGroup.GetSetting<bool>(RemoveServerBasedTranslationMemoriesSettings).Value = value;
        }

        // Returning Package Settings
        public bool RunVerificationBeforeReturningPackage
        {
            // Stored in the project's ReturningPackageSettings group rather than in the user
            // settings group, so it belongs to the project.
            get
            {
                var settings = Project.Settings.GetSettingsGroup<ReturningPackageSettings>();
                return settings.RunVerificationBeforeReturningPackage;
            }
            set
            {
                var settings = Project.Settings.GetSettingsGroup<ReturningPackageSettings>();
                settings.RunVerificationBeforeReturningPackage = value;
            }
        }
        #endregion

        /// <summary>
        /// Requires Packages to be built by SplitIntoPackages first. A package is oversized when
        /// the summed counts of its translatable files exceed an enabled limit; equal to the limit
        /// is not oversized.
        /// </summary>
        public bool HasOversizedPackages()
        {
            // for have one single package file, maximum sizes don't care so we don't need to check
            if (SplitOptions == ProjectPackageSplitOptions.SingleComponent)
            {
                return false;
            }

            // The first package over any enabled limit ends the check with true.
            foreach (var projectPackageData in Packages)
            {
                int wordCount = 0;
                int untranslatedWordCount = 0;
                int unreviewedWordCount = 0;
                foreach (var taskFile in projectPackageData.TaskFiles)
                {
                    // Reference and other non-translatable task files add no words to the totals.
                    var translatableFile = taskFile.ProjectFile as ITranslatableFile;
                    if (translatableFile != null)
                    {
                        wordCount += _projectPackageStatistics.GetTotalWords(translatableFile);
                        untranslatedWordCount += _projectPackageStatistics.GetUntranslatedWords(translatableFile);
                        unreviewedWordCount += _projectPackageStatistics.GetUnreviewedWords(translatableFile);
                    }
                }

                // Example: limit 1000 enabled, files of 600 and 500 words in one package give 1100
                // > 1000, so the result is true.
                if (MaxWordsEnabled && wordCount > MaxWords)
                {
                    return true;
                }

                if (MaxUntranslatedWordsEnabled && untranslatedWordCount > MaxUntranslatedWords)
                {
                    return true;
                }

                if (MaxUnreviewedWordsEnabled && unreviewedWordCount > MaxUnreviewedWords)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Renames each package only against files already present in the target folder; names are
        /// not compared with each other within Packages.
        /// </summary>
        public void EnsureUniquePackageNames()
        {
            foreach (var projectPackageData in Packages)
            {
                projectPackageData.Name = GetUniquePackageName(projectPackageData.Name);
            }
        }

        /// <summary>
        /// Returns false when the folder or name makes an invalid path, since any exception from
        /// building or probing the path is swallowed.
        /// </summary>
        public bool PackageFileExists(string packageName)
        {
            try
            {
                // The name gets the project package file extension before the lookup, so only
                // package files with that extension count as existing.
                var projectPackageFilePath = System.IO.Path.Combine(TargetFolder, packageName + FileTypes.ProjectPackageFileExtension);
                if (System.IO.File.Exists(projectPackageFilePath))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // catch all invalid filename exceptions
            }
            return false;
        }

        /// <summary>
        /// Rebuilds Packages from the current selection; any earlier list, including packages added
        /// with AddNewPackage, is discarded.
        /// </summary>
        public void SplitIntoPackages()
        {
            Packages = new List<IProjectPackageData>();
            // One package named after the project with every selected file; the early return skips
            // the word-limit splitting entirely.
            if (SplitOptions == ProjectPackageSplitOptions.SingleComponent)
            {
                var projectPackageData = new ProjectPackageData(Project.Name) { DueDate = Project.DueDate };
                projectPackageData.AddProjectFiles(SelectedProjectFiles);
                Packages.Add(projectPackageData);
                return;
            }
            else
            {
                var languagePackageDatas = new Dictionary<Language, IProjectPackageData>();
                // The source-language package is created and registered, but it is added to
                // Packages only if it ends up with task files.
                var sourcePackageData = new ProjectPackageData(Project.Name + "_" + Project.SourceLanguage.IsoAbbreviation) { DueDate = Project.DueDate };
                // Keeps files that are not source language files, plus source files that are
                // reference files.
                var projectFilesUsed = SelectedProjectFiles.Where(pf => (!(pf is ILanguageFile languageFile && languageFile.IsSource) || (pf is IReferenceFile)));
                // Note: 1 source language
                languagePackageDatas[Project.SourceLanguage] = sourcePackageData;

                // Project.TargetLanguageCount is not actually the right info, because 'views' also hold this information, that is the reason we hold Project.TargetLanguages
                var languages = Project.TargetLanguages;
                foreach (var targetLanguage in languages)
                {
                    //Note: create target package per target language
                    var projectPackageData = new ProjectPackageData(Project.Name + "_" + targetLanguage.IsoAbbreviation) { DueDate = Project.DueDate };
                    // Each target-language package is handed this filtered set through
                    // AddProjectFiles before its language files are added.
                    projectPackageData.AddProjectFiles(projectFilesUsed);
                    languagePackageDatas[targetLanguage] = projectPackageData;
                }

                // Each selected non-source language file is routed to the package of its own
                // language.
                foreach (var projectFile in SelectedProjectFiles)
                {
                    var file = projectFile as ILanguageFile;
                    if ((file != null) && !file.IsSource)
                    {
                        // A file whose language is neither the source nor one of
                        // Project.TargetLanguages has no key in the dictionary, so the indexer
                        // throws KeyNotFoundException.
                        var projectPackageData = languagePackageDatas[file.Language];
                        projectPackageData.AddProjectFile(projectFile);
                    }
                }

                //now exclude the source project package as it is mostly empty
                //only add the project packages that contain non reference task files
                foreach (var language in languagePackageDatas.Keys)
                {
                    // Only packages that received task files are kept; the order follows the
                    // dictionary's enumeration.
                    var projectPackageData = languagePackageDatas[language];
                    if (projectPackageData.TaskFiles.Any())
                    {
                        Packages.Add(projectPackageData);
                    }
                }
            }

            // Limits apply only in per-language mode; each grouped package is replaced by one or
            // more packages that respect the enabled limits.
            if (MaxWordsEnabled || MaxUntranslatedWordsEnabled || MaxUnreviewedWordsEnabled)
            {
                Packages = SplitPackages(Packages);
            }
        }

        /// <summary>
        /// Appends _1, _2, and so on until no package file of that name exists in TargetFolder; a
        /// missing folder means no conflict.
        /// </summary>
        private string GetUniquePackageName(string baseName)
        {
            if (!System.IO.Directory.Exists(TargetFolder))
            {
                return baseName;
            }
            var newName = baseName;
            var counter = 1;
            while (PackageFileExists(newName))
            {
                // Example: when "Proj_de" and "Proj_de_1" exist, the loop tries "Proj_de_1" and
                // then "Proj_de_2", and returns "Proj_de_2".
                newName = $"{baseName}_{counter++}";
            }

            return newName;
        }

        /// <summary>
        /// Concatenates the split results of each package in input order.
        /// </summary>
        private List<IProjectPackageData> SplitPackages(List<IProjectPackageData> packages)
        {
            var allTargetProjectPackages = new List<IProjectPackageData>();
            foreach (var projectPackageData in packages)
            {
                allTargetProjectPackages.AddRange(SplitPackage(projectPackageData));
            }

            return allTargetProjectPackages;
        }

        /// <summary>
        /// Splits one package: translatable task files are packed greedily under the enabled
        /// limits, and reference files go together into one extra trailing package.
        /// </summary>
        private List<IProjectPackageData> SplitPackage(IProjectPackageData projectPackageData)
        {
            var projectPackages = new List<IProjectPackageData>();
            var taskFiles = new List<IProjectPackageFileData>();
            // Only translatable task files are packed; reference files are collected separately
            // below, and task files of other kinds do not reach the result.
            foreach (var tf in projectPackageData.TaskFiles)
            {
                if (tf.ProjectFile is ITranslatableFile)
                {
                    taskFiles.Add(tf);
                }
            }

            // easy if max-wordcount is enforced: order task files descending, start with largest,
            // stick smaller files to fill package to maximally allowed max-wordcount 
            if (MaxWordsEnabled)
            {
                // The sort is descending and uses only the first enabled limit in the order total,
                // untranslated, unreviewed; the other enabled limits still constrain the fit.
                taskFiles.Sort(new WordsComparer());
            }
            else if (MaxUntranslatedWordsEnabled)
            {
                taskFiles.Sort(new UntranslatedWordsComparer());
            }                                   
            else if (MaxUnreviewedWordsEnabled)
            {
                taskFiles.Sort(new UnreviewedWordsComparer());
            }                    

            // Each pass opens a new package seeded with the largest remaining file, which is
            // placed even if it alone exceeds a limit.
            while (taskFiles.Count > 0)
            {
                var projectFileData = taskFiles[0];
                var translatableFile = projectFileData.TranslatableFile;

                // Split names append a 1-based sequence number directly to the original name, e.g.
                // "Proj_de" becomes "Proj_de1", "Proj_de2".
                var newProjectPackageData = new ProjectPackageData(projectPackageData.Name + (projectPackages.Count + 1)) { DueDate = projectPackageData.DueDate, ManualTaskTemplate = projectPackageData.ManualTaskTemplate };
                newProjectPackageData.TaskFiles.Add(projectFileData);
                projectPackages.Add(newProjectPackageData);

                taskFiles.RemoveAt(0);

                int wordCount = _projectPackageStatistics.GetTotalWords(translatableFile);
                int untranslatedWordCount = _projectPackageStatistics.GetUntranslatedWords(translatableFile);
                int unreviewedWordCount = _projectPackageStatistics.GetUnreviewedWords(translatableFile);

                // start adding files to package until it's filled to allowed limits
                while (taskFiles.Count > 0 &&
                       (!MaxWordsEnabled || wordCount < MaxWords) &&
                       (!MaxUntranslatedWordsEnabled || untranslatedWordCount < MaxUntranslatedWords) &&
                       (!MaxUnreviewedWordsEnabled || unreviewedWordCount < MaxUnreviewedWords))
                {
                    // Keeps adding the chosen fitting file until a limit is reached or no
                    // remaining file fits. Example, limit 1000 and files 800, 300, 150, 100:
                    // package 1 gets 800 then 100 (900, after which 150 would exceed the limit);
                    // package 2 gets 300 then 150.
                    int bestProjectFileIndexToAdd = FindBestNextPackageFileIndex(wordCount, untranslatedWordCount, unreviewedWordCount, taskFiles);
                    // -1 means no remaining file fits in the space left, so this package is closed
                    // and the outer loop opens a new one.
                    if (bestProjectFileIndexToAdd == -1)
                    {
                        break;
                    }

                    var tfd = taskFiles[bestProjectFileIndexToAdd];
                    taskFiles.RemoveAt(bestProjectFileIndexToAdd);
                    newProjectPackageData.TaskFiles.Add(tfd);
                    wordCount += _projectPackageStatistics.GetTotalWords(tfd.TranslatableFile);
                    untranslatedWordCount += _projectPackageStatistics.GetUntranslatedWords(tfd.TranslatableFile);
                    unreviewedWordCount += _projectPackageStatistics.GetUnreviewedWords(tfd.TranslatableFile);
                }
            }

            // Reference files are selected by FileRole, not by type, and all of them go into one
            // package, whatever their size.
            var listOfReferenceFiles = projectPackageData.TaskFiles.Where(fileData => fileData.ProjectFile.FileRole == FileRole.Reference).ToList();

            if (listOfReferenceFiles.Count > 0)
            {
                // Numbered after the word-limited packages, so it is always the last one.
                var referenceFilesPackageData = new ProjectPackageData(projectPackageData.Name + (projectPackages.Count + 1)) { DueDate = projectPackageData.DueDate, ManualTaskTemplate = projectPackageData.ManualTaskTemplate };
                foreach (var fileData in listOfReferenceFiles)
                {
                    referenceFilesPackageData.TaskFiles.Add(fileData);
                }

                projectPackages.Add(referenceFilesPackageData);
            }

            // If splitting produced a single package, it takes back the unnumbered original name.
            if (projectPackages.Count == 1)
            {
                projectPackages[0].Name = projectPackageData.Name;
            }

            return projectPackages;
        }

        /// <summary>
        /// Scans every remaining file and returns the highest index whose addition keeps all
        /// enabled counts within their limits, or -1. With the list sorted descending this is the
        /// smallest fitting file.
        /// </summary>
        private int FindBestNextPackageFileIndex(int words, int untranslatedWords, int unreviewedWords, List<IProjectPackageFileData> tfs)
        {
            // find best next file to add
            int index = 0;
            int foundLargestIndex = -1;
            while (index < tfs.Count)
            {
                // A disabled limit counts as always fitting; reaching the limit exactly still
                // fits, since only a sum above the limit fails.
                bool wordCountFit = !(MaxWordsEnabled) || !(words + _projectPackageStatistics.GetTotalWords(tfs[index].TranslatableFile) > MaxWords);
                bool untranslatedWordCountFit = !(MaxUntranslatedWordsEnabled) || !(untranslatedWords + _projectPackageStatistics.GetUntranslatedWords(tfs[index].TranslatableFile) > MaxUntranslatedWords);
                bool unreviewedWordCountFit = !(MaxUnreviewedWordsEnabled) || !(unreviewedWords + _projectPackageStatistics.GetUnreviewedWords(tfs[index].TranslatableFile) > MaxUnreviewedWords);

                if (wordCountFit && untranslatedWordCountFit && unreviewedWordCountFit)
                {
                    foundLargestIndex = index;
                }
                index++;
            }

            // Later matches overwrite earlier ones, so the last fitting index wins.
            return foundLargestIndex;
        }

        /// <summary>
        /// Null until SplitIntoPackages runs; AddNewPackage, the oversize check and the lookups
        /// below dereference it.
        /// </summary>
        public List<IProjectPackageData> Packages { get; private set; }


        #region AddNewPackage

        /// <summary>
        /// Appends an empty package with the project's due date; its name comes from a resource
        /// format filled with the new count, e.g. 4 when three packages exist.
        /// </summary>
        public IProjectPackageData AddNewPackage()
        {
            var projectPackageData = new ProjectPackageData(string.Format(StringResources.CreateProjectPackageWizard_PreviewPage_NewPackage,
                Packages.Count + 1)) { DueDate = Project.DueDate };
            Packages.Add(projectPackageData);

            return projectPackageData;
        }

        #endregion

        #region GetExistingProjectFile

        /// <summary>
        /// Finds a translatable task file for the same file (matched by Guid) in any package other
        /// than the current one; returns the first match with its package, or null with packageData
        /// set to null.
        /// </summary>
        public IProjectPackageFileData GetExistingWorkFile(IProjectPackageData currentPackageData,
            ILocalizableFile file, out IProjectPackageData packageData)
        {
            packageData = null;
            foreach (var pd in Packages)
            {
                if (pd != currentPackageData)
                {
                    foreach (var tf in pd.TaskFiles)
                    {
                        if (tf.ProjectFile.Guid == file.Guid && tf.FilePurpose == FilePurpose.Translatable)
                        {
                            packageData = pd;
                            return tf;
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region GetQueuedFiles

        /// <summary>
        /// Collects translatable task files whose last task assigned by me is still incomplete.
        /// </summary>
        public IProjectPackageFileData[] GetPreviouslySentFiles()
        {
            var queued = new List<IProjectPackageFileData>();
            foreach (var package in Packages)
            {
                foreach (var tf in package.TaskFiles)
                {
                    if (tf.FilePurpose == FilePurpose.Translatable)
                    {
                        var localizableFile = tf.ProjectFile as ILocalizableFile;
                        if (localizableFile != null)
                        {
                            var taskFile = localizableFile.LastTaskFileAssignedByMe;
                            if (taskFile != null && !taskFile.IsComplete)
                            {
                                queued.Add(tf);
                            }
                        }
                    }
                }
            }
            return queued.ToArray();
        }

        #endregion

        #region GetQueuedFiles

        /// <summary>
        /// Same scan as GetPreviouslySentFiles, but it checks the last task assigned to me rather
        /// than by me.
        /// </summary>
        public IProjectPackageFileData[] GetPreviouslyReceivedFiles()
        {
            var queued = new List<IProjectPackageFileData>();
            foreach (var package in Packages)
            {
                foreach (var tf in package.TaskFiles)
                {
                    if (tf.FilePurpose == FilePurpose.Translatable)
                    {
                        var localizableFile = tf.ProjectFile as ILocalizableFile;
                        if (localizableFile != null)
                        {
                            var taskFile = localizableFile.LastTaskFileAssignedToMe;
                            if (taskFile != null && !taskFile.IsComplete)
                            {
                                queued.Add(tf);
                            }
                        }
                    }
                }
            }
            return queued.ToArray();
        }

        #endregion

        /// <summary>
        /// Sorts largest first by comparing y against x; each comparer uses its own statistics
        /// instance.
        /// </summary>
        private class WordsComparer : IComparer<IProjectPackageFileData>
        {
            private readonly IProjectPackageStatistics _projectPackageStatistics;
            public WordsComparer()
            {
                _projectPackageStatistics = new ProjectPackageStatistics();
            }

            public int Compare(IProjectPackageFileData x, IProjectPackageFileData y)
            {
                return _projectPackageStatistics.GetTotalWords(y.TranslatableFile).CompareTo(_projectPackageStatistics.GetTotalWords(x.TranslatableFile));
            }
        }

        private class UntranslatedWordsComparer : IComparer<IProjectPackageFileData>
        {
            private readonly IProjectPackageStatistics _projectPackageStatistics;
            public UntranslatedWordsComparer()
            {
                _projectPackageStatistics = new ProjectPackageStatistics();
            }

            public int Compare(IProjectPackageFileData x, IProjectPackageFileData y)
            {
                return _projectPackageStatistics.GetUntranslatedWords(y.TranslatableFile).CompareTo(
                    _projectPackageStatistics.GetUntranslatedWords(x.TranslatableFile));
            }
        }

        private class UnreviewedWordsComparer : IComparer<IProjectPackageFileData>
        {
            private readonly IProjectPackageStatistics _projectPackageStatistics;

            public UnreviewedWordsComparer()
            {
                _projectPackageStatistics = new ProjectPackageStatistics();
            }

            public int Compare(IProjectPackageFileData x, IProjectPackageFileData y)
            {
                return _projectPackageStatistics.GetUnreviewedWords(y.TranslatableFile).CompareTo(_projectPackageStatistics.GetUnreviewedWords(x.TranslatableFile));
            }
        }
    }
}
