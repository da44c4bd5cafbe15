using System;
using Garletor.Core.PluginFramework;


namespace Garletor.ProjectApi.Extensions
{
	/// <summary>
	/// Basic implementation of task attribute, the identifier must be unique.
	/// </summary>
	[ExtensionPointInfo("Integration Api - Tasks", ExtensionPointBehavior.Static)]
	[AttributeUsage(AttributeTargets.Class)]
	public class ContentTaskAttribute : ExtensionAttribute
	{
		/// <summary>
		/// Applying the attribute without arguments calls the base parameterless constructor,
		/// passing no id, name or description.
		/// </summary>
		public ContentTaskAttribute()
		{
		}

		public ContentTaskAttribute(string id, string name, string description) : base(id, name, description)
		{
		}
	}
}
