using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	/// <summary>
	/// ConnectionShape Holds the ExcelConnectionShape resources.
	/// </summary>
	public class ConnectionShape : BaseShape
	{

		#region Accept Method

		/// <summary>
		/// To make the instance of physical to logical converter visit this component and
		/// populate the connection shape data correctly in logical datacontainer
		/// </summary>
		/// <param name="plVisitor">The instance of PhysicalToLogical Converter can be saxparser converter or olecompoundparser converter.
		/// Instance of the physical logical converter. This is passed to the several methods in the API</param>
		/// <param name="objResource">the wrapper class object which is a resource</param>
		/// <returns>None</returns>
		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor,
									ResourceWrapper objResource)
		{
			// A null visitor makes this a no-op, so the connection shape is then silently skipped
			// during conversion.
			if (plVisitor != null)
			{
				plVisitor.VisitConnectionShape(this, objResource);
			}
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// Gets the alternate text of the connection shape.
		/// </summary>
		/// <returns>Xml string the alternate text.</returns>
		public override object GetAlternativeTextXmlString()
		{
			// Returns empty rather than null when either the alt-text object or its content is
			// missing.
			if (AltText != null && AltText.Content != null)
			{
				return AltText.Content;
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the hyperlink xml of the connection shape.
		/// </summary>
		/// <returns>Xml string the Hyperlink text.</returns>
		public override object GetHyperLinkXmlString()
		{
			// An empty builder is returned when there is no hyperlink, so callers never need a
			// null check.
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
