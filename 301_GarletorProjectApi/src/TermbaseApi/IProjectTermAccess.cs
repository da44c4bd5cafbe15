/*
 * Declares project termbase access: recognition options, index updates for a language pair, and a
 * term recognition engine for term verification between two cultures with a minimum match value.
 */
using Garletor.MultiTerm.Client.TermAccess.TermRecognition;
using System.Globalization;

using Garletor.Core.Globalization;


namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Represents a project termbase access.
    /// </summary>
    public interface IProjectTermAccess
    {
        IProjectTermbaseRecognitionOptions RecognitionOptions { get; }
        void UpdateIndexes(Language sourceLanguage, Language targetLanguage);
        TermRecognitionEngine GetTermVerifierTermRecognitionEngine(CultureInfo source, CultureInfo target, int minMatch);
    }   
}
