/*
 * Marks a class as a "User Profiles" extension, passing its id, name and description to the base
 * attribute.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Extensions
{
	[ExtensionPointInfo("User Profiles")]
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class UserProfileAttribute : ExtensionAttribute
	{
		public UserProfileAttribute()
		{
		}

		public UserProfileAttribute(string id, string name, string description)
			: base(id, name, description)
		{
		}
	}
}
