using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard
{
	/// <summary>
	/// What the wizard that creates a file-based memory gathers on its pages: name, languages, folder, fuzzy
	/// indexes, recognizers, fields and the memory whose settings it starts from. Its last page runs
	/// <see cref="CreateTranslationMemoryJobRequest"/>, which makes the memory and opens it in the manager.
	/// </summary>
	public class FileBasedTranslationMemoryWizardData : AbstractWizardData, IFileBasedTranslationMemoryWizardData
	{
		/// <summary>The extension of a file-based memory's file.</summary>
		public const string FileExtension = ".sdltm";

		private ITranslationMemory _templateTranslationMemory;

		public FileBasedTranslationMemoryWizardData(ITranslationMemoryManagementService service)
		{
			Service = service;
			Name = string.Empty;
			CanChangeLanguages = true;
			FuzzyIndexes = FuzzyIndexes.SourceWordBased | FuzzyIndexes.TargetWordBased;
			Recognizers = BuiltinRecognizers.RecognizeAll;
			Fields = new List<FieldDefinition>();
		}

		public ITranslationMemoryManagementService Service { get; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string Copyright { get; set; }

		public CultureInfo SourceLanguage { get; set; }

		public CultureInfo TargetLanguage { get; set; }

		public bool CanChangeLanguages { get; set; }

		public ILanguageDirection[] AvailableLanguageDirections { get; set; }

		/// <summary>
		/// The folder the memory's file goes into.
		/// </summary>
		public string Location { get; set; }

		/// <summary>
		/// The memory's file: its name with the memory extension in <see cref="Location"/>.
		/// </summary>
		public string FilePath => Path.Combine(Location ?? string.Empty, Name + FileExtension);

		public bool AllowOverwrite { get; set; }

		public FuzzyIndexes FuzzyIndexes { get; set; }

		/// <summary>
		/// Adds the character-based fuzzy indexes of source and target, which concordance searches in languages
		/// without spaces between words need.
		/// </summary>
		public bool CreateCharacterBasedIndices { get; set; }

		public bool SupportFineGrainedAlignment { get; set; }

		public BuiltinRecognizers Recognizers { get; set; }

		public WordCountFlags? WordCountFlags { get; set; }

		public IList<FieldDefinition> Fields { get; private set; }

		public ILanguageResourcesTemplate LanguageResourcesTemplate { get; set; }

		/// <summary>
		/// The memory created, once <see cref="CreateTranslationMemoryJobRequest"/> has run.
		/// </summary>
		public ITranslationMemoryManagementObject TranslationMemory { get; private set; }

		/// <summary>
		/// A memory whose settings the new one starts from: setting it takes its languages (where they may
		/// change), copyright, fuzzy indexes, recognizers, word count flags and fields.
		/// </summary>
		public ITranslationMemory TemplateTranslationMemory
		{
			get { return _templateTranslationMemory; }
			set
			{
				_templateTranslationMemory = value;
				if (value == null)
				{
					return;
				}
				ITranslationMemoryLanguageDirection languageDirection = value.LanguageDirections.FirstOrDefault();
				if (CanChangeLanguages && languageDirection != null)
				{
					SourceLanguage = languageDirection.SourceLanguage;
					TargetLanguage = languageDirection.TargetLanguage;
				}
				Copyright = value.Copyright;
				FuzzyIndexes = value.FuzzyIndexes & (FuzzyIndexes.SourceWordBased | FuzzyIndexes.TargetWordBased);
				CreateCharacterBasedIndices = (value.FuzzyIndexes & (FuzzyIndexes.SourceCharacterBased | FuzzyIndexes.TargetCharacterBased)) != 0;
				Recognizers = value.Recognizers;
				WordCountFlags = value.WordCountFlags;
				Fields = value.FieldDefinitions.Select(tmField => (FieldDefinition)tmField).ToList();
			}
		}

		/// <summary>
		/// Creates the memory the wizard data describes in its file (replacing a memory there only when
		/// <see cref="AllowOverwrite"/> is set), then opens it in the translation memory manager, which lists it
		/// from then on; the data's <see cref="TranslationMemory"/> is the memory opened.
		/// </summary>
		public class CreateTranslationMemoryJobRequest : AbstractJobRequest
		{
			private readonly FileBasedTranslationMemoryWizardData _data;

			public CreateTranslationMemoryJobRequest(FileBasedTranslationMemoryWizardData data)
				: base(StringResources.TranslationMemoryWizard_CreatingPage_Name, true)
			{
				_data = data;
			}

			public override void Execute(IJobExecutionContext context)
			{
				string filePath = _data.FilePath;
				context.ReportProgress(0, filePath);
				if (File.Exists(filePath))
				{
					if (!_data.AllowOverwrite)
					{
						throw new IOException(string.Format(StringResources.TranslationMemoryWizard_FileExists, filePath));
					}
					RemoveFromManager(filePath);
					File.Delete(filePath);
				}
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));

				FuzzyIndexes fuzzyIndexes = _data.FuzzyIndexes;
				if (_data.CreateCharacterBasedIndices)
				{
					fuzzyIndexes |= FuzzyIndexes.SourceCharacterBased | FuzzyIndexes.TargetCharacterBased;
				}
				BuiltinRecognizers recognizers = _data.LanguageResourcesTemplate?.Recognizers ?? _data.Recognizers;
				var translationMemory = new FileBasedTranslationMemory(filePath, _data.Description, _data.SourceLanguage, _data.TargetLanguage,
					fuzzyIndexes, recognizers);
				translationMemory.Copyright = _data.Copyright;
				WordCountFlags? wordCountFlags = _data.LanguageResourcesTemplate?.WordCountFlags ?? _data.WordCountFlags;
				if (wordCountFlags.HasValue)
				{
					translationMemory.WordCountFlags = wordCountFlags.Value;
				}
				foreach (FieldDefinition field in _data.Fields)
				{
					translationMemory.FieldDefinitions.Add((Field)field);
				}
				foreach (LanguageResourceBundle bundle in _data.LanguageResourcesTemplate?.LanguageResourceBundles ?? new LanguageResourceBundleCollection())
				{
					translationMemory.LanguageResourceBundles.Add(bundle.Clone());
				}
				translationMemory.Save();
				context.ReportProgress(80, filePath);

				_data.TranslationMemory = _data.Service.OpenFileBasedTranslationMemory(filePath);
				context.ReportProgress(100, filePath);
			}

			/// <summary>
			/// The memory in the file about to be replaced leaves the manager first: its sessions closed, its entry
			/// removed.
			/// </summary>
			private void RemoveFromManager(string filePath)
			{
				ITranslationMemoryManagementObject existing = _data.Service.TranslationMemories[FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(filePath)];
				if (existing == null)
				{
					return;
				}
				_data.Service.CloseAllMaintenanceSessions(existing, true);
				(existing as IRemoveableManagementObject)?.Remove();
			}
		}
	}
}
