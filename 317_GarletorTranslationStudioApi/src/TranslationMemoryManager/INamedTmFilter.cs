/*
 * A named translation memory filter whose name, expression and dirty flag can each be watched
 * through their own event.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using System;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	public interface INamedTmFilter
    {
        event EventHandler NameChanged;
        event EventHandler ExpressionChanged;
        event EventHandler IsDirtyChanged;

        string Name { get; set; }
        FilterExpression Expression { get; set; }
        bool IsReadOnly { get; }
        /// <summary>
        /// IsDirty can be set by the caller as well as read.
        /// </summary>
        bool IsDirty { get; set; }
        bool HasSavedState { get; }
    }
}
