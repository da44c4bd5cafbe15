using System;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    /// <summary>
    /// Text put in place of the selection.
    /// </summary>
    [Serializable]
    public class TextMarkup : BaseMarkupDataType
    {
        public string Text { get; set; }
    }
}
