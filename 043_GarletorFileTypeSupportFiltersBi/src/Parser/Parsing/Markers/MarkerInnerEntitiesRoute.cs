/*
 * Copies the values of the MTypeName, MText and MType leaf tags into the marker in progress; any
 * other leaf tag is ignored.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Markers
{
	internal class MarkerInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		private readonly MarkerParsingContext _markerParsingContext;

		public MarkerInnerEntitiesRoute(MarkerParsingContext markerParsingContext)
		{
			_markerParsingContext = markerParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.LeafTag;
		}

		protected override void Handle(MifEntity message)
		{
			// Set by MarkerDispatchRoute at the Marker start tag and null before any marker starts
			// or after its end tag.
			var marker = _markerParsingContext.MarkerInProgress;
			switch (message.Name)
			{
				// A repeated tag overwrites the value from an earlier one.
				case "MTypeName":
					marker.Name = message.Value;
					return;
				case "MText":
					marker.Text = message.Value;
					return;
				case "MType":
					marker.Type = message.Value;
					return;
			}
		}
	}
}
