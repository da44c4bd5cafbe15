using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A tag the user can insert from the editor: its command, names, icon and the markup it inserts.
    /// </summary>
    public interface IQuickTag
    {
        string CommandId { get; set; }

        LocalizableString CommandName { get; set; }

        LocalizableString Description { get; set; }

        IconDescriptor Icon { get; set; }

        /// <summary>
        /// The markup the quick tag inserts (a tag pair or a placeholder).
        /// </summary>
        IList<IAbstractMarkupData> MarkupDataContent { get; set; }

        bool DisplayOnToolBar { get; set; }

        /// <summary>
        /// True for the standard quick tags (bold, italic, ...).
        /// </summary>
        bool IsDefaultQuickTag { get; set; }
    }
}
