/*
 * Holds what help-text extraction needs per call: the element type stored as metadata and a
 * factory that produces the context data.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
	internal class LegacyFormFieldExtractorServiceConfiguration
	{
		public LegacyFormFieldElementType ElementType { get; set; }

		public Func<StandardContextTypes.ContextData> ContextDataFactory { get; set; }
	}
}
