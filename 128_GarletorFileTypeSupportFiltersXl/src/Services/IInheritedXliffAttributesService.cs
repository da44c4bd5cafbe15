/*
 * Copies the XLIFF attributes that an element inherits into a metadata container: directionality
 * and translate for inline elements, which are passed as object, and can-resegment for segments,
 * where the caller supplies a default value.
 */
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IInheritedXliffAttributesService
    {
        void UpdateDirectionalityAttribute(object inlineElement, IMetaDataContainer metaDataContainer);

        void UpdateTranslateAttribute(object inlineElement, IMetaDataContainer metaDataContainer);

        void UpdateCanResegmentAttribute(Segment segment, bool defaultCanResegment, IMetaDataContainer metaDataContainer);
    }
}
