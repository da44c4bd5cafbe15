namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview.PowerPointInterop
{
	public enum MsoTriState
	{
		/// <summary>
		/// Numbered as the presentation program's own tri-state (true -1, false 0, CTrue 1), so
		/// an integer it gives or takes maps to the same member.
		/// </summary>
		msoCTrue = 1,
		msoFalse = 0,
		msoTriStateMixed = -2,
		msoTriStateToggle = -3,
		msoTrue = -1
	}

}
