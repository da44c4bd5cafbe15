using System;

namespace Garletor.Desktop.Platform.Settings
{
	/// <summary>
	/// Add this attribute to any Settings group that should display in preview mode.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class SupportFilePreviewAttribute : Attribute
	{
	}
}
