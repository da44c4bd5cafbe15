/*
 * A shorter engine shape with id, name and rule id, plus a collection of Languages entries, each
 * one source language with its target languages.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    public class TranslationEngineLiteResponseModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string LanguageProcessingRuleId { get; set; }

        public ICollection<Languages> Languages { get; set; }
    }
}
