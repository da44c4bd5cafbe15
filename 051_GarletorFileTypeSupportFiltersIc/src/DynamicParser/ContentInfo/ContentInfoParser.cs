#region Using directives

using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.ContentInfo;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.ContentInfo
{
    using Datacontainers;
    using Datacontainers.ContentInfo;
    using System.Xml;
    using Auxiliary;

    /// <summary>
    /// Implementation of IContentInfoParser interface.
    /// This class is responsible for processing an ICML document's embedded XML data 
    /// (for exaple XML content stored between &lt;?ACE 22 ?&gt; tags).
    /// 
    /// The reason this embedded XML data requires special treatment is the fact that the XML data is not valid.  
    /// </summary>
    internal sealed class ContentInfoParser
    {
        /// <summary>
        /// Details about the ACE context and structure have to be accumulated before they can be returned by xTranslator.
        /// This is because metadata for these elements is defined as a flat list in the XML content, which causes these pieces of meta data to be available only later in the XML content.
        /// We keep them cached here until the paragraph end or until enough meta data has been collected to reconstruct the ContextInfo and/or StructureInfo objects.
        /// </summary>
        public static Dictionary<string, Framework.NativeApi.IContextInfo> CachedContexts { get; private set; }

        /// <summary>
        /// New structure that must be created has to be stored here
        /// This is because TagInfo can't hold any structures, thus structures must be output before last tag is output
        /// </summary>
        public static Dictionary<string, Framework.NativeApi.IStructureInfo> TabStructures { get; private set; }

        /// <summary>
        /// Creation of StructureInfo has issue in xTranslator, IsStyle and IsFormattingOnly in StructureInfo can't be set together with ShouldBeOutputtedAsTag flag
        /// We will set ShouldBeOutputtedAsTag when we will meet open structure tag and processed it as always-output element and cache it in TabStructures
        /// After close we will check RootStructureInfo and if it exists and has same current tag, we will remove this structure (start and close tag)
        /// </summary>
        public static Garletor.FileTypeSupport.Framework.NativeApi.IStructureInfo RootStructureInfo { get; set; }

        private readonly Dictionary<string, Datacontainers.ContentInfo.ContentInfoNodeBase> nodesToExtract;

        /// <summary>
        /// Use to store parsed contentinfo metadata.
        /// </summary>
        private readonly BufferStorer bufferStorer;

        public ContentInfoParser(BufferStorer storer,
                                 Datacontainers.ContentInfo.ContentInfoExtractMode extractMode,
                                 IcmlVersion icmlVersion)
        {
            // The three statics are reset by every new parser, so creating a parser discards
            // whatever an earlier parser cached; parsers sharing this state cannot run side by
            // side.
            CachedContexts = new Dictionary<string, Framework.NativeApi.IContextInfo>();
            TabStructures = new Dictionary<string, Framework.NativeApi.IStructureInfo>();
            RootStructureInfo = null;

            // With extraction off, bufferStorer and nodesToExtract stay null, and
            // ExtractDescriptionMetadata turns into a no-op through its null check.
            if (extractMode == ContentInfoExtractMode.None)
            {
                return;
            }

            bufferStorer = storer;

            if (extractMode == ContentInfoExtractMode.DescriptionOnly)
            {
                this.nodesToExtract = Datacontainers.ContentInfo.ContentInfoXmlNodes.GetDescriptionNodes(icmlVersion);
            }
            else
            {
                this.nodesToExtract = Datacontainers.ContentInfo.ContentInfoXmlNodes.GetAllNodes(icmlVersion);
            }

            // Each container learns its own XML element name from its dictionary key, so the name
            // is written down only once.
            foreach (var x in nodesToExtract)
            {
                // Node name is not known in container itself. 
                // The alternative is to duplicate the key anyway, so by transfering it to
                // container we do not need to duplicate all names.
                x.Value.NodeName = x.Key;
            }
        }

        public void ExtractDescriptionMetadata(string xmlData)
        {
            // Null only when the parser was built with ContentInfoExtractMode.None; in that case
            // nothing is loaded and no metadata tags are written.
            if (nodesToExtract == null)
            {
                return;
            }

            // XmlResolver is cleared so that DTDs and external entities in the embedded data are
            // never fetched during loading.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The raw data is not valid XML on its own, so StringHelper first cuts out the XML
            // portion before parsing.
            doc.LoadXml(StringHelper.ExtractXMLMetadata(xmlData));

            // Visit all nodes in the data and keep track of interesting ones.
            // Amount of different metadata values is quite limited (~20) and we
            // cannot go forward and back in structure part of inDesign - we use
            // a buffered approach here.
            CollectValues(doc);

            // The metadata block is always bracketed by an open and a close structure tag, even
            // when no node holds a value, so readers can rely on the pair.
            bufferStorer.WriteStructureTag(IcmlParts.CreateStructureIcmlPart("<metadata>"));

            // Output follows the dictionary's enumeration order, not the order the nodes appear in
            // the document.
            foreach (var item in nodesToExtract)
            {
                if (item.Value.HasValue())
                {
                    item.Value.Output(this.bufferStorer);
                }
            }

            bufferStorer.WriteStructureTag(IcmlParts.CreateStructureIcmlPart("</metadata>"));
        }

        /// <summary>
        /// Recursively visit all nodes and store found values.
        /// </summary>
        /// <param name="node">Recursion root.</param>
        private void CollectValues(XmlNode node)
        {
            // Matching is by exact element name; once a node matches, its children are not
            // searched, so a nested node with the same name is not visited.
            foreach (XmlNode child in node.ChildNodes)
            {
                Datacontainers.ContentInfo.ContentInfoNodeBase content;
                if (this.nodesToExtract.TryGetValue(child.Name, out content))
                {
                    // Extract all attributes from this kind of tag.
                    content.ExtractValues(child.CreateNavigator());
                }
                else
                {
                    // Process children. If the node last node has children they can be
                    // searchable ones.
                    // Note: this will perform extra searches. For perfomance we could
                    // use a container to keep track of possible parent nodes.
                    if (child.HasChildNodes)
                    {
                        // Only unmatched nodes are descended into, so a subtree under a matched
                        // node is read only through its navigator.
                        CollectValues(child);
                    }
                }
            }
        }
    }
}
