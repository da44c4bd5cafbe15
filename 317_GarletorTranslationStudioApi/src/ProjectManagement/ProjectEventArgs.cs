/*
 * Event arguments that carry the project concerned, fixed at construction and exposed read-only.
 */
using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public class ProjectEventArgs : EventArgs
	{
		public ProjectEventArgs(IProject project)
		{
			this.Project = project;
		}
		public IProject Project { get; }
	}
}
