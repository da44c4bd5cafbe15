namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
	/// <summary>
	/// TargetTextDirection defines the desired text direction for a target language 
	/// Undefined allows for making this determination based on the input file
	/// </summary>
	public enum TargetTextDirection
	{
		/// <summary>
		/// The values are explicit, and Undefined is 0, so it is also the default for an unset
		/// field.
		/// </summary>
		Undefined=0,
		LeftToRight=1,
		RightToLeft=2
	}
}
