namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Arrow glyphs.
	/// </summary>
	public enum ArrowGlyph
	{
		/// <summary>
		/// An arrow pointing up
		/// </summary>
		Up = 0,			
		/// <summary>
		/// An arrow pointing down
		/// </summary>
        Down = 1,		
		/// <summary>
		/// An arrow pointing left
		/// </summary>
        Left = 2,		
		/// <summary>
		/// An arrow pointing right
		/// </summary>
        Right = 3
	}
}
