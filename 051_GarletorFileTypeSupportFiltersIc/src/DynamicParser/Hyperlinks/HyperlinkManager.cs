using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Hyperlinks
{
    /// <summary>
    /// The document's hyperlinks: which text source each one starts from and which URL destination it leads to.
    /// Text sources are asked about by their start tag.
    /// </summary>
    internal sealed class HyperlinkManager
    {
        private readonly Dictionary<string, HyperlinkDestination> urlDestinations = new Dictionary<string, HyperlinkDestination>();
        private readonly Dictionary<string, string> sourceOfHyperlink = new Dictionary<string, string>();
        private readonly Dictionary<string, string> destinationOfSource = new Dictionary<string, string>();

        /// <summary>
        /// Records a HyperlinkURLDestination element.
        /// </summary>
        public void AddUrlDestination(string tag)
        {
            urlDestinations[tag.AttributeValue("Self")] = new HyperlinkDestination
            {
                Url = tag.AttributeValue("DestinationURL"),
                UniqueKey = tag.AttributeValue("DestinationUniqueKey")
            };
        }

        /// <summary>
        /// Records a Hyperlink element by the text source it starts from; its destination follows in its
        /// properties (<see cref="SetDestination"/>). Gives the hyperlink's id.
        /// </summary>
        public string AddHyperlink(string tag)
        {
            string self = tag.AttributeValue("Self");
            string source = tag.AttributeValue("Source");
            sourceOfHyperlink[self] = source;
            if (!destinationOfSource.ContainsKey(source))
            {
                destinationOfSource[source] = null;
            }
            return self;
        }

        public void SetDestination(string hyperlink, string destination)
        {
            string source;
            if (sourceOfHyperlink.TryGetValue(hyperlink, out source))
            {
                destinationOfSource[source] = destination;
            }
        }

        /// <summary>
        /// A hyperlink starts from the text source.
        /// </summary>
        public bool IsHyperlinkPresent(string sourceTag)
        {
            return destinationOfSource.ContainsKey(sourceTag.AttributeValue("Self"));
        }

        /// <summary>
        /// The source leads to no URL destination, or to one whose URL has been given for translation already.
        /// </summary>
        public bool IsDestinationUsed(string sourceTag)
        {
            var destination = GetDestination(sourceTag);
            return destination == null || destination.IsUsed;
        }

        /// <summary>
        /// The URL destination the source leads to, from now on counted as used; null when it leads to none.
        /// </summary>
        public HyperlinkDestination UseDestination(string sourceTag)
        {
            var destination = GetDestination(sourceTag);
            if (destination != null)
            {
                destination.IsUsed = true;
            }
            return destination;
        }

        private HyperlinkDestination GetDestination(string sourceTag)
        {
            string destinationId;
            HyperlinkDestination destination;
            if (destinationOfSource.TryGetValue(sourceTag.AttributeValue("Self"), out destinationId) &&
                destinationId != null && urlDestinations.TryGetValue(destinationId, out destination))
            {
                return destination;
            }
            return null;
        }
    }
}
