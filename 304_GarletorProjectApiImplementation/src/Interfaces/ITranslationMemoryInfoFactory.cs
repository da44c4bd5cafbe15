/*
 * Declares a factory that builds translation memory info from a provider URI.
 */
using System;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface ITranslationMemoryInfoFactory
    {
        ITranslationMemoryInfo Create(Uri translationProvideUri);
    }
}
