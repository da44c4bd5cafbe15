/*
 * Declares special-symbol handling: one Initialize overload takes the output handler, settings and
 * properties factory, separate calls set up the symbol tables, and output methods write text or
 * font-specific text.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols
{
    public interface ISymbolProcessor
    {
        void Initialize(INativeExtractionContentHandler output, SettingsCollection settings, IPropertiesFactory propertiesFactory);

        void Initialize();

        void InitializeSpecialSymbolTable();

        void InitializeInlineSpecialSymbols();

        void OutputTextWithPlaceholderSymbols(string textContent);

        void OutputTextInWebdings(string text, string fontName, IDictionary<string, string> properties);

        string GetEventsString(string tagContent);
    }
}
