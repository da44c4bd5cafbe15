using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory
{
    public class SegmentationRulesResourceFactory : RequestLanguageResourceFactory
    {
        /// <summary>
        /// Null data leaves the rules to the server (type unknown), and any data gives the sentence
        /// rules it holds. The data is passed on as it is either way.
        /// </summary>
        public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
        {
            return new SegmentationRulesResourceRequest()
            {
                LanguageResourceId = id,
                CultureName = entity.CultureName,
                Type = LanguageResourceConverter.Convert(entity.Type),
                Data = entity.Data,
                RulesType = entity.Data == null ? SegmentationRulesType.Unknown : SegmentationRulesType.SentenceBased
            };
        }
    }
}
