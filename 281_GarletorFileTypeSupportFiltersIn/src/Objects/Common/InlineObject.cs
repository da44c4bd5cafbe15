/*
 * Emits one standalone placeholder for an inline object reference. Normally this is an object tag
 * with the shape and optional type; once DataMergeValue has been set, it is a datamerge tag
 * carrying that value instead. Both forms take the reference's source content and are kept with
 * the surrounding text.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
    public class InlineObject
    {
	    public string ID { get; private set; }
		public string Self { get; private set; }
		public string Shape { get; private set; }
		public string Type { get; set; }
		public string DataMergeValue { private get; set; }

		public InlineObject(string id, string shape, string self)
		{
			ID = id;
			Shape = shape;
			Self = self;
			DataMergeValue = null;
		}

		internal void OutputReference(IInxParser parser, Reference reference)
		{
			IPlaceholderTagProperties ph;
			if (DataMergeValue == null)
			{
				// Shape "rect" with Type null gives <object shape="rect"> shown as "rect"; with
				// Type "image" it gives <object shape="rect" type="image"> shown as "image".
				string typeString = Type == null ? string.Empty : 
					string.Format(CultureInfo.InvariantCulture, " type=\"{0}\"",Type);
				string tag = string.Format(CultureInfo.InvariantCulture, "<object shape=\"{0}\"{1}>", Shape, typeString);
				ph = parser.PropertiesFactory.CreatePlaceholderTagProperties(tag);
				ph.DisplayText = Type ?? Shape;
			}
			else
			{
				string tag = string.Format(CultureInfo.InvariantCulture, "{0} value=\"{1}\">", "<datamerge", DataMergeValue);
				ph = parser.PropertiesFactory.CreatePlaceholderTagProperties(tag);
				ph.DisplayText = DataMergeValue;
			}
			Helper.SetSource(ph, reference.SourceContent);
			ph.SegmentationHint = SegmentationHint.IncludeWithText;
			parser.Output.InlinePlaceholderTag(ph, true, false);
		}
    }
}
