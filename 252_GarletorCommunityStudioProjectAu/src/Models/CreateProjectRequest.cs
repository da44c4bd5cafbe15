/*
 * Input for creating a project: a template, the files to add, a destination folder and a flag.
 */
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class CreateProjectRequest
	{
		public ProjectTemplateInfo ProjectTemplate { get; set; }
		public IEnumerable<string> Files { get; set; }
		public string Destination { get; set; }
		public bool AddInStudio { get; set; }
	}
}
