/*
 * Holds the settable data of one quick tag. The quick tag builders fill it in and add to its
 * markup list.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi
{
    /// <summary>
    /// A quick tag: its command, names, icon and the markup it inserts.
    /// </summary>
    public class QuickTag : IQuickTag
    {
        public string CommandId { get; set; }

        public LocalizableString CommandName { get; set; }

        public LocalizableString Description { get; set; }

        public IconDescriptor Icon { get; set; }

        /// <summary>
        /// Starts as an empty list so builders can add markup at once; items are kept in the order
        /// they are added.
        /// </summary>
        public IList<IAbstractMarkupData> MarkupDataContent { get; set; } = new List<IAbstractMarkupData>();

        public bool DisplayOnToolBar { get; set; }

        public bool IsDefaultQuickTag { get; set; }

        public override string ToString() => CommandId;
    }
}
