/*
 * Common base for property resources, adding to the Resource contract one public BaseFormatting
 * field that can carry a formatting object.
 */
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property
{
	public abstract class BaseProperty: Garletor.FileTypeSupport.Filters.Excel.Factory.Resource
	{
		public BaseFormatting formatting;
	}
}
