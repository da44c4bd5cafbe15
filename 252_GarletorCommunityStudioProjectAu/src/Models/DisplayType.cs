/*
 * Choices for showing a value either as a raw count or as a percentage.
 */
namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public enum DisplayType
	{
		Count,
		Percentage
	}
}
