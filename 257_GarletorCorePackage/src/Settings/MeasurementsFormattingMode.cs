/*
 * Six measurement formatting choices with explicit stored integer values 0 to 5.
 */
namespace Garletor.Core.Package.Settings
{
	public enum MeasurementsFormattingMode
	{
		AutoFromDocument = 0,
		AutoFromMemory = 1,
		DeleteWhitespace = 2,
		InsertSpace = 3,
		InsertNonbreakingSpace = 4,
		InsertSpecifiedSeparator = 5
	}
}
