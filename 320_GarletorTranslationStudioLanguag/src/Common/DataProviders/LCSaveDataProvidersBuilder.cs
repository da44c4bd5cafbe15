/*
 * Builds the save-side providers with their own Studio BFF client, separate from the one
 * LCDataProvidersBuilder creates.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class LCSaveDataProvidersBuilder
    {
        public ILCSaveDataProviders Build(IApiClientBuilder apiClientBuilder)
        {           
            // This client is given a one-hour timeout, since the create-project request sent
            // through it carries the content of every project file.
            var bffService = apiClientBuilder.CreateConfigurator()
                    .WithTimeout(TimeSpan.FromHours(1))
                    .GetClient<IStudioBFFService, StudioBFFService>();                        
            
            var projectProvider = new ProjectProvider( bffService);

            return new LCSaveDataProviders(projectProvider);
        }
    }
}
