using System;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Gives an element the writer rebuilds the attributes its metadata kept that it would otherwise
	/// inherit: the text direction of codes, the translate value of marked spans, the canResegment
	/// value of segments when it differs from the unit's.
	/// </summary>
	internal class InheritedXliffAttributesService : IInheritedXliffAttributesService
	{
		public void UpdateDirectionalityAttribute(object inlineElement, IMetaDataContainer metaDataContainer)
		{
			if (!Enum.TryParse(metaDataContainer.GetMetaData("Directionality"), out ContentDirectionality directionality))
			{
				return;
			}

			switch (inlineElement)
			{
				case SpanningCode spanningCode:
					spanningCode.Directionality = directionality;
					break;
				case SpanningCodeStart spanningCodeStart:
					spanningCodeStart.Directionality = directionality;
					break;
				case SpanningCodeEnd spanningCodeEnd:
					spanningCodeEnd.Directionality = directionality;
					break;
			}
		}

		public void UpdateTranslateAttribute(object inlineElement, IMetaDataContainer metaDataContainer)
		{
			if (!bool.TryParse(metaDataContainer.GetMetaData("Translate"), out var translate))
			{
				return;
			}

			switch (inlineElement)
			{
				case MarkedSpan markedSpan:
					markedSpan.Translate = translate;
					break;
				case MarkedSpanStart markedSpanStart:
					markedSpanStart.Translate = translate;
					break;
			}
		}

		public void UpdateCanResegmentAttribute(Segment segment, bool defaultCanResegment, IMetaDataContainer metaDataContainer)
		{
			if (metaDataContainer != null && bool.TryParse(metaDataContainer.GetMetaData("CanResegment"), out var canResegment) && canResegment != defaultCanResegment)
			{
				segment.CanResegment = canResegment;
			}
		}
	}
}
