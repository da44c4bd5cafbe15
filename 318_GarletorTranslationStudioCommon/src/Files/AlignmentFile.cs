/*
 * Holds the source and target paths, file names and directories of an alignment file. Every string
 * getter turns a null backing field into an empty string and stores it, so readers never get null.
 * LocalFilePath and PathInProject give other views of the source path and source file name.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.Files
{
	public partial class AlignmentFile : IProjectFile, IObjectWithSettings
	{
		#region Public properties
		public string TargetFilePath
		{
			get
			{
				if (_targetFilePath == null)
				{
					_targetFilePath = string.Empty;
				}
				
				return _targetFilePath;
			}
			set { _targetFilePath = value; }
		}

		public string SourceFilePath
		{
			get
			{
				if (_sourceFilePath == null)
				{
					_sourceFilePath = string.Empty;
				}

				return _sourceFilePath;
			}
			set { _sourceFilePath = value; }
		}

		/// <summary>
		/// The value is kept in Filename, and its private setter is used here, so the first read of
		/// a null Filename also sets Filename to an empty string.
		/// </summary>
		public string SourceFilename
		{
			get
			{
				if (Filename == null)
				{
					Filename = string.Empty;
				}

				return Filename;
			}
			set { Filename = value; }
		}

		public string TargetFilename
		{
			get
			{
				if (_targetFilename == null)
				{
					_targetFilename = string.Empty;
				}

				return _targetFilename;
			}
			set { _targetFilename = value; }
		}

		public string SourceDirectory
		{
			get => _sourceDirectory ?? (_sourceDirectory = string.Empty);
			set => _sourceDirectory = value;
		}

		public string TargetDirectory
		{
			get => _targetDirectory ?? (_targetDirectory = string.Empty);
			set => _targetDirectory = value;
		}
		#endregion
		/// <summary>
		/// Set once when the instance is created; nothing shown assigns it again.
		/// </summary>
		private Guid _guid = Guid.NewGuid();
		private string _sourceFilePath;
		private string _targetFilePath;
		private string _targetFilename;
		private string _sourceDirectory;
		private string _targetDirectory;

		public string Filename { get; private set; }

		public Guid Guid => _guid;

		/// <summary>
		/// Reads and writes SourceFilePath, so setting either property changes both.
		/// </summary>
		public string LocalFilePath { get => SourceFilePath; set => SourceFilePath = value; }

		public string PathInProject => SourceFilename;
	}
}
