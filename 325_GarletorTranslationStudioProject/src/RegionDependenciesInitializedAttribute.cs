using System;

namespace Garletor.TranslationStudio.ProjectManagement
{
	/// <summary>
	/// Marks an action whose services (such as the cloud reference files download) depend on the cloud regions, which
	/// the program sets up before it creates its actions.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal class RegionDependenciesInitializedAttribute : Attribute
	{
	}
}
