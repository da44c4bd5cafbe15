/*
 * Carries a list of target languages; the list stays null until it is set.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class UpdatedProjectTargetLanguagesEvent
    {
        public List<Language> AddedTargetLanguages { get; set; }
    }
}
