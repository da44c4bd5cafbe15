namespace Garletor.Core.Processing.Alignment.Common
{
	/// <summary>
	/// How sure the aligner is of an alignment. The editor's go-to pane names the bands good, average and bad; they
	/// are the same as high, medium and low. An alignment with a side left empty has no quality.
	/// </summary>
	public enum AlignmentQuality
	{
		None = 0,
		Low = 1,
		Medium = 2,
		High = 3,
		Bad = Low,
		Average = Medium,
		Good = High
	}
}
