/*
 * Converts cloud API severities into the integer values of the QA checker severity enum.
 */
using ApiModels = Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings
{
    internal static class SeverityExtensions
    {
        /// <summary>
        /// Error, Warning and Info map to their QA checker counterparts, and Info becomes
        /// Information.
        /// </summary>
        public static int ToQaCheckerInt(this ApiModels.Severity severity)
        {
            switch (severity)
            {
                case ApiModels.Severity.Error:
                    return (int)Garletor.Verification.QAChecker.Model.QACheckerSeverity.Error;
                case ApiModels.Severity.Warning:
                    return (int)Garletor.Verification.QAChecker.Model.QACheckerSeverity.Warning;
                case ApiModels.Severity.Info:
                    return (int)Garletor.Verification.QAChecker.Model.QACheckerSeverity.Information;
                // Any other severity value maps to Ignore.
                default:
                    return (int)Garletor.Verification.QAChecker.Model.QACheckerSeverity.Ignore;
            }
        }
    }
}
