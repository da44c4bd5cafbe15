/*
 * Declares an alignment session: a disposable unit identified by a Guid. It carries a bilingual
 * document, its list of AlignmentData, source and target languages, a translation memory that may
 * be null (the import action checks for this), the view part showing it and its view mode. It also
 * holds an align file path with align and retrofit packages. Events report changes to the
 * document, the alignment list and the file path.
 */
using System;
using System.Collections.Generic;

using Garletor.Core.Processing.Alignment.Api;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Core.Processing.Alignment.Compression;
using Garletor.Core.Processing.Alignment.GarletorAlignPackage;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	public interface IAlignmentSession: IDisposable
	{
		event EventHandler DocumentChanged;

		event EventHandler AlignmentListChanged;

		event EventHandler GarletorAlignFilePathChanged;

		/// <summary>
		/// Uses the same Guid type as the keys of
		/// IAlignmentEditorService.AlignmentGoToEventHandlersDictionary.
		/// </summary>
		Guid Id { get; }

		IBilingualDocument Document { get; set; }

		List<AlignmentData> AlignmentList { get; set; }

		AlignmentSessionViewMode SessionViewMode { get; set; }

		string SourceLanguage { get; }

		string TargetLanguage { get; }

		ITranslationMemory TranslationMemory { get; }

		IAlignmentEditorViewPart ViewPart { get; set; }

		string GarletorAlignFilePath { get; set; }

		GarletorAlignPackage GarletorAlignPackage { get; set; }
		GarletorRetrofitPackage GarletorRetrofitPackage { get; set; }

		/// <summary>
		/// Paired with RemoveTemporaryGarletorAlignFile below.
		/// </summary>
		bool HasTemporaryGarletorAlignFile { get; }

		void RemoveTemporaryGarletorAlignFile();

	}
}
