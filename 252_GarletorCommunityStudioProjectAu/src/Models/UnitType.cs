/*
 * Units of measure for counting: character, line, segment or word.
 */
namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public enum UnitType
	{
		Character,
		Line,
		Segment,
		Word
	}
}
