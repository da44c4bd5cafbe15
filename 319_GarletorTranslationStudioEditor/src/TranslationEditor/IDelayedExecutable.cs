/*
 * Defines a task run after a delay, exposing the delay and its last run time.
 */
using System;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    interface IDelayedExecutable
    {
        int Delay { get; }
        DateTime? LastExecutionTime { get; }
        void Execute();
    }
}
