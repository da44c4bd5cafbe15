/*
 * Assembles the ODT preview by filling the two abstract slots of OdfPreviewComponentBuilder with
 * the ODT bilingual segment annotator and the ODT post tweaker that rewrites the generated HTML.
 * The file type manager factory goes straight to the base constructor.
 */
using Garletor.FileTypeSupport.Filters.Odf.Preview.Common;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Odt.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odt
{
    internal sealed class OdtPreviewComponentBuilder : OdfPreviewComponentBuilder
    {
        protected override IBilingualContentProcessor BilingualSegmentAnnotator
        {
            get;
            set;
        }

        protected override IFilePostTweaker BilingualPreviewPostTweaker
        {
            get;
            set;
        }
        public OdtPreviewComponentBuilder(Func<IFileTypeManager> fileTypeManager) : base(fileTypeManager)
        {
            BilingualSegmentAnnotator = new OdtBilingualSegmentAnnotator();
            BilingualPreviewPostTweaker = new OdtBilingualApiHtmlPreviewPostTweaker();
        }
    }
}
