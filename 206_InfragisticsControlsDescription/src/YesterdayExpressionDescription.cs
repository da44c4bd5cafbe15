/*
 * Concrete wrapper expression with no members beyond its base; it reports "YesterdayExpression" as
 * its type and uses the same string as its marshal alias.
 */
using System;
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide, DontObfuscate]
	public class YesterdayExpressionDescription : WrapperExpressionDescription
	{
		public override string Type
		{
			get { return "YesterdayExpression"; }
		}

		public YesterdayExpressionDescription()
		{
		}

		#region Static Constructor
		[DontObfuscate]
		private static bool __marshalByValue = true;

		[DontObfuscate]
		private static string __marshalByValueAlias = "YesterdayExpression";
		#endregion
	}
}
