/*
 * Holds text buffers for a symbol extension's properties and content, plus a markup container used
 * as fallback content; the buffers start empty and FallbackContent starts null.
 */
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class SymbolExtensionContext
    {
        public StringBuilder Properties { get; private set; }
        public StringBuilder Content { get; private set; }
        public IAbstractMarkupDataContainer FallbackContent { get; set; }

        public SymbolExtensionContext()
        {
            Properties = new StringBuilder();
            Content = new StringBuilder();
        }
    }
}
