/*
 * A repeatable class attribute holding one file extension string. Apply it once per extension.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.ProjectApi.TaskImplementation
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class SupportedFileExtensionAttribute : AuxiliaryExtensionAttribute
	{
		public SupportedFileExtensionAttribute()
		{
		}

		public SupportedFileExtensionAttribute(string extension)
		{
			_extension = extension;
		}

		public string Extension
		{
			get { return _extension; }
			set { _extension = value; }
		}

		/// <summary>
		/// Starts empty rather than null, so the parameterless constructor leaves Extension empty.
		/// </summary>
		string _extension = string.Empty;
	}
}
