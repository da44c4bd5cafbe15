using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	/// <summary>
	/// The chart encapsulates the data which represents the chart summary which comes with chart xml.
	/// The chart summary contains the data about axis, charts, labels.
	/// </summary>
	public class Chart : BaseShape
	{
		#region Private Members
		/// <summary>
		/// The resource id
		/// </summary>
		private string _rid;

		/// <summary>
		/// The chart summary.
		/// </summary>
		private ChartSummary _chartSummary;
		#endregion

		# region Public Properties

		/// <summary>
		/// Gets or sets the resource id.
		/// </summary>
		/// <value>The resource id.</value>
		public string Rid
		{
			get
			{
				return _rid;
			}
			set
			{
				_rid = value;
			}
		}

		/// <summary>
		/// Gets or sets the chart summary.
		/// </summary>
		/// <value>The chart summary.</value>
		public ChartSummary ChartSummary
		{
			get
			{
				return _chartSummary;
			}
			set
			{
				_chartSummary = value;
			}
		}
		#endregion

		#region Accept Method

		/// <summary>
		/// To make the instance of physical to logical converter visit this component and
		/// populate the chart data correctly in logical datacontainer
		/// </summary>
		/// <param name="plVisitor">The instance of PhysicalToLogical Converter can be saxparser converter or olecompoundparser converter.
		/// Instance of the physical logical converter. This is passed to the several methods in the API</param>
		/// <param name="objResource">the wrapper class object which is a resource</param>
		/// <returns>None</returns>
		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
		{
			// A null visitor makes this a no-op rather than an error, so callers may pass null to
			// skip conversion of the chart.
			if (plVisitor != null)
			{
				plVisitor.VisitChart(this, objResource);
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the alternate text of the chart.
		/// </summary>
		/// <returns>Xml string the alternate text.</returns>
		public override object GetAlternativeTextXmlString()
		{
			// Both the alt-text object and its content can be absent; either case yields an empty
			// string so callers never receive null.
			if (AltText != null && AltText.Content != null)
			{
				return AltText.Content;
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the hyperlink xml of the chart.
		/// </summary>
		/// <returns>Xml string the Hyperlink text.</returns>
		public override object GetHyperLinkXmlString()
		{
			// The builder is returned even when no hyperlink exists, so callers always get a
			// StringBuilder, empty when there is no link.
			StringBuilder stringBuilder = new StringBuilder();

			if (Hyperlink != null)
			{
				stringBuilder.Append(Hyperlink.GetHyperLinkXmlString());
			}
			return stringBuilder;
		}
		#endregion
	}
}
