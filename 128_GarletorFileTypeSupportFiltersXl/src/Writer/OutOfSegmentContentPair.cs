using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Writer
{
	/// <summary>
	/// The content between two segments of the source with the content between the same segments of
	/// the target, written as one ignorable of the unit.
	/// </summary>
	internal class OutOfSegmentContentPair : ContentPair
	{
		public OutOfSegmentContentPair(IList<IAbstractMarkupData> sourceContent, IList<IAbstractMarkupData> targetContent)
		{
			SourceContent = sourceContent;
			TargetContent = targetContent;
		}

		public IList<IAbstractMarkupData> SourceContent { get; }

		public IList<IAbstractMarkupData> TargetContent { get; }
	}
}
