/*
 * A view in the Translation Memory Manager that is made of parts, can be sorted topologically and
 * is disposable.
 */
using System;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    // Interface for a view in the Translation Memory Manager. 
    public interface ITranslationMemoryManagerView : IViewWithParts, ITopologicalSortable, IDisposable
    {
        /// <summary>
        /// The explorer tree that goes with this view.
        /// </summary>
        ITranslationMemoryExplorer TranslationMemoryExplorer { get; }

        /// <summary>
        /// Parts are added and removed one at a time through these two methods.
        /// </summary>
        void AddViewPart(IViewPart viewPart);
        void RemoveViewPart(IViewPart viewPart);
    }
}
