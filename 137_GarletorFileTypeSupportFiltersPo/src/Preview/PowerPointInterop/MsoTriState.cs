namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview.PowerPointInterop
{
	public enum MsoTriState
	{
		/// <summary>
		/// The values are implicit from 0 in declaration order. Any cast to or from a number
		/// depends on this order.
		/// </summary>
		msoCTrue,
		msoFalse,
		msoTriStateMixed,
		msoTriStateToggle,
		msoTrue
	}

}
