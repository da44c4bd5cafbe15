/*
 * Contract for a named operation that runs through Execute and raises progress events.
 */
using System;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public interface IOperation
    {
        string Name { get; }
        event EventHandler<ProgressEventArgs> Progress;
        void Execute();
    }
}
