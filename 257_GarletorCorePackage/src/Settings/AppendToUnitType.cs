/*
 * Two unit choices with fixed integer values: Segment 0, Paragraph 1.
 */
namespace Garletor.Core.Package.Settings
{
	public enum AppendToUnitType
	{
		Segment = 0,
		Paragraph = 1
	}
}
