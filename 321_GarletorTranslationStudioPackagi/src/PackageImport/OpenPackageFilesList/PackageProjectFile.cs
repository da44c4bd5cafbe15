/*
 * Wraps a project file for display in the package file list. It derives the name, path,
 * confirmation status, word count, progress and language from the wrapped file, and falls back to
 * defaults when the file is not translatable or has no statistics. Child files are wrapped again
 * with the same services and language table.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectSettingsViewApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;

namespace Garletor.TranslationStudio.Packaging.PackageImport.OpenPackageFilesList
{
	public class PackageProjectFile : ProjectFile
	{
		/// <summary>
		/// This is the view model's table, keyed by ISO code with case ignored.
		/// </summary>
		private readonly Dictionary<string, LanguageItem> _languageItemDictionary;
		private readonly IEventAggregator _eventAggregator;
		private readonly IMessageService _messageService;
		private readonly List<string> _fileUsageValues;
		private PackageProjectFile _selectedMergedProjectPackageFile;
		/// <summary>
		/// The base receives a null change-file-type service.
		/// </summary>
		public PackageProjectFile(IProjectFile projectFile, IEventAggregator eventAggregator, IMessageService messageService, List<string> fileUsageValues, Dictionary<string, LanguageItem> languageItemDictionary) : base(projectFile, eventAggregator, messageService, fileUsageValues, default(IChangeFileTypeService))
		{
			_eventAggregator = eventAggregator;
			_messageService = messageService;
			_fileUsageValues = fileUsageValues;
			_languageItemDictionary = languageItemDictionary;
		}

		/// <summary>
		/// CurrentFilename is used for language files, with Filename as the fallback.
		/// </summary>
		public override string FileName => (File as ILanguageFile)?.CurrentFilename ?? File?.Filename;
		/// <summary>
		/// For example, a PathInProject of "fr-FR\a.docx" is shown as "\fr-FR\a.docx".
		/// </summary>
		public string Path => "\\" + File.PathInProject;
		/// <summary>
		/// A file that is not translatable, or has no statistics, gets "Unknown".
		/// </summary>
		public string FileStatus => GetConfirmationLevelString((File as ITranslatableFile)?.ConfirmationStatistics?.CombinedConfirmationLevel);
		public int WordsCount => (File as ITranslatableFile)?.AnalysisStatistics?.Total?.Words ?? 0;
		public double PercentComplete => GetProgressPercentage(File);
		public bool IsReferenceFile => File is IReferenceFile;
		/// <summary>
		/// Lookup uses CultureInfo.Name, so "de-DE" also matches a key "DE-de"; a culture with no
		/// entry gives null.
		/// </summary>
		public LanguageItem Language => _languageItemDictionary.TryGetValue(File.Language.CultureInfo.Name, out var value) ? value : null;
		/// <summary>
		/// Each read builds new wrappers, so state set on the returned objects is not kept between
		/// reads.
		/// </summary>
		public List<PackageProjectFile> ChildPackageFiles => ChildFiles.Select(projectFile => new PackageProjectFile(projectFile.File, _eventAggregator, _messageService, _fileUsageValues, _languageItemDictionary)).ToList();

		public PackageProjectFile SelectedMergedPackageFile
		{
			get => _selectedMergedProjectPackageFile;
			set
			{
				// Assigning the same reference raises no change notification.
				if (ReferenceEquals(_selectedMergedProjectPackageFile, value))
				{
					return;
				}
				_selectedMergedProjectPackageFile = value;
				// The notification uses this property's name.
				OnPropertyChanged(nameof(SelectedMergedPackageFile));
			}
		}

		private double GetProgressPercentage(IProjectFile projectFile)
		{
			// The file must be translatable and have non-null ConfirmationStatistics; otherwise
			// progress is 0.
			if (projectFile is ITranslatableFile{ConfirmationStatistics: not null} translatableFile)
			{
				return translatableFile.ConfirmationStatistics.PercentCompleteBySegments;
			}

			return 0;
		}

		private string GetConfirmationLevelString(CombinedConfirmationLevel? confirmationLevel)
		{
			// The table is rebuilt on every call.
			var confirmationLevelStrings = new Dictionary<CombinedConfirmationLevel, string>
			{
				{ CombinedConfirmationLevel.Unspecified, StringResources.CombinedConfirmationLevel_Unspecified },
				{ CombinedConfirmationLevel.DraftTranslation, StringResources.CombinedConfirmationLevel_InTranslation },
				{ CombinedConfirmationLevel.Translated, StringResources.CombinedConfirmationLevel_Translated },
				{ CombinedConfirmationLevel.DraftReviewed, StringResources.CombinedConfirmationLevel_InReview },
				{ CombinedConfirmationLevel.RejectedTranslation, StringResources.CombinedConfirmationLevel_RejectedTranslation },
				{ CombinedConfirmationLevel.ApprovedTranslation, StringResources.CombinedConfirmationLevel_ApprovedTranslation },
				{ CombinedConfirmationLevel.DraftSignedOff, StringResources.CombinedConfirmationLevel_InSignOff },
				{ CombinedConfirmationLevel.RejectedSignOff, StringResources.CombinedConfirmationLevel_RejectedSignOff },
				{ CombinedConfirmationLevel.SignedOff, StringResources.CombinedConfirmationLevel_ApprovedSignOff },
			};

			// The && short-circuit means .Value is read only when a level is present.
			// DraftReviewed maps to the InReview text; a null level, or one missing from the
			// table, gives "Unknown".
			return confirmationLevel.HasValue && confirmationStringFound(out var confirmationString) ? confirmationString : "Unknown";

			bool confirmationStringFound(out string fallback) => confirmationLevelStrings.TryGetValue(confirmationLevel.Value, out fallback);
		}
	}
}
