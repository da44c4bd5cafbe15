/*
 * Report targets: Html, Xlsx, Csv and Xml output, plus the clipboard.
 */
namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public enum ReportType
	{
		Html,
		Xlsx,
		Csv,
		Xml,
		Clipboard
	}
}
