using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Copies what every tag has from the properties of one kind of tag to those of another (a structure tag kept as a
    /// placeholder in a structure paragraph unit, and back).
    /// </summary>
    internal static class TagPropertiesCopier
    {
        public static void Copy(IAbstractTagProperties from, IAbstractTagProperties to)
        {
            to.TagContent = from.TagContent;
            to.DisplayText = from.DisplayText;
            to.TagId = from.TagId;
            to.CanHide = from.CanHide;
            to.IsSoftBreak = from.IsSoftBreak;
            to.IsWordStop = from.IsWordStop;
            foreach (var subSegment in from.LocalizableContent)
            {
                to.AddSubSegment((ISubSegmentProperties)subSegment.Clone());
            }
            foreach (var pair in from.MetaData)
            {
                to.SetMetaData(pair.Key, pair.Value);
            }
        }
    }
}
