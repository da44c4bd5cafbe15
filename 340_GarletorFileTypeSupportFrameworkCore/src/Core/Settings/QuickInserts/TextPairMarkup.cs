using System;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    /// <summary>
    /// Text put before and after the selection.
    /// </summary>
    [Serializable]
    public class TextPairMarkup : BaseMarkupDataType
    {
        public string StartText { get; set; }

        public string EndText { get; set; }
    }
}
