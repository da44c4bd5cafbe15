/*
 * Turns one parsed YAML node into a paragraph unit and sends it to the output delegate with the
 * node's end offset in the file. Context, location, node type and an optional ID are attached
 * first. The node then either gets its text and attached comments, or, when
 * EmbeddedContentPublisher reports a processor ID, is locked and left without text. In the locked
 * case its value is published as sub-content after the unit is output.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Yaml.Common;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Yaml.Parser
{
    internal class ParagraphUnitPublisher
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly EmbeddedContentPublisher _embeddedContentPublisher;
        private readonly OutputParagraphUnitDelegate _outputParagraphUnit;

        public ParagraphUnitPublisher(
            GarletorFrameworkService garletorFrameworkService,
            EmbeddedContentPublisher embeddedContentPublisher,
            OutputParagraphUnitDelegate outputParagraphUnit)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _embeddedContentPublisher = embeddedContentPublisher;
            _outputParagraphUnit = outputParagraphUnit;
        }

        public void PublishForNode(ParsedNode node, ParserRule rule, string sidValue)
        {
            // Don't publish empty nodes
            if (string.IsNullOrWhiteSpace(node.Value)) return;

            IParagraphUnit paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();

            AddContextInfo(rule, node, paragraphUnit, sidValue);

            string embeddedProcessorId = _embeddedContentPublisher.GetEmbeddedProcessorIdForNode(node, rule);

            // If we're processing sub-content, we should lock this paragraph unit down
            if (embeddedProcessorId != null)
            {
                // A locked unit gets no source text and the node's attached comments are not
                // added; the value is passed on only through PublishContent below.
                paragraphUnit.Properties.LockType = LockTypeFlags.Structure;
            }
            else
            {
                IText textMarkup = _garletorFrameworkService.CreateText(node.Value);
                paragraphUnit.Source.Add(textMarkup);

                if (node.AttachedComments != null)
                {
                    AddComments(paragraphUnit, node.AttachedComments);
                }
            }

            // For each node the unit is output first and any embedded content is handed on
            // afterwards.
            _outputParagraphUnit(paragraphUnit, node.EndPositionInFile);

            if (embeddedProcessorId != null)
            {
                _embeddedContentPublisher.PublishContent(node, embeddedProcessorId);
            }
        }

        private void AddContextInfo(ParserRule rule, ParsedNode node, IParagraphUnit paragraphUnit, string sidValue)
        {
            IContextInfo contextInfo;
            // A null rule, an empty ContextInformation or the value "Node" selects a context built
            // from the node path, for example "$.items[0].title"; any other value is used as a
            // standard context name.
            if (string.IsNullOrEmpty(rule?.ContextInformation) || rule.ContextInformation == "Node")
            {
                contextInfo = _garletorFrameworkService.CreateNodeContextInfo(node.GetPathString());
            }
            else
            {
                contextInfo = _garletorFrameworkService.CreateStandardContextInfo(rule.ContextInformation);
            }

            paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);

            paragraphUnit.SetLocationMetadata(node.StartLocation, node.EndLocation);

            paragraphUnit.SetNodeTypeMetadata(node.Type);

            if (!string.IsNullOrEmpty(sidValue))
            {
                paragraphUnit.DefaultContext().SetMetaData("GARLETOR:SpiceId", sidValue);
            }
        }

        /// <summary>
        /// Builds a new comment collection with one comment per string, in list order, and replaces
        /// the unit's comments with it; an empty list still sets an empty collection.
        /// </summary>
        private void AddComments(IParagraphUnit paragraphUnit, List<string> comments)
        {
            ICommentProperties commentProperties = _garletorFrameworkService.CreateCommentProperties();

            foreach (var comment in comments)
            {
                commentProperties.Add(_garletorFrameworkService.CreateComment(comment));
            }

            paragraphUnit.Properties.Comments = commentProperties;
        }
    }
}
