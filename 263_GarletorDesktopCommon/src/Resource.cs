using System;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A file or folder resource.
	/// </summary>
	/// <remarks>Inherits from System.Object.</remarks>
	[Serializable]
	public class Resource
	{
		/// <summary>
		/// The type is binary serializable, so these field names are part of the stored form.
		/// Renaming them breaks existing serialized data.
		/// </summary>
		private string _Name;
		private string _Url;
		private string _FilePath;
		private bool   _IsFolder;
        /// <summary>
        /// Holds DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _LastModified;
        private bool   _AddedAtRuntime;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <remarks>Nothing to see here</remarks>
		public Resource() : base() {}

/// <summary>
/// Name of the Resource
/// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

/// <summary>
/// The URL of the resource
/// </summary>
        public string Url
        {
            get
            {
                return _Url;
            }
            set
            {
                _Url = value;
            }
        }
/// <summary>
/// The file path (Can be null)
/// </summary>
        public string FilePath
        {
            get
            {
                return _FilePath;
            }
            set
            {
                _FilePath = value;
            }
        }

/// <summary>
/// Indicates if the resource is a folder (A container of other resources)
/// </summary>
        public bool IsFolder
        {
            get
            {
                return _IsFolder;
            }
            set
            {
                _IsFolder = value;
            }
        }

        public DateTime LastModified
        {
            get
            {
                return _LastModified;
            }
            set
            {
                _LastModified = value;
            }
        }

        /// <summary>
        /// A plain flag; nothing in this class reads it.
        /// </summary>
        public bool AddedAtRuntime
        {
            get
            {
                return _AddedAtRuntime;
            }
            set
            {
                _AddedAtRuntime = value;
            }
        }
}
}
