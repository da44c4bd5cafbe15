using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// What every tag has: its native content, the text shown for it and metadata.
    /// </summary>
    [Serializable]
    public abstract class AbstractBasicTagProperties : MetaDataContainer, IAbstractBasicTagProperties
    {
        public string TagContent { get; set; }

        public string DisplayText { get; set; }

        public override bool Equals(object obj)
        {
            return MetaDataEquals(obj) && obj is IAbstractBasicTagProperties other
                && other.TagContent == TagContent && other.DisplayText == DisplayText;
        }

        public override int GetHashCode() => TagContent == null ? 0 : TagContent.GetHashCode();

        public override string ToString() => TagContent;
    }
}
