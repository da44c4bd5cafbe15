/*
 * Streams a TTML document through an XmlReader and returns one paragraph for each call to Read. As
 * it moves forward, it lets the parser context process the tt root and lets HeadProcessor record
 * styling and regions. It also keeps the context's stack of attribute models in step with the
 * nesting of body, div, p and span, so that CurrentAttributesModel matches the element being read.
 * Inside a paragraph, text becomes framework text, spans become tag pairs with formatting, br
 * becomes a placeholder, and any other element becomes an unsupported-element placeholder whose
 * content is skipped. The reader is shared with HeadProcessor and is disposed with this object.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Ttml;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Ttml
{
   internal sealed class SubtitleTtmlReader : IDisposable
   {
      private readonly XmlReader _xmlReader;
      private readonly GarletorFrameworkService _garletorFrameworkService;
      private readonly TtmlParserContext _ttmlParserContext;
      private readonly FormattingGroupConverter _formattingGroupConverter;
      /// <summary>
      /// Holds the spans open in the current paragraph, with the innermost on top.
      /// ProcessEndSpanElement uses it to attach a closed span to its parent or to the paragraph.
      /// </summary>
      private readonly Stack<IAbstractMarkupData> _nestedSpanElements;
      private readonly HeadProcessor _headProcessor;
      private readonly WhitespaceNormalizationHelper _whitespaceNormalizationHelper;

      public SubtitleTtmlReader(
         XmlReader xmlReader,
         GarletorFrameworkService garletorFrameworkService,
         TtmlParserContext ttmlParserContext,
         WhitespaceNormalizationHelper whitespaceNormalizationHelper)
      {
         _xmlReader = xmlReader;
         _garletorFrameworkService = garletorFrameworkService;
         _nestedSpanElements = new Stack<IAbstractMarkupData>();
         _ttmlParserContext = ttmlParserContext;
         _formattingGroupConverter = new FormattingGroupConverter(_garletorFrameworkService);
         _headProcessor = new HeadProcessor(_ttmlParserContext, _xmlReader);
         _whitespaceNormalizationHelper = whitespaceNormalizationHelper;
      }

      /// <summary>
      /// Reads the TTML document up to the next paragraph (p) element and returns it.
      /// </summary>
      public ParagraphNode Read()
      {
         // The first switch handles head content and has no continue, so every node then also goes
         // through the second switch. After a HeadProcessor call the reader sits on the styling or
         // layout end tag, which falls to default.
         while (_xmlReader.Read())
         {
             switch (_xmlReader.LocalName)
             {
                 case "tt" when _xmlReader.NodeType == XmlNodeType.Element:
                     _ttmlParserContext.ProcessRootNode();
                     break;
                 case "styling" when _xmlReader.NodeType == XmlNodeType.Element:
                     _headProcessor.StoreStylesFromStyling();
                     break;
                 case "layout" when _xmlReader.NodeType == XmlNodeType.Element:
                     _headProcessor.StoreStylesFromLayout();
                     break;
             }

             switch (_xmlReader.LocalName)
             {
                 case "body":
                 case "div":
                     // A start tag pushes a model and an end tag pops it, so nested containers
                     // stack their models in order. No tag pair is passed for these containers.
                     if (_xmlReader.NodeType == XmlNodeType.Element)
                     {
                         _ttmlParserContext.StoreCurrentAttributesModel(null);
                     }
                     else if (_xmlReader.NodeType == XmlNodeType.EndElement)
                     {
                         _ttmlParserContext.PopLastAttributesModel();
                     }
                     continue;
                 case "p" when _xmlReader.NodeType == XmlNodeType.Element:
                     // The push must come before ReadParagraphNode, because that method reads
                     // CurrentAttributesModel. The pop afterwards returns the context to the
                     // enclosing container's model for the next call.
                     _ttmlParserContext.StoreCurrentAttributesModel(null);
                     var result = ReadParagraphNode();
                     _ttmlParserContext.PopLastAttributesModel();
                     return result;
                 default:
                     continue;
             }
         }
         // Null tells the caller that the document has no more paragraphs.
         return null;
      }

      #region Private methods

      private ParagraphNode ReadParagraphNode()
      {
         var paragraphNode = new ParagraphNode
         {
             NodeId = _xmlReader.GetAttribute("xml:id"),
             AttributesOfNode = _ttmlParserContext.CurrentAttributesModel,
             XmlSpacePreserveExistsInParagraphElement = _xmlReader.XmlSpace == XmlSpace.Preserve
         };

         return GetContentFromParagraph(paragraphNode);
      }

      private ParagraphNode GetContentFromParagraph(ParagraphNode result)
      {
         // Tracks the innermost open span, which receives text and placeholders; null means
         // content goes straight into the paragraph.
         ITagPair spanNode = null;
         
         // The loop ends at the first node named "p", normally this paragraph's end tag; an empty
         // p has no end tag, so it is returned before this loop.
         if (_xmlReader.IsEmptyElement)
         {
            return result;
         }

         do
         {
            _xmlReader.Read();

            switch (_xmlReader.NodeType)
            {
               case XmlNodeType.Element:

                  if (_xmlReader.LocalName == "span")
                  {
                     spanNode = ProcessStartSpanElement();
                     // A self-closing span produces no EndElement node, so it is closed at once.
                     // Otherwise it stays open and the nodes that follow go into it.
                     if (_xmlReader.IsEmptyElement)
                     {
                        spanNode = ProcessEndSpanElement(result, spanNode);
                     }
                  }
                  else if (_xmlReader.LocalName == "br")
                  {
                     ProcessLineBreakNode(result, spanNode);
                  }
                  else if (spanNode != null)
                  {
                     // Any other element becomes a placeholder inside the innermost open span, or
                     // in the paragraph when no span is open.
                     spanNode.Add(GetPlaceholderWithLocationsOnMetadata());
                  }
                  else
                  {
                     result.ParagraphContent.Add(GetPlaceholderWithLocationsOnMetadata());
                  }
                  break;

               case XmlNodeType.Text:
                  ProcessText(result, spanNode, _xmlReader.Value);
                  break;

               case XmlNodeType.EndElement:
                  if (_xmlReader.LocalName == "span")
                  {
                     spanNode = ProcessEndSpanElement(result, spanNode);
                  }
                  break;

               // Whitespace nodes are kept as text, so indentation inside a p ends up in the
               // paragraph content.
               case XmlNodeType.Whitespace:
               case XmlNodeType.SignificantWhitespace:
                  ProcessText(result, spanNode, _xmlReader.Value);
                  break;
            }

         } while (_xmlReader.LocalName != "p");

         return result;
      }
      
      private IPlaceholderTag GetPlaceholderWithLocationsOnMetadata()
      {
         // The cast needs the reader to implement IXmlLineInfo, or it throws InvalidCastException.
         // The recorded position is the element's start tag, taken before ReadAllElement moves on.
         var xmlLineInfo = (IXmlLineInfo)_xmlReader;
         // Name keeps any prefix, so an element tt:metadata gives the text "<tt:metadata/>".
         var placeholder = _garletorFrameworkService.CreatePlaceholder("<" + _xmlReader.Name + "/>");

          var unsupportedElementLocation = new UnsupportedTagLocation(xmlLineInfo.LineNumber, xmlLineInfo.LinePosition);
          placeholder.Properties.SetMetaData("IsUnsupportedElement", bool.TrueString);
          placeholder.TagProperties.SetMetaData("StartsAt", unsupportedElementLocation.ToString());
      
         ReadAllElement();

         return placeholder;
      }
      
      /// <summary>
      /// Skips an element's subtree by stopping on the node with the same name at the same depth,
      /// which is its end tag. For &lt;a&gt;&lt;a/&gt;&lt;/a&gt;, the inner a has a greater depth
      /// and is passed over. A self-closing element has nothing to skip.
      /// </summary>
      private void ReadAllElement()
      {
         if (_xmlReader.IsEmptyElement)
         {
            return;
         }
         var currentName = _xmlReader.Name;
         var currentDepth = _xmlReader.Depth;
         do
         {
            _xmlReader.Read();
         }
         while (_xmlReader.Name != currentName || _xmlReader.Depth != currentDepth);
      }

      private ITagPair ProcessStartSpanElement()
      {
         var parentSpan = _garletorFrameworkService.CreateTagPair("<span{0}>",
                                                             "</span>",
                                                             "span");

          // The whitespace metadata records whether xml:space preserve is in scope at this span.
          parentSpan.StartTagProperties.SetMetaData("WhitespaceHandling", 
              _whitespaceNormalizationHelper.BuildWhitespaceMetadata(_xmlReader.XmlSpace == XmlSpace.Preserve));
         // The span's model is pushed before the formatting is built, so the formatting comes from
         // the model pushed for this span. ProcessEndSpanElement pops it again.
         _ttmlParserContext.StoreCurrentAttributesModel(parentSpan);
         parentSpan.StartTagProperties.Formatting = _formattingGroupConverter
                                                   .GetFormattingGroupFromAttributes(_ttmlParserContext.CurrentAttributesModel);
         _nestedSpanElements.Push(parentSpan);

         return parentSpan;
      }
      
      private void ProcessText(ParagraphNode result, ITagPair spanNode, string nodeContent)
      {
          // Text is HTML-decoded after XmlReader has already expanded entities, so escaped text
          // like "&amp;lt;" ends up as "<".
          var decodedContent = WebUtility.HtmlDecode(nodeContent);
          // Text goes into the innermost open span, or into the paragraph when no span is open.
          if (spanNode == null)
              result.ParagraphContent.Add(_garletorFrameworkService.CreateText(decodedContent));
          else
              spanNode.Add(_garletorFrameworkService.CreateText(decodedContent));
      }
      
      /// <summary>
      /// Returns the span that becomes innermost once this one closes. With spans A and B open
      /// (stack A, B), B's end pops B, adds it to A and returns A. A's end then pops A, adds it to
      /// the paragraph and returns null. With an empty stack, the passed span is added to the
      /// paragraph directly.
      /// </summary>
      private ITagPair ProcessEndSpanElement(ParagraphNode result, ITagPair parentSpan)
      {
          _ttmlParserContext.PopLastAttributesModel();
          
          if (_nestedSpanElements.Count == 0)
          {
              result.ParagraphContent.Add(parentSpan);
              parentSpan = null;
          }
          else
          {
              var current = _nestedSpanElements.Pop();
              if (_nestedSpanElements.Count > 0)
              {
                  parentSpan = (ITagPair)_nestedSpanElements.Peek();
                  parentSpan.Add(current);
              }
              else
              {
                  result.ParagraphContent.Add(current);
                  parentSpan = null;
              }
          }

          return parentSpan;
      }
      
      /// <summary>
      /// Unlike other elements, br gets a plain placeholder, with no unsupported-element metadata,
      /// and its content is not skipped.
      /// </summary>
      private void ProcessLineBreakNode(ParagraphNode result, ITagPair spanNode)
      {
          var placeholder = _garletorFrameworkService.CreatePlaceholder("<" + _xmlReader.Name + "/>");

          if (spanNode != null)
              spanNode.Add(placeholder);
          else
              result.ParagraphContent.Add(placeholder);
      }

      #endregion

      /// <summary>
      /// Disposes the XmlReader given to the constructor, which HeadProcessor also uses, so neither
      /// can read afterwards.
      /// </summary>
      public void Dispose()
      {
         _xmlReader?.Dispose();
      }
   }
}
