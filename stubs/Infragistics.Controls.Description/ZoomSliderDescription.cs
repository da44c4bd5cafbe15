// Stand-in for Infragistics' ZoomSliderDescription (Infragistics.Controls.Description): the description of
// the zoom slider control.
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide]
	[DontObfuscate]
	public class ZoomSliderDescription : Description
	{
		public virtual string Type
		{
			get
			{
				return "ZoomSlider";
			}
		}

		public ZoomSliderDescription()
		{
		}
	}
}
