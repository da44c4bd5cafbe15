using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Core.Processing.Alignment.GarletorAlignPackage;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// One alignment open in the editor: its alignment (or retrofit) file, the package read from it, the bilingual
	/// document the editor shows, the alignments and the translation memory the aligned pairs go into. A session of
	/// two documents just aligned keeps its alignment file in a temporary folder until it is saved elsewhere.
	/// </summary>
	internal class AlignmentSession : IAlignmentSession
	{
		private IBilingualDocument _document;
		private List<AlignmentData> _alignmentList;
		private string _garletorAlignFilePath;
		private string _temporaryGarletorAlignFilePath;

		/// <summary>
		/// A session for aligning a source and a target document for the memory's language direction; its alignment
		/// file is made in a temporary folder.
		/// </summary>
		public AlignmentSession(string sourceFilePath, string targetFilePath, ITranslationMemory translationMemory, ITranslationMemoryLanguageDirection languageDirection)
			: this(translationMemory, languageDirection.SourceLanguage.Name, languageDirection.TargetLanguage.Name, AlignmentSessionViewMode.Alignment)
		{
			string folder = Path.Combine(Path.GetTempPath(), "GarletorAlignment", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			_temporaryGarletorAlignFilePath = Path.Combine(folder, Path.GetFileNameWithoutExtension(sourceFilePath) + "_"
				+ Path.GetFileNameWithoutExtension(targetFilePath) + StringResources.AlignmentTempFile_Extension);
			_garletorAlignFilePath = _temporaryGarletorAlignFilePath;
		}

		/// <summary>
		/// A session of an alignment file that was saved before, with the memory it names (null when it names none or
		/// the memory cannot be opened).
		/// </summary>
		public AlignmentSession(GarletorAlignPackage package, string filePath, ITranslationMemory translationMemory)
			: this(translationMemory, package.AlignmentSettingsInfo.LeftDocumentLanguage, package.AlignmentSettingsInfo.RightDocumentLanguage,
				AlignmentSessionViewMode.Alignment)
		{
			GarletorAlignPackage = package;
			_garletorAlignFilePath = filePath;
		}

		/// <summary>
		/// A session of a retrofit file.
		/// </summary>
		public AlignmentSession(GarletorRetrofitPackage package, string filePath)
			: this(null, package.AlignmentSettingsInfo.LeftDocumentLanguage, package.AlignmentSettingsInfo.RightDocumentLanguage,
				AlignmentSessionViewMode.Retrofit)
		{
			GarletorRetrofitPackage = package;
			GarletorAlignPackage = package;
			_garletorAlignFilePath = filePath;
		}

		private AlignmentSession(ITranslationMemory translationMemory, string sourceLanguage, string targetLanguage, AlignmentSessionViewMode viewMode)
		{
			Id = Guid.NewGuid();
			TranslationMemory = translationMemory;
			SourceLanguage = sourceLanguage;
			TargetLanguage = targetLanguage;
			SessionViewMode = viewMode;
		}

		public event EventHandler DocumentChanged;

		public event EventHandler AlignmentListChanged;

		public event EventHandler GarletorAlignFilePathChanged;

		public Guid Id { get; }

		public IBilingualDocument Document
		{
			get { return _document; }
			set
			{
				_document = value;
				DocumentChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public List<AlignmentData> AlignmentList
		{
			get { return _alignmentList; }
			set
			{
				_alignmentList = value;
				AlignmentListChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public AlignmentSessionViewMode SessionViewMode { get; set; }

		public string SourceLanguage { get; }

		public string TargetLanguage { get; }

		public ITranslationMemory TranslationMemory { get; }

		public IAlignmentEditorViewPart ViewPart { get; set; }

		public string GarletorAlignFilePath
		{
			get { return _garletorAlignFilePath; }
			set
			{
				if (_garletorAlignFilePath == value)
				{
					return;
				}
				_garletorAlignFilePath = value;
				GarletorAlignFilePathChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public GarletorAlignPackage GarletorAlignPackage { get; set; }

		public GarletorRetrofitPackage GarletorRetrofitPackage { get; set; }

		public bool HasTemporaryGarletorAlignFile => _temporaryGarletorAlignFilePath != null;

		/// <summary>
		/// Deletes the temporary alignment file and its folder, once the alignment is kept elsewhere.
		/// </summary>
		public void RemoveTemporaryGarletorAlignFile()
		{
			if (_temporaryGarletorAlignFilePath == null)
			{
				return;
			}
			string folder = Path.GetDirectoryName(_temporaryGarletorAlignFilePath);
			if (folder != null && Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
			_temporaryGarletorAlignFilePath = null;
		}

		public void Dispose()
		{
			if (_temporaryGarletorAlignFilePath != null && _garletorAlignFilePath == _temporaryGarletorAlignFilePath)
			{
				RemoveTemporaryGarletorAlignFile();
			}
			_document?.Dispose();
			_document = null;
		}
	}
}
