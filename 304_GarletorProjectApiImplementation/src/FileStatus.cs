/*
 * Wraps one XML file-status record from a workflow and exposes it through IFileStatus. Most
 * properties read and write the record directly. Name and Description first pass the stored text
 * through a string-resource lookup when it carries a fixed prefix, so prefixed built-in entries
 * show resource text while any other text is returned unchanged. Ordinal is not kept in the
 * record: it is read from and written to the owning Workflow. Two instances are equal when their
 * Guids match, and the hash code comes from the same Guid.
 */
using System;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation
{
    public class FileStatus : AbstractWorkflowItem, IFileStatus
    {
        #region Internal Methods
        // A couple of method to deal with the conversion between internal name and resource entries

        internal static string GetFileStatusDisplayName( string internalName )
        {
            // Only text starting with the prefix is treated as a resource key. For example,
            // "FileStatus_X" is looked up, while "Draft" comes back as is. StartsWith on a null
            // argument throws NullReferenceException.
            if ( internalName.StartsWith( INTERNAL_NAME_PREFIX ) )
            {
                string displayName = StringResources.ResourceManager.GetString( internalName );
                // A prefixed key with no resource entry falls back to the raw key, so the caller
                // still gets a non-null string.
                return displayName ?? internalName;
            }
            return internalName;
        }

        /// <summary>
        /// Uses the same prefix rule as the display name, applied to the stored description.
        /// </summary>
        internal static string GetFileStatusDescription( string internalDescription )
        {
            if ( internalDescription.StartsWith( INTERNAL_NAME_PREFIX ) )
            {
                string description = StringResources.ResourceManager.GetString( internalDescription );
                return description ?? internalDescription;
            }
            return internalDescription;
        }
        #endregion

        public FileStatus( Workflow workflow, Garletor.ProjectApi.Implementation.Xml.FileStatus xmlFileStatus )
            : base( workflow )
        {
            _xmlFileStatus = xmlFileStatus;
        }

        #region IFileStatus Members

        /// <summary>
        /// Hides the inherited Server member so that IFileStatus exposes it as IServer; it returns
        /// the same object as the base.
        /// </summary>
        new public IServer Server
        {
            get
            {
                return base.Server;
            }
        }

        public Guid Guid
        {
            get
            {
                return _xmlFileStatus.Guid;
            }
        }

        public string Name
        {
            get
            {
                return GetFileStatusDisplayName( _xmlFileStatus.Name );
            }
            set
            {
                // The comparison is against the resolved display text, not the stored key.
                // Assigning the text currently shown leaves a prefixed key in place. Any other
                // value overwrites the key with plain text, so later reads no longer go through
                // the resource lookup.
                if ( value != Name )
                {
                    _xmlFileStatus.Name = value;
                }
            }
        }

        public int Ordinal
        {
            get
            {
                // The position lives in the workflow, so reading or setting it depends on this
                // instance belonging to that workflow.
                return Workflow.GetFileStatusOrdinal( this );
            }
            set
            {
                Workflow.SetFileStatusOrdinal( this, value );
            }
        }

        public bool IsBilingual
        {
            get
            {
                return _xmlFileStatus.IsBilingual;
            }
            set
            {
                _xmlFileStatus.IsBilingual = value;
            }
        }

        public bool IsReviewed
        {
            get
            {
                return _xmlFileStatus.IsReviewed;
            }
            set
            {
                _xmlFileStatus.IsReviewed = value;
            }
        }

        public bool IsAutomatic
        {
            get
            {
                return _xmlFileStatus.IsAutomatic;
            }
            set
            {
                _xmlFileStatus.IsAutomatic = value;
            }
        }

        public string Description
        {
            get
            {
                return GetFileStatusDescription( _xmlFileStatus.Description );
            }
            set
            {
                // Unlike Name, there is no equality check here. Assigning the resolved text
                // replaces a prefixed key with that literal text.
                _xmlFileStatus.Description = value;
            }
        }

        internal bool IsConstant
        {
            get
            {
                return _xmlFileStatus.IsConstant;
            }
        }

        internal bool IsOriginal
        {
            get
            {
                return _xmlFileStatus.IsOriginal;
            }
        }

        #endregion

        #region Object Methods

        public override bool Equals( object obj )
        {
            FileStatus fileStatus = obj as FileStatus;
            // Identity is the record's Guid alone. Two wrappers around records with equal Guids
            // compare equal even if their other fields differ.
            return fileStatus != null && ( fileStatus.Guid == Guid );
        }

        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Returns the stored name without resolution, for example the prefixed key rather than its
        /// resource text.
        /// </summary>
        internal string InternalName
        {
            get
            {
                return _xmlFileStatus.Name;
            }
        }

        #endregion

        #region Private Members

        private const string INTERNAL_NAME_PREFIX = "FileStatus_";

        private Garletor.ProjectApi.Implementation.Xml.FileStatus _xmlFileStatus;

        #endregion
    }
}
