namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    using System.Collections.Generic;
    using Common;

    /// <summary>
    /// Represents shape group which is "title" of a chart
    /// </summary>
    internal class Title : AbstractShapeGroup
    {
        /// <summary>
        /// Accept visitor which will be visiting this element on close
        /// </summary>
        /// <param name="visitor">Visitor which visits element on close</param>
        public override void Accept(IVisitor visitor)
        {
            visitor.VisitTitle(this);
        }

        /// <summary>
        /// Get context info of this shape
        /// At least context type should be specified as it should by registered 
        /// in default mappings
        /// </summary>
        public override FrameworkContextInfoProperties GetContextInfoProperties()
        {
            // The context type is always set, even when metadata is null, so the title still maps
            // through default mappings.
            var cip = new FrameworkContextInfoProperties
            {
                ContextType = "garletor:chartshape",
                MetaData = this.GetPropertiesAttributes()
            };

            return cip;
        }

        /// <summary>
        /// Get metadata dictionary, containing attributes wrapped in this shape
        /// </summary>
        public override IDictionary<string, string> GetPropertiesAttributes()
        {
            // Without a unique id no metadata is built at all, so the context info carries a null
            // MetaData and neither item type nor the NoParagraph marker is emitted.
            if (string.IsNullOrEmpty(this.UniqueId))
            {
                return null;
            }

            var metadata = new Dictionary<string, string>
            {
                { "uniqueid", this.UniqueId }
            };

            // Item type is optional; an empty value is omitted rather than stored as an empty
            // attribute.
            if (!string.IsNullOrEmpty(this.ItemType))
            {
                metadata.Add("itemtype", this.ItemType);
            }

            // Added unconditionally once an id exists, so every title with metadata is flagged as
            // forming no paragraph of its own.
            metadata.Add("NoParagraph", "Yes");

            return metadata;
        }
    }
}
