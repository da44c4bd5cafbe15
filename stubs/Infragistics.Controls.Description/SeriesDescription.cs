// Stand-in for Infragistics' SeriesDescription (Infragistics.Controls.Description): the description of
// a chart series, the base of the descriptions derived from it.
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide]
	[DontObfuscate]
	public class SeriesDescription : Description
	{
		public virtual string Type
		{
			get
			{
				return "Series";
			}
		}

		public SeriesDescription()
		{
		}
	}
}
