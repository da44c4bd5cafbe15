namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System.Collections;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

    /// <summary>
    /// This class is used to hold the header and footer object 
    /// </summary>
    public class HeaderFooterSummay : Component
    {
        /// <summary>
        /// Segment contains eighter odd,even or first
        /// </summary>
        private string _segment;

        /// <summary>
        /// Container to hold all actual string
        /// </summary>
        private ContainerStream _contentStreamCollection;

        /// <summary>
        /// Gets or sets if the  header and footer belongs to odd,even or first page
        /// </summary>
        public string Segment
        {
            get { return _segment; }
            set { _segment = value; }
        }

        /// <summary>
        /// Gets or sets to hold all actual string
        /// </summary>
        public ContainerStream ContentStreamCollection
        {
            get { return _contentStreamCollection; }
            set { _contentStreamCollection = value; }
        }

        /// <summary>
        /// Sets list connected with the current instance combining the list 
        /// name passed and the list value
        /// </summary>
        /// <param name="listName">List name</param>
        /// <param name="listValue">List value(array list)</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
        }

        /// <summary>
        /// Accept visitor
        /// </summary>
        /// <param name="visitor">Interface member of PhysicalToLogicalConversionVisitor classs</param>
        /// <param name="resource">Instance of IResourceWrapper class</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor visitor, ResourceWrapper resource)
        {
            // A null visitor is ignored, so the header or footer is simply not converted and no
            // exception is raised.
            if (visitor != null)
            {
                // The visitor receives this instance together with the resource wrapper; the
                // segment and content stream are read from this object by the visitor.
                visitor.VisitHeaderFooter(this, resource);
            }
        }
    }
}
