namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    /// <summary>
    /// Connection data container
    /// </summary>
    internal class Connection : AbstractItem
    {
        public string SourceId { get; set; }
        public string SourceOrder { get; set; }
        public string DestinationId { get; set; }

        /// <summary>
        /// Get the value associated with the attribute with the provided name.
        /// </summary>
        /// <param name="attributeName">The name of the attribute</param>
        /// <returns>The value associated with the attribute.</returns>
        public override string GetAttributeValueByName(string attributeName)
        {
            // Names are compared with case-sensitive ordinal equality. Any other name, including
            // "SourceId", is resolved by the base class.
            if (attributeName.Equals("SourceOrder"))
            {
                return SourceOrder;
            }
            if (attributeName.Equals("DestinationId"))
            {
                return DestinationId;
            }

            return base.GetAttributeValueByName(attributeName);
        }

        /// <summary>
        /// Assign a value to the attribute with the provided name.
        /// </summary>
        /// <param name="attributeName">The name of the attribute</param>
        /// <param name="value">The value of the attribute to set</param>
        public override void SetAttributeValueByName(string attributeName, string value)
        {
            // SourceOrder and DestinationId are stored here, and the same name and value are still
            // passed to the base class.
            if (attributeName.Equals("SourceOrder"))
            {
                SourceOrder = value;
            }
            if (attributeName.Equals("DestinationId"))
            {
                DestinationId = value;
            }
            base.SetAttributeValueByName(attributeName, value);
        }
    }
}
