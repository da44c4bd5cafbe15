using System;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// Help context numbers of the conversion wizard's own pages, in page order.
	/// </summary>
	public enum HelpId
	{
		conversionSession = 102,
		conversionOptions = 103,
		MTMultiTerm_Convert_Wizard_Reviewing = 111,
		MTMultiTerm_Convert_Wizard_Monitoring_the_Conversion = 112
	}
}
