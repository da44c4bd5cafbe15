/*
 * Writes placeholders with display text "hr" or "char" as MIF Char entities, after first writing
 * the font mapped from the tag properties. A hard return also closes the current ParaLine and
 * opens a new one. A "char" placeholder takes its Char value from the single attribute of its tag
 * content, parsed as XML.
 */
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
 internal class
  SpecialCharactersPlaceholderRoute : FilterRoute<PlaceholderFound>
 {
  private readonly EntityWriter _entityWriter;
  private readonly FormattingWriterService _formattingWriterService;
  private readonly FontMappingService _fontMappingService;

  public SpecialCharactersPlaceholderRoute(EntityWriter entityWriter,
   FormattingWriterService formattingWriterService,
   FontMappingService fontMappingService)
  {
   _entityWriter = entityWriter;
   _formattingWriterService = formattingWriterService;
   _fontMappingService = fontMappingService;
  }

  protected override bool CanHandle(PlaceholderFound message)
  {
   // Both comparisons are exact and case-sensitive; any other display text is left for other
   // routes.
   return message.Placeholder.Properties.DisplayText == "hr" || message.Placeholder.Properties.DisplayText == "char";
  }

  protected override void Handle(PlaceholderFound message)
  {
   var currentProperties = message.Placeholder.Properties;

   var font = _fontMappingService.GetFontFromTagProperties(currentProperties);
   _formattingWriterService.WritePlaceholderFont(font);

   if (currentProperties.DisplayText == "hr")
   {
    // HardReturn is followed by closing the ParaLine and opening a fresh one, in that order, so
    // the text after the return lands in a new line collection.
    _entityWriter.WriteLeafTagFollowedByNewLine("Char", "HardReturn");
    _entityWriter.WriteCollectionEndTagWithComment("ParaLine");
    _entityWriter.WriteCollectionStartTag("ParaLine");
    return;
   }

   // The tag content must be well-formed XML, or Parse throws.
   var xDoc = XDocument.Parse(currentProperties.TagContent);
   // Single requires the root element to carry exactly one attribute, and that attribute's value
   // becomes the Char name. A missing root leaves charValue null.
   var charValue = xDoc.Root?.Attributes().Single().Value;

   _entityWriter.WriteLeafTagFollowedByNewLine("Char", charValue);
  }
 }
}
