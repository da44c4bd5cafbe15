namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Indexes of window data for SetWindowLong (the GWL_ values).
	/// </summary>
	public enum WndProcIndex
	{
		WindowProc = -4,
		InstanceHandle = -6,
		UserData = -21,
		Style = -16,
		ExtendedStyle = -20
	}
}
