/*
 * Holds the source and target locations of an alignment pair and exposes the source side through
 * the project-file interface. Every string getter turns a null backing value into an empty string
 * and stores it, so readers never get null. LocalFilePath reads and writes SourceFilePath, and
 * PathInProject returns SourceFilename, which is stored in Filename.
 */
using System;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.Files.Aligning
{
    public class AlignmentFile : IProjectFile
	{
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
			set
			{
				_targetFilePath = value;
			}
		}

		public string SourceFilePath
		{
			get
			{
				if(_sourceFilePath == null)
				{
					_sourceFilePath = string.Empty;
				}
				return _sourceFilePath;
			}
			set { _sourceFilePath = value; }
		}
		private string _sourceFilePath;

		/// <summary>
		/// Backed by Filename, whose setter is private, so this setter is the only public way to
		/// change Filename.
		/// </summary>
		public string SourceFilename
		{
			get
			{
				if(Filename == null)
				{
					Filename = string.Empty;
				}
				return Filename;
			}
			set
			{
				Filename = value;
			}
		}

		public string TargetFilename
		{
			get
			{
				if(_targetFilename == null)
				{
					_targetFilename = string.Empty;
				}
				return _targetFilename;
			}
			set { _targetFilename = value; }
		}
		private string _targetFilename;

		public string SourceDirectory
		{
			get { return _sourceDirectory ?? (_sourceDirectory = string.Empty); }
			set { _sourceDirectory = value; }
		}
		public string TargetDirectory
		{
			get { return _targetDirectory ?? (_targetDirectory = string.Empty); }
			set { _targetDirectory = value; }
		}

		private string _targetFilePath;

		private string _sourceDirectory;
		private string _targetDirectory;

		#region File Properties

		/// <summary>
		/// Created once per instance, so two objects with equal paths still report different Guid
		/// values.
		/// </summary>
		private readonly Guid _guid = Guid.NewGuid();

		public string Filename
		{
			get;
			private set;
		}

		public Guid Guid
		{
			get { return _guid; }
		}

		public string LocalFilePath
		{
			get { return SourceFilePath; }
			set { SourceFilePath = value; }
		}

		public string PathInProject
		{
			get { return SourceFilename; }
		}

		#endregion
	}
}
