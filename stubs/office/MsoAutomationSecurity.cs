// Stand-in for Microsoft.Office.Core.MsoAutomationSecurity (Office's shared interop assembly): how an Office program
// started by automation treats macros in the documents it opens.
namespace Microsoft.Office.Core
{
	public enum MsoAutomationSecurity
	{
		msoAutomationSecurityLow = 1,
		msoAutomationSecurityByUI = 2,
		msoAutomationSecurityForceDisable = 3
	}
}
