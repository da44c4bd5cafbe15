using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi
{
	public static class ProjectExtensions
	{
		/// <summary>
		/// Does nothing for a project that is not secure, so converters for ordinary projects never
		/// receive a key.
		/// </summary>
		public static void AddEncryptionKeyToConverter(this IProject project, IMultiFileConverter converter)
		{
			if (!project.IsSecure) return;

			// Overwrite resolution lets a second call replace a key already published under this
			// id instead of conflicting with it.
			converter.SharedObjects.PublishSharedObject("GARLETOR-ENC:EncryptionKey", project.EncryptionKey, IdConflictResolution.OverwriteOldWithNew);
		}

		/// <summary>
		/// Whether the configuration's cascade (of all its language pairs, or of a pair that overrides it) holds a
		/// translation provider other than a translation memory, such as a machine translation provider.
		/// </summary>
		public static bool HasProjectConfigurationSpecificProviders(this IProjectConfiguration projectConfiguration)
		{
			return new[] { projectConfiguration.CascadeItem }
				.Concat(projectConfiguration.LanguageDirections?.Select(direction => direction.CascadeItem) ?? Enumerable.Empty<ProjectCascadeItem>())
				.Where(cascadeItem => cascadeItem?.CascadeEntryItems != null)
				.SelectMany(cascadeItem => cascadeItem.CascadeEntryItems)
				.Any(entry => entry.MainTranslationProviderItem != null && !entry.MainTranslationProviderItem.IsTranslationMemory());
		}
	}
}
