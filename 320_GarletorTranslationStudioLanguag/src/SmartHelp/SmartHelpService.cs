/*
 * Client for the help assistant's backend. It builds a BFF service client on first use and reuses
 * it for both the entitlement check and question answering. AskQuestionAsync sends each question
 * against a fixed knowledge-base name, without a conversation id. It maps the reply into a
 * SmartHelpModel answer whose snippets are deduplicated by title.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models.SmartHelp;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.LanguageCloud.SmartHelp.Model;

using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    public class SmartHelpService : ISmartHelpService
    {
        private readonly IApiClientBuilder _apiClientBuilder;
        private IStudioBFFService _bffService;
        private const string KnowledgeBase = "midelix2026";

        public SmartHelpService(IApiClientBuilder apiClientBuilder)
        {
            _apiClientBuilder = apiClientBuilder;
        }

        /// <summary>
        /// Returns the backend's CanConsume answer for the help entitlement; exceptions from the
        /// call are not caught here.
        /// </summary>
        public async Task<bool> IsEntitledAsync()
        {
            if (_bffService == null)
            {
                _bffService = _apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
            }

            var response = await _bffService.CanConsumeEntitlementAsync(TranslationStudioConstants.SmartHelpEntitlement);

            return response.CanConsume;
        }

        public async Task<SmartHelpModel> AskQuestionAsync(string question)
        {
            if (_bffService == null)
            {
                _bffService = _apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
            }

            // Passed as null on every call, because this service keeps no conversation id between
            // questions.
            const string conversationId = null;

            var response = await _bffService.AskQuestionAsync(KnowledgeBase, question, conversationId);

            // Snippets that share a title collapse to the first one in reply order, so titles A,
            // B, A give two snippets, with A taken from the first. Each ReadmoreLink goes through
            // new Uri, which throws on a null or relative string.
            return new SmartHelpModel
            {
                Message = response.Answer,
                MessageType = MessageType.Answer,
                IsCitation = false,
                Snippets = response.Snippets.Select(item => new Model.Snippet
                {
                    Title = item.ReadmoreTitle,
                    Link = new Uri(item.ReadmoreLink),
                    Content = item.Content
                }).GroupBy(item => item.Title)
                .Select(item => item.First()).ToList()
            };
        }
    }
}
