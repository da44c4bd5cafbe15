using System;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    /// <summary>
    /// A placeholder tag, by its text (without brackets) and text equivalent.
    /// </summary>
    [Serializable]
    public class PlaceholderTagMarkup : BaseMarkupDataType
    {
        public string Text { get; set; }

        public string TextEquivalent { get; set; }
    }
}
