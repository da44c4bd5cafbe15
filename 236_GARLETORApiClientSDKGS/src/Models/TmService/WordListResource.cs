using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// A language resource whose content is a plain list of words: variables, abbreviations or
    /// ordinal followers.
    /// </summary>
    public class WordListResource : RestLanguageResource
    {
        public List<string> Items { get; set; }
    }
}
