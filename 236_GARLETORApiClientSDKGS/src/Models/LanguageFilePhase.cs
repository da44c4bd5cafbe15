/*
 * Pairs a language file id with a phase id.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class LanguageFilePhase
    {
        public Guid LanguageFileId { get; set; }

        public int PhaseId { get; set; }
    }
}
