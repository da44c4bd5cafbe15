/*
 * Assembles the ODS preview by filling the two abstract slots of OdfPreviewComponentBuilder: an
 * ODS segment annotator for bilingual content, and the ODS post tweaker that rewrites the
 * generated HTML file. The file type manager factory goes straight to the base constructor.
 */
using Garletor.FileTypeSupport.Filters.Odf.Preview.Common;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Ods.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Ods
{
    internal sealed class OdsPreviewComponentBuilder : OdfPreviewComponentBuilder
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

        public OdsPreviewComponentBuilder(Func<IFileTypeManager> fileTypeManager) : base(fileTypeManager)
        {
            BilingualSegmentAnnotator = new OdsBilingualSegmentAnnotator();
            BilingualPreviewPostTweaker = new OdsBilingualApiHtmlPreviewPostTweaker();
        }
    }
}
