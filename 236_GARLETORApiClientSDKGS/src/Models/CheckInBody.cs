/*
 * Carries a list of language file ids and one comment that applies to all of them.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class CheckInBody
    {
        public Guid[] LanguageFileIds { get; set; }

        public string Comment { get; set; }
    }
}
