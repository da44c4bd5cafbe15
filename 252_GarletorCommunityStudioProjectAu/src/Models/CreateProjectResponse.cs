/*
 * Carries a project identifier and a location string.
 */
using System;

namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class CreateProjectResponse
	{
		public Guid ProjectId { get; set; }
		public string Location { get; set; }
	}
}
