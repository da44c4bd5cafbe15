/*
 * Describes an error by its message, a numeric code and a date.
 */
using System;

namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class ErrorInformation
	{
		public string ErrorMessage { get; set; }
		public int ErrorCode { get; set; }
		public DateTime ErrorDate { get; set; }
	}
}
