namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	/// <summary>
	/// Button types
	/// </summary>
	[System.Flags]
	public enum Buttons : int 
	{
		/// <summary>
		/// OK button
		/// </summary>
		OK  = 1,
		/// <summary>
		/// Cancel button
		/// </summary>
		Cancel = 2,
		/// <summary>
		/// OK Cancel (both) buttons
		/// </summary>
		OKCancel  = 1 | 2
	}
}
