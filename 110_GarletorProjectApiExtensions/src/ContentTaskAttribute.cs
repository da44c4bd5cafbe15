/*
 * Defines an attribute, allowed only on classes, that marks types for a static extension point;
 * one constructor is empty, the other passes id, name and description to the base.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.ProjectApi.Extensions
{
	[ExtensionPointInfo("Integration Api - Tasks", ExtensionPointBehavior.Static)]
	[AttributeUsage(AttributeTargets.Class)]
	public class ContentTaskAttribute : ExtensionAttribute
	{
		public ContentTaskAttribute()
		{
		}

		public ContentTaskAttribute(String id, String name, String description)
			: base(id, name, description)
		{
		}
	}
}
