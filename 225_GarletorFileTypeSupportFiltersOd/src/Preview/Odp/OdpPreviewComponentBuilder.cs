/*
 * Adapts the shared ODF preview builder for ODP. It sets the ODP bilingual segment annotator and
 * the ODP HTML post-tweaker.
 */
using System;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Common;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Odp.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odp
{
	internal sealed class OdpPreviewComponentBuilder : OdfPreviewComponentBuilder
	{
		protected override IBilingualContentProcessor BilingualSegmentAnnotator { get; set; }
		protected override IFilePostTweaker BilingualPreviewPostTweaker { get; set; }

		/// <summary>
		/// The file type manager factory is passed to the base unchanged. The overridden properties
		/// are set right after the base constructor runs.
		/// </summary>
		public OdpPreviewComponentBuilder(Func<IFileTypeManager> fileTypeManager) : base(fileTypeManager)
		{
			BilingualSegmentAnnotator = new OdpBilingualSegmentAnnotator();
			BilingualPreviewPostTweaker = new OdpBilingualApiHtmlPreviewPostTweaker();
		}
	}
}
