namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
{
  /// <summary>
  /// How a parsed piece is treated in the translatable stream; the comments below give the rule for
  /// each kind.
  /// </summary>
  public enum TagType
  {
    Text,    //Text
    InLineTag,       //Tags that not affect translation and not inside another structure tag e.g. "<x id="1" />some text"<x id="6"/>"
    StructureTag,           //Tags that contain self contained text e.g. "<h1>text</h1>"
    TagPairStart,     //Tags of tag pair, which containing attributes which can be changed by translator
    TagPairEnd,     //Tags of tag pair, which containing attributes which can be changed by translator
    /// <summary>
    /// Context information rather than content or formatting.
    /// </summary>
    ContextInfo,
    TextTag = Text,
    TagContent = Text,
  };
};
