/*
 * Turns the wizard's cloud memory configurations into one handler chain: each configuration gives
 * a create link followed by one import link per local file assigned to it.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish.Handlers;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish
{
	public static class TranslationMemoriesMigrationHandlerBuilder
	{
		public static IHandler<TranslationMemoriesMigrationRequestData> CreateHandler(
			ITranslationMemoryMigrationWizardData tmMigrationWizardData, ILogger logger,
			ITranslationBFFService translationResourcesBFFService)
		{
			if (tmMigrationWizardData == null)
			{
				throw new ArgumentNullException(nameof(tmMigrationWizardData));
			}

			if (logger == null)
			{
				throw new ArgumentNullException(nameof(logger));
			}

			if (translationResourcesBFFService == null)
			{
				throw new ArgumentNullException(nameof(translationResourcesBFFService));
			}

			// Example: cloud memories A with files a1 and a2, and B with b1, give Create(A),
			// Import(a1), Import(a2), Create(B), Import(b1). Each import uses the id set by the
			// nearest create link before it.
			IHandler<TranslationMemoriesMigrationRequestData> firstHandler = null;
			IHandler<TranslationMemoriesMigrationRequestData> nextHandler = null;
			foreach (var cloudTm in tmMigrationWizardData.TranslationMemoryMigration.CloudTmConfiguration)
			{
				var createCloudTmHandler = new CreateCloudTmHandler(cloudTm, logger, translationResourcesBFFService);
				if (firstHandler == null)
				{
					firstHandler = createCloudTmHandler;
					nextHandler = firstHandler;
				}
				else
				{
					// nextHandler always holds the value SetNext returned, and the next link is
					// attached to it.
					nextHandler = nextHandler.SetNext(createCloudTmHandler);
				}

				foreach (var fileBasedTm in cloudTm.FileBasedTmSources)
				{
					nextHandler = nextHandler.SetNext(new ImportFileBasedTmHandler(cloudTm, fileBasedTm, logger,
						translationResourcesBFFService));
				}
			}

			// Null when there are no cloud configurations.
			return firstHandler;
		}
	}
}
