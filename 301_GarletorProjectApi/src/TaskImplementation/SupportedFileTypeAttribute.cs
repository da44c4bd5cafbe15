/*
 * A repeatable class attribute holding one TaskFileType. Apply it once per supported type.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.ProjectApi.TaskImplementation
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class SupportedFileTypeAttribute : AuxiliaryExtensionAttribute
	{
		public SupportedFileTypeAttribute()
		{
		}

		public SupportedFileTypeAttribute(TaskFileType fileType)
		{
			_fileType = fileType;
		}

		public TaskFileType FileType
		{
			get { return _fileType; }
			set { _fileType = value; }
		}

		/// <summary>
		/// Holds the enum's zero value when the parameterless constructor is used.
		/// </summary>
		private TaskFileType _fileType;
	}
}
