/*
 * Writes placeholders whose tag content begins with "<nts content" back to MIF. It first writes
 * the font mapped from the placeholder's tag properties and then the text equivalent. That text
 * becomes a Char leaf when the TextChar meta key is present, and a string tag otherwise.
 */
using System;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
 internal class NtsPlaceholderRoute : FilterRoute<PlaceholderFound>
 {
  private readonly EntityWriter _entityWriter;
  private readonly FormattingWriterService _formattingWriterService;
  private readonly FontMappingService _fontMappingService;

  public NtsPlaceholderRoute(EntityWriter entityWriter, FormattingWriterService formattingWriterService, FontMappingService fontMappingService)
  {
   _entityWriter = entityWriter;
   _formattingWriterService = formattingWriterService;
   _fontMappingService = fontMappingService;
  }

  protected override bool CanHandle(PlaceholderFound message)
  {
   // The match is an ordinal, case-sensitive prefix test on the raw tag content.
   return message.Placeholder.Properties.TagContent.StartsWith("<nts content", StringComparison.Ordinal);
  }

  protected override void Handle(PlaceholderFound message)
  {
   var currentProperties = message.Placeholder.Properties;

   var font = _fontMappingService.GetFontFromTagProperties(currentProperties);
   // The font is written before the content so the character or string that follows carries it.
   _formattingWriterService.WritePlaceholderFont(font);

   // Only the presence of the key matters here, not its value. In that case the text equivalent is
   // written as the Char tag's value, and the early return keeps it from also being written as a
   // string.
   if (currentProperties.MetaDataContainsKey(FilterConstants.TextCharMetaKey))
   {
    _entityWriter.WriteLeafTagFollowedByNewLine("Char", currentProperties.TextEquivalent);
    return;
   }

   var textEquivalent = currentProperties.TextEquivalent;
   _entityWriter.WriteStringTag(textEquivalent);
  }
 }
}
