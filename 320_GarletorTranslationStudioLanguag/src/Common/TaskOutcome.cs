/*
 * Task outcomes carry explicit values 0 to 2; TaskType values are implicit, Translate 0, Review 1.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
    public enum TaskOutcome
    {
        done = 0,

        accepted = 1,

        rejected = 2
    }

    public enum TaskType
    {
        Translate,
        Review
    }
}
