/*
 * Master translation memory variant of the update-TM content processor. The base class runs the
 * update and calls back here to read and write a translation hash, which this class keeps in the
 * origin's OriginalTranslationHash property. It also allows usage counts to be incremented.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
	class UpdateMasterTmContentProcessor : AbstractUpdateTmContentProcessor
	{
		public UpdateMasterTmContentProcessor(ILanguageDirection languageDirection, ProjectCascade cascade,
			TranslationMemoryUpdateTaskSettings updateTaskSettings, Desktop.Platform.Services.IUserSettingsService userSettingsService)
			: base(languageDirection, cascade, updateTaskSettings, userSettingsService)
		{
		}

		protected override int GetTranslationHash(ITranslationOrigin translationOrigin)
		{
			// A null origin or an empty hash both give 0; otherwise the stored string is parsed as
			// a decimal integer, so "1234" gives 1234.
			if (translationOrigin != null && !string.IsNullOrEmpty(translationOrigin.OriginalTranslationHash))
			{
				return Convert.ToInt32(translationOrigin.OriginalTranslationHash);
			}
			return 0;
		}

		protected override void SetTranslationHash(ITranslationOrigin translationOrigin, string hashValue)
		{
			if (translationOrigin == null)
			{
				return;
			}

			// Assigns only when the value differs, so an unchanged hash leaves the origin
			// untouched.
			if (translationOrigin.OriginalTranslationHash != hashValue)
			{
				translationOrigin.OriginalTranslationHash = hashValue;
			}
		}

		protected override bool CanIncrementUsageCount()
		{
			return true;
		}
	}
}
