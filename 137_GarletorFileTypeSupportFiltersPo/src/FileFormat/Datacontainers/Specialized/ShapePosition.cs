/*
 * Holds five double values and an IsCoordinateUpdated flag as a plain resource, where every
 * context, context list, context table and segment id call throws NotSupportedException and Merge
 * does nothing.
 */
using System;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized
{
    internal class ShapePosition : AbstractResource
    {
        public bool IsCoordinateUpdated { get; set; }

        public double Rot { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Cx { get; set; }
        public double Cy { get; set; }

        /// <summary>
        /// Code that walks resources generically must not send context operations here, since each
        /// of these overrides throws.
        /// </summary>
        public override void SetContext(string contextName, AbstractResource value)
        {
            throw new NotSupportedException();
        }

        public override void SetContextList(string listName)
        {
            throw new NotSupportedException();
        }

        public override void SetSegmentId(string segmentId)
        {
            throw new NotSupportedException();
        }

        public override void SetContextTable(string tblName)
        {
            throw new NotSupportedException();
        }

        public override AbstractResource GetContext(string contextName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Merge is empty, so this position keeps its own values and ignores the incoming resource.
        /// </summary>
        public override void Merge(IVisitable resource)
        {
        }
    }
}
