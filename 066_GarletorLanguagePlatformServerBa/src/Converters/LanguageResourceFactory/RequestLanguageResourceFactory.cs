/*
 * Shared base that fixes the one conversion every language resource factory must provide.
 */
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.TmService.Sdk.Model;
using System;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.LanguageResourceFactory
{
    /// <summary>
    /// Each concrete factory derives from this and overrides only the conversion.
    /// </summary>
    public abstract class RequestLanguageResourceFactory : IRequestLanguageResourceFactory
    {
        /// <summary>
        /// Takes the stored entity and the target resource id and returns the request to send.
        /// </summary>
        public abstract RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id);
    }
}
