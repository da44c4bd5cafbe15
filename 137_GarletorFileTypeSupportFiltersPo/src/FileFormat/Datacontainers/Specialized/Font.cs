/*
 * Holds a font resource as three typeface name strings, each read and written through a property
 * that passes values to and from a protected field with no checks.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Text;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized
{
    /// <summary>
    /// Carries no state beyond the three typeface strings, and no property depends on another, so
    /// they may be set in any order.
    /// </summary>
    class Font:AbstractResource
    {
        /// <summary>
        /// Stores the value unchanged, so null or empty is kept as given rather than taken from
        /// EATypeFace or CSTypeFace.
        /// </summary>
        public string LatinTypeFace
        {
            get { return this.latinTypeFace; }
            set { this.latinTypeFace = value; }
        }

        public string EATypeFace
        {
            get { return this.eastAsianTypeFace; }
            set { this.eastAsianTypeFace = value; }
        }

        public string CSTypeFace
        {
            get { return this.csTypeFace; }
            set { this.csTypeFace = value; }
        }

        /// <summary>
        /// Protected, so subclasses can write these directly, bypassing the properties; each stays
        /// null until set.
        /// </summary>
        protected string csTypeFace;
        protected string eastAsianTypeFace;
        protected string latinTypeFace;

        #region Implemented abstract functions from AbstractResource

        public override void SetContext(string contextName, AbstractResource value)
        {
            throw new NotImplementedException();
        }

        public override void SetContextList(string listName)
        {
            throw new NotImplementedException();
        }

        public override void SetSegmentId(string segmentId)
        {
            throw new NotImplementedException();
        }

        public override void SetContextTable(string tblName)
        {
            throw new NotImplementedException();
        }

        public override AbstractResource GetContext(string contextName)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
