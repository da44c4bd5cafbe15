using System.Collections.Generic;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.Api.Packaging
{
    /// <summary>
    /// Any of the three collections may be null, so consumers must check before use.
    /// </summary>
    public class PackagingWizardDetail
    {
        /// <summary>
        /// Gets or sets the list of the pages which will be shown at the first step,
        /// before the default page at which the packaging info data is collected.
        /// </summary>
        public IList<ICustomWizardPage> FirstPages { get; set; }

        /// <summary>
        /// Gets or sets the list of the pages which will be shown at the last step,
        /// after the default page the packaging info data is collected.
        /// </summary>
        public IList<ICustomWizardPage> LastPages { get; set; }

        /// <summary>
        /// Gets or sets the key/value data collection used to communicate with the last registered event handler the creates those pages.
        /// </summary>
        public Dictionary<string, object> CustomData { get; set; }
    }
}
