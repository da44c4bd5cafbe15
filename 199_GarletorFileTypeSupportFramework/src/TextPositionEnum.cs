namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	/// <summary>
	/// Font text position
	/// </summary>
	public enum TextPositionEnum : int 
	{
		/// <summary>
		/// Inherit position
		/// </summary>
		Inherit,

		/// <summary>
		/// Normal position
		/// </summary>
		Normal,
		
		/// <summary>
		/// Superscript position
		/// </summary>
		Superscript,

		/// <summary>
		/// Subscript position
		/// </summary>
		Subscript
	}
}
