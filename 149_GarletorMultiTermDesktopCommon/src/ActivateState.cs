namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// ActivateState values
	/// <see href="http://msdn.microsoft.com/en-us/library/dd363466(VS.85).aspx">MSDN Documentation</see>
	/// </summary>
	public enum ActivateState
	{
		/// <summary>
		/// Values arrive in the low word of a WM_ACTIVATE wParam. Mask off the high word before
		/// comparing.
		/// </summary>
		WA_INACTIVE = 0,
		WA_ACTIVE = 1,
		WA_CLICKACTIVE = 2
	} 
} 
