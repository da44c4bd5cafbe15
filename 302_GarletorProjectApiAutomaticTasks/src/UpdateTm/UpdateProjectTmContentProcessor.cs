/*
 * Project translation memory variant of the update-TM content processor. The hash is stored in the
 * origin's metadata under a project-specific key instead of OriginalTranslationHash, so the master
 * hash is not overwritten. Usage-count behaviour is left to the base class.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
	class UpdateProjectTmContentProcessor : AbstractUpdateTmContentProcessor
	{
		public UpdateProjectTmContentProcessor(ILanguageDirection languageDirection, ProjectCascade cascade,
			TranslationMemoryUpdateTaskSettings updateTaskSettings, Desktop.Platform.Services.IUserSettingsService userSettingsService)
			: base(languageDirection, cascade, updateTaskSettings, userSettingsService)
		{
		}

		protected override int GetTranslationHash(ITranslationOrigin translationOrigin)
		{
			if (translationOrigin == null)
			{
				return 0;
			}

			var projectTranslationHash = translationOrigin.GetMetaData("GARLETOR:ProjectTranslationHash");
			// Uses the metadata value when present and otherwise falls back to
			// OriginalTranslationHash, so an origin this class never wrote still reports the
			// master hash.
			return Convert.ToInt32(!string.IsNullOrEmpty(projectTranslationHash) ? projectTranslationHash : translationOrigin.OriginalTranslationHash);
		}

		protected override void SetTranslationHash(ITranslationOrigin translationOrigin, string hashValue)
		{
			if (translationOrigin == null)
			{
				return;
			}

			// Writes every time, replacing any earlier project hash.
			translationOrigin.SetMetaData("GARLETOR:ProjectTranslationHash", hashValue);
		}
	}
}
