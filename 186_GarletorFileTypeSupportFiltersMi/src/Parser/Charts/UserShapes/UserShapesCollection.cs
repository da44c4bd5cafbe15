/*
 * Holds the illustrations from one chart user-shapes drawing, together with that drawing's
 * relative path, and hands them out sorted by position.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes
{
	internal class UserShapesCollection
	{
		private readonly IEnumerable<PowerPointIllustration> _illustrations;

		public string DrawingFileRelativePath { get; set; }

		/// <summary>
		/// Used when there are no user shapes; ordering then yields an empty sequence.
		/// </summary>
		public UserShapesCollection()
			: this(Enumerable.Empty<PowerPointIllustration>())
		{
		}

		public UserShapesCollection(IEnumerable<PowerPointIllustration> illustrations)
		{
			_illustrations = illustrations;
		}

		/// <summary>
		/// OrderBy is deferred and stable. The sort reruns on each enumeration, and illustrations
		/// whose positions compare equal keep their stored order. rightToLeft is only passed
		/// through to IllustrationPositionComparer.
		/// </summary>
		public IEnumerable<PowerPointIllustration> GetOrderedIllustrations(bool rightToLeft = false)
		{
			var illustrationPositionComparer = new IllustrationPositionComparer(rightToLeft);
			return _illustrations.OrderBy(i => i.Position, illustrationPositionComparer);
		}
	}
}
