/*
 * Immutable pairing of a context info object with an integer position, both fixed at construction
 * and exposed through read-only properties. Neither argument is checked, so a null context info is
 * stored as given.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class ContextInfoPosition
    {
        public IContextInfo ContextInfo { get; private set; }
        public int Position { get; private set; }

        public ContextInfoPosition(IContextInfo contextInfo, int position)
        {
            ContextInfo = contextInfo;
            Position = position;
        }
    }
}
