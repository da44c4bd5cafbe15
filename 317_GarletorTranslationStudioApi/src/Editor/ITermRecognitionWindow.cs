/*
 * Exposes a HitList and a TermRecognitionCompleted event that listeners can subscribe to.
 */
using System;
using Garletor.TranslationStudio.Terminology;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ITermRecognitionWindow
    {
        HitList HitList { get; }
        event EventHandler TermRecognitionCompleted;
    }
}
