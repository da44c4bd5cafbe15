/*
 * Conditional text setting carrying the list of applied condition tags and a shown flag, on top of
 * the colors, styles and track-change data of ConditionalBase.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional
{
	internal class Conditional : ConditionalBase
	{
		public List<string> InConditions { get; set; }

		public bool Shown { get; set; }

		public Conditional()
		{
			InConditions = new List<string>();
			Styles = new List<string>();
		}

		public Conditional(Conditional conditional)
		{
			// InConditions and Styles are shared rather than copied, so edits to either list show
			// in both objects; Location and IsAddedByTheParser are not copied.
			InConditions = conditional.InConditions;
			TextColor = conditional.TextColor;
			BackgroundColor = conditional.BackgroundColor;
			Styles = conditional.Styles;
			Shown = conditional.Shown;
			TrackChangeColor = conditional.TrackChangeColor;
			TrackChangeStyle = conditional.TrackChangeStyle;
		}

		public override string ToString()
		{
			return string.Join(";", InConditions.ToArray());
		}

		public override void RemoveTrackChange()
		{
			// First throws if FM8_TRACK_CHANGES_ADDED is absent; only its first occurrence is
			// removed.
			InConditions.Remove(InConditions.First(x => x == "FM8_TRACK_CHANGES_ADDED"));
			base.RemoveTrackChange();
		}
	}
}
