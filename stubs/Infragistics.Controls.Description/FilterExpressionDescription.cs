// Stand-in for Infragistics' FilterExpressionDescription (Infragistics.Controls.Description): the description of
// a filter expression, the base of the descriptions derived from it.
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide]
	[DontObfuscate]
	public abstract class FilterExpressionDescription : Description
	{
		public virtual string Type
		{
			get
			{
				return "FilterExpression";
			}
		}

		protected FilterExpressionDescription()
		{
		}
	}
}
