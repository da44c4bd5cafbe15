using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	/// <summary>
	/// A language direction of a file-based memory offered either way round. A request in the memory's own
	/// direction (or a compatible one: en-GB for en-US) goes to the memory; a request in the reverse direction goes
	/// to the memory's reverse copy beside it (<see cref="ReversedTMPath"/>), which is made, with its progress shown,
	/// the first time it is needed. A request the memory fits neither way gets placeholder results.
	/// </summary>
	internal class BidiFilebasedTranslationMemoryLanguageDirection : SwitchableLanguageDirection, ITranslationMemoryLanguageDirection
	{
		private readonly Dictionary<LanguagePair, AnyTMLanguageDirection> _languageDirections = new Dictionary<LanguagePair, AnyTMLanguageDirection>();

		public BidiFilebasedTranslationMemoryLanguageDirection(AnyFileBasedTMProvider tm, CultureInfo sourceLanguage, CultureInfo targetLanguage)
			: base(tm, sourceLanguage, targetLanguage)
		{
		}

		private AnyFileBasedTMProvider AnyTm => (AnyFileBasedTMProvider)TranslationProvider;

		private FileBasedTranslationMemory InnerTm => AnyTm.InnerProvider;

		protected override ITranslationProviderLanguageDirection GetCurrentLanguageDirection(string segment)
		{
			return GetLanguageDirection((CultureInfo)SourceLanguage);
		}

		protected override ITranslationProviderLanguageDirection GetCurrentLanguageDirection(Segment segment)
		{
			CultureInfo culture = segment?.Culture;
			return GetLanguageDirection(culture == null || string.IsNullOrEmpty(culture.Name) ? (CultureInfo)SourceLanguage : culture);
		}

		protected override ITranslationProviderLanguageDirection GetCurrentLanguageDirection(TranslationUnit tu, bool isUpdate)
		{
			return GetLanguageDirection(Utils.GetCurrentSegmentSourceLanguage(tu, isUpdate) ?? (CultureInfo)SourceLanguage);
		}

		/// <summary>
		/// The wrapper of the inner direction that fits text in the source language given, translated into this
		/// direction's target language; null when the memory fits that pair neither way.
		/// </summary>
		private AnyTMLanguageDirection GetLanguageDirection(CultureInfo sourceLanguage)
		{
			LanguagePair requested = new LanguagePair(sourceLanguage, (CultureInfo)TargetLanguage);
			if (_languageDirections.TryGetValue(requested, out AnyTMLanguageDirection languageDirection))
			{
				return languageDirection;
			}

			LanguagePair tmLanguageDirection = InnerTm.SupportedLanguageDirections[0];
			if (ReverseTM.IsReverse(requested, tmLanguageDirection))
			{
				FileBasedTranslationMemory reverseTm = ReverseTM.GetReverseTM(InnerTm) ?? PrepareReverseTM();
				languageDirection = CreateLanguageDirection(AnyTm, reverseTm.LanguageDirection, requested);
			}
			else if (tmLanguageDirection.SourceCulture.AreCompatible(requested.SourceCulture)
				&& tmLanguageDirection.TargetCulture.AreCompatible(requested.TargetCulture))
			{
				languageDirection = CreateLanguageDirection(AnyTm, InnerTm.GetLanguageDirection(tmLanguageDirection), requested);
			}
			else
			{
				return null;
			}
			_languageDirections[requested] = languageDirection;
			return languageDirection;
		}

		/// <summary>
		/// Makes the reverse copy of the memory, showing its progress: a memory that aligns fragments through its
		/// translation model gets its copy's model built and the copy's units aligned. A cancelled copy is removed
		/// again, so that the next request starts it afresh.
		/// </summary>
		private FileBasedTranslationMemory PrepareReverseTM()
		{
			var args = new ReverseTMOperationArgs();
			using (var createReverseTm = new CreateReverseTMOperation(InnerTm, args))
			using (var alignReverseTm = new AlignmentTranslationMemoryOperation(args))
			using (var dialog = new ProgressDialog())
			{
				dialog.ProgressMessage = StringResources.PrepareTMForReverseDirection;
				dialog.AddOperations(InnerTm.AlignerDefinition == null
					? new IOperation[] { createReverseTm }
					: new IOperation[] { createReverseTm, new BuildTranslationModelOperation(args), alignReverseTm });
				if (dialog.ShowDialog() != DialogResult.OK || args.ReversedTranslationMemory == null)
				{
					string reversedTmPath = new ReversedTMPath(InnerTm.FilePath).ToString();
					if (File.Exists(reversedTmPath))
					{
						File.Delete(reversedTmPath);
					}
					throw new OperationCanceledException(StringResources.TheTMPreparationProcessWasCancelled);
				}
			}
			return args.ReversedTranslationMemory;
		}

		protected virtual AnyTMLanguageDirection CreateLanguageDirection(AnyFileBasedTMProvider provider,
			ITranslationMemoryLanguageDirection inner, LanguagePair languagePair)
		{
			return new AnyTMLanguageDirection(provider, inner, languagePair);
		}

		#region ITranslationMemoryLanguageDirection: the memory in this direction's pair

		/// <summary>
		/// The direction for this direction's own pair, or null when the memory fits it neither way.
		/// </summary>
		private ITranslationMemoryLanguageDirection PairDirection => GetLanguageDirection((CultureInfo)SourceLanguage);

		ITranslationMemory ITranslationMemoryLanguageDirection.TranslationProvider => AnyTm;

		public override bool CanReverseLanguageDirection => true;

		public int GetTranslationUnitCount()
		{
			return PairDirection?.GetTranslationUnitCount() ?? 0;
		}

		public TranslationUnit GetTranslationUnit(PersistentObjectToken translationUnitId)
		{
			return PairDirection?.GetTranslationUnit(translationUnitId);
		}

		public TranslationUnit[] GetTranslationUnits(ref RegularIterator iterator)
		{
			return PairDirection?.GetTranslationUnits(ref iterator) ?? new TranslationUnit[0];
		}

		public TranslationUnit[] GetDuplicateTranslationUnits(ref DuplicateIterator iterator)
		{
			return PairDirection?.GetDuplicateTranslationUnits(ref iterator) ?? new TranslationUnit[0];
		}

		public bool DeleteTranslationUnit(PersistentObjectToken translationUnitId)
		{
			return PairDirection?.DeleteTranslationUnit(translationUnitId) ?? false;
		}

		public int DeleteTranslationUnits(PersistentObjectToken[] translationUnitIds)
		{
			return PairDirection?.DeleteTranslationUnits(translationUnitIds) ?? 0;
		}

		public int DeleteTranslationUnitsWithIterator(ref RegularIterator iterator)
		{
			return PairDirection?.DeleteTranslationUnitsWithIterator(ref iterator) ?? 0;
		}

		public int DeleteAllTranslationUnits()
		{
			return PairDirection?.DeleteAllTranslationUnits() ?? 0;
		}

		public int EditTranslationUnits(EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] translationUnitIds)
		{
			return PairDirection?.EditTranslationUnits(editScript, updateMode, translationUnitIds) ?? 0;
		}

		public int EditTranslationUnitsWithIterator(EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
		{
			return PairDirection?.EditTranslationUnitsWithIterator(editScript, updateMode, ref iterator) ?? 0;
		}

		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(EditScript editScript, ref RegularIterator iterator)
		{
			return PairDirection?.PreviewEditTranslationUnitsWithIterator(editScript, ref iterator) ?? new TranslationUnit[0];
		}

		public bool ApplyFieldsToTranslationUnit(FieldValues values, bool overwrite, PersistentObjectToken translationUnitId)
		{
			return PairDirection?.ApplyFieldsToTranslationUnit(values, overwrite, translationUnitId) ?? false;
		}

		public int ApplyFieldsToTranslationUnits(FieldValues values, bool overwrite, PersistentObjectToken[] translationUnitIds)
		{
			return PairDirection?.ApplyFieldsToTranslationUnits(values, overwrite, translationUnitIds) ?? 0;
		}

		public bool ReindexTranslationUnits(ref RegularIterator iterator)
		{
			return PairDirection?.ReindexTranslationUnits(ref iterator) ?? false;
		}

		#endregion
	}
}
