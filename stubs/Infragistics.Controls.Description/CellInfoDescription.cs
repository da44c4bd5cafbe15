// Stand-in for Infragistics' CellInfoDescription (Infragistics.Controls.Description): the description of
// a grid cell's information, the base of the descriptions derived from it.
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide]
	[DontObfuscate]
	public class CellInfoDescription : Description
	{
		public virtual string Type
		{
			get
			{
				return "CellInfo";
			}
		}

		public CellInfoDescription()
		{
		}
	}
}
