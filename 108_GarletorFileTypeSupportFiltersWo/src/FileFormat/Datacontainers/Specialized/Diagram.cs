using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Word.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    /// <summary>
    /// Diagram data container.
    /// </summary>
    internal class Diagram : AbstractShapeGroup
    {
        private int FileFormatId { get; set; }

        public string ModelId { get; set; }

        /// <summary>
        /// Accept(Visitor) method of the GoF visitor pattern.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void Accept(IVisitor visitor)
        {
            visitor.VisitDiagram(this);
        }

        public override FrameworkContextInfoProperties GetContextInfoProperties()
        {
            // Every diagram reports the same fixed context type; only the metadata differs between
            // diagrams.
            var pair = new FrameworkContextInfoProperties
            {
                ContextType = "garletor:chartshape",
                MetaData = GetPropertiesAttributes()
            };
            return pair;
        }

        /// <summary>
        /// Gets and returns the properties attributes of this code as a dictionary
        /// </summary>
        /// <returns>Properties attributes dictionary</returns>
        public override IDictionary<string, string> GetPropertiesAttributes()
        {
            // A diagram without a UniqueId yields no metadata, so the context MetaData is null as
            // well.
            if (String.IsNullOrEmpty(UniqueId))
            {
                return null;
            }
            // Dictionary.Add throws if the base dictionary already contains any of the keys added
            // below.
            IDictionary<string, string> returnValue = base.GetPropertiesAttributes() ?? new Dictionary<string, string>();
            returnValue.Add("FileFormatId", FileFormatId.ToString(CultureInfo.InvariantCulture));
            if (!String.IsNullOrEmpty(ItemType))
            {
                returnValue.Add("itemtype", ItemType);
            }
            returnValue.Add("NoParagraph", "Yes");
            return returnValue;
        }

        /// <summary>
        /// Assign the next file format id to this diagram.
        /// </summary>
        public void SetFileFormatId()
        {
            // The running count lives on the parent as a string. A missing or null count converts
            // to 0, so the first diagram gets 1 and the next gets 2. Each call consumes a number,
            // so call it once per diagram.
            FileFormatId = Convert.ToInt16(Parent.GetAttributeValueByName("DiagramCount"), CultureInfo.InvariantCulture) + 1;
            // Writing the new id back makes it the count that the next sibling diagram starts
            // from.
            Parent.SetAttributeValueByName("DiagramCount", FileFormatId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Get the value associated with the attribute with the provided name.
        /// </summary>
        /// <param name="attributeName">The name of the attribute</param>
        /// <returns>The value associated with the attribute.</returns>
        public override string GetAttributeValueByName(string attributeName)
        {
            if (attributeName.Equals("FileFormatId"))
            {
                return FileFormatId.ToString();
            }
            return base.GetAttributeValueByName(attributeName);
        }
    }
}
