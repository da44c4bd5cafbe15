// Stand-in for Infragistics' BaseDataSourceDescription (Infragistics.Controls.Description): the description of
// a data source, the base of the descriptions derived from it.
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide]
	[DontObfuscate]
	public class BaseDataSourceDescription : Description
	{
		public virtual string Type
		{
			get
			{
				return "BaseDataSource";
			}
		}

		public BaseDataSourceDescription()
		{
		}
	}
}
