/*
 * Shared string constants. The Error_ values are the code, name and value triples that
 * HandleForbiddenStatus matches in Forbidden error details. The others are fixed engine and
 * category identifiers.
 */
namespace Garletor.LanguageCloud.Common
{
    public class Constants
    {
        public const string Q1_Baselines = "Q1";
        public const string Q2_Engines = "Q2";
        public const string Verticals = "VERTICALS";
        public const string CustomEngines = "CUSTOM";

        public const string Error_Code_InsufficientAuthorization = "insufficient.authorization";
        public const string Error_Name_Benefit = "benefit";
        public const string Error_Value_Termbase = "termbase";
        public const string Error_Value_Vertical = "vertical";
        public const string Error_Value_Character = "character";
    }
}
