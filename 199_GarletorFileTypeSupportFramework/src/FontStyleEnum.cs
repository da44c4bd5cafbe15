namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	/// <summary>
	/// Font styles
	/// </summary>
	public enum FontStyleEnum : int 
	{
		/// <summary>
		/// Inherit style
		/// </summary>
		Inherit,

		/// <summary>
		/// Style on
		/// </summary>
		Activate,
		
		/// <summary>
		/// Style off
		/// </summary>
		Deactivate  
	}
}
