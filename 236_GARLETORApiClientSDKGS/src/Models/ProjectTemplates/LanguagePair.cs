using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates
{
    /// <summary>
    /// A language pair of a translation memory and its number of translation units.
    /// </summary>
    public class LanguagePair
    {
        public string Source { get; set; }
        public string Target { get; set; }
        public int TuCount { get; set; }
    }
}
