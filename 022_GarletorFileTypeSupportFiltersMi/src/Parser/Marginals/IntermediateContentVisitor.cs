/*
 * Turns parsed header/footer content into framework markup made of text, field placeholders and
 * formatting tag pairs. A stack of containers tracks where new items go. The base container sits
 * at the bottom. Each MarginalRun with formatting elements pushes a plain CF tag pair, and
 * VisitMarginalRun pops it once the run's elements are visited. Formatting visits also collect raw
 * formatting text into start and end builders, which end up as metadata on that tag pair.
 * Initialize must run before any visit, and GetMarkupData then detaches everything gathered in the
 * base container.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
  /// <summary>
  /// Creates Framework's structure from IntermediateContent.<br/>
  /// Each <see cref="MarginalRun"/> can have specifications for font used (<see cref="FontSpecifier"/>),
  /// character formatting (bold, italic, underline, etc.),
  /// and codes (page number, total Pages, date, time, etc.).<br/>
  /// Font specification and character formatting are wrapped in a tag pair (bpt&gt;...&lt;ept) of type CF (Character Formatting).<br/>
  /// Codes are transformed into placeholders (ph), containing the summary description (orange text)<br/>
  /// and are formatted with font specified for the marginal.
  /// </summary>
  internal class IntermediateContentVisitor
  {
    /// <summary>
    /// The {0} slot takes a CodeText word; for example, PageCode yields &lt;field
    /// type="HeaderFooter" value="[Page]"/&gt;.
    /// </summary>
    private const string CodePlaceholderTextFormat = "<field type=\"HeaderFooter\" value=\"[{0}]\"/>";

    /// <summary>
    /// Maps each field code character to the word shown in its placeholder. Indexing with a
    /// character not listed here throws KeyNotFoundException in VisitCodeElement.
    /// </summary>
    private static readonly IReadOnlyDictionary<char, string> CodeText = new Dictionary<char, string>
    {
      { MarginalsConstants.PageCode, "Page" },
      { MarginalsConstants.TotalPagesCode, "Pages" },
      { MarginalsConstants.DateCode, "Date" },
      { MarginalsConstants.TimeCode, "Time" },
      { MarginalsConstants.PictureCode, "Picture" },
      { MarginalsConstants.WorkbookFilePathCode, "Path" },
      { MarginalsConstants.WorkbookFileNameCode, "File" },
      { MarginalsConstants.SheetTabNameCode, "Tab" },
    };

    /// <summary>
    /// The separator as a one-character string, used to collapse doubled separators in text.
    /// </summary>
    private static readonly string SeparatorString = MarginalsConstants.Separator.ToString();

    private readonly GarletorFrameworkService _garletorFrameworkService;
    private readonly PlainCfTagPairBuilder _plainCfTagPairBuilder;
    private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;
    private readonly FormattingMapper _formattingMapper;
    private readonly TagPairContentDisplayFormatterService _tagPairContentDisplayFormatterService;

    /// <summary>
    /// The top of the stack receives new markup; the bottom is the base container pushed by
    /// Initialize.
    /// </summary>
    private Stack<IAbstractMarkupDataContainer> _containers;
    /// <summary>
    /// Holds the last font specifier visited. Neither Initialize nor later runs reset it, so text
    /// in later runs is still converted with that font name until another specifier replaces it.
    /// </summary>
    private FontSpecifier _currentFontSpecifier;
    /// <summary>
    /// The start builder receives raw text from every formatting element. The end builder (next
    /// field) receives only font-type codes. Both are cleared at the start of each formatted run.
    /// </summary>
    private StringBuilder _currentFormattingTagPairStartMetadataBuilder;
    private StringBuilder _currentFormattingTagPairEndMetadataBuilder;

    private IAbstractMarkupDataContainer CurrentContainer => _containers.Peek();
    /// <summary>
    /// A Stack enumerates from top to bottom, so Last() returns the bottom item, which is the
    /// container pushed in Initialize.
    /// </summary>
    private IAbstractMarkupDataContainer BaseContainer => _containers.Last();


    public IntermediateContentVisitor(
      GarletorFrameworkService garletorFrameworkService,
      PlainCfTagPairBuilder plainCfTagPairBuilder,
      TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter,
      FormattingMapper formattingMapper,
      TagPairContentDisplayFormatterService tagPairContentDisplayFormatterService)
    {
      _garletorFrameworkService = garletorFrameworkService;
      _plainCfTagPairBuilder = plainCfTagPairBuilder;
      _textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
      _formattingMapper = formattingMapper;
      _tagPairContentDisplayFormatterService = tagPairContentDisplayFormatterService;
    }


    /// <summary>
    /// Must be called before any Visit or GetMarkupData call, because the stack and builders stay
    /// null until it runs.
    /// </summary>
    public void Initialize()
    {
      _containers = new Stack<IAbstractMarkupDataContainer>();
      _currentFormattingTagPairStartMetadataBuilder = new StringBuilder();
      _currentFormattingTagPairEndMetadataBuilder = new StringBuilder();

      var baseContainer = _garletorFrameworkService.CreateContainer();
      _containers.Push(baseContainer);
    }

    public void VisitTextElement(TextElement textElement)
    {
      var rawContent = textElement.GetRawContent();

      // Effectively un-escaping '&&' sequence (since '&' is a control character for marginals).
      var unescapedRawContent = rawContent.Replace(SeparatorString + SeparatorString, SeparatorString);

      List<IAbstractMarkupData> abstractMarkupData;
      // Once a font specifier has been seen, text is converted with its font name; otherwise the
      // converter's default overload is used.
      if (_currentFontSpecifier != null)
      {
        abstractMarkupData = _textToAbstractMarkupDataConverter.ConvertText(unescapedRawContent, _currentFontSpecifier.FontName);
      }
      else
      {
        abstractMarkupData = _textToAbstractMarkupDataConverter.ConvertText(unescapedRawContent);
      }

      foreach (var element in abstractMarkupData)
      {
        // Items go into whatever container is on top, which is the open CF tag pair while a
        // formatted run is being visited.
        CurrentContainer.Add(element);
      }
    }

    public void VisitCodeElement(CodeElement codeElement)
    {
      var code = codeElement.Code;
      var codeText = CodeText[code];
      var placeholderText = string.Format(CodePlaceholderTextFormat, codeText);

      var placeholder = _garletorFrameworkService.CreatePlaceholder(placeholderText);
      // Every code placeholder shows the display text "field". The code character itself, for
      // example "P", is stored under the placeholder metadata key.
      placeholder.TagProperties.DisplayText = "field";
      placeholder.TagProperties.SetMetaData(MarginalsConstants.MarginalPlaceholderCodeMetaKey, code.ToString());

      CurrentContainer.Add(placeholder);
    }

    public void VisitFontSpecifier(FontSpecifier fontSpecifier)
    {
      // The specifier is remembered for later text conversion. Its raw text goes into the start
      // metadata only.
      _currentFontSpecifier = fontSpecifier;
      _currentFormattingTagPairStartMetadataBuilder.Append(fontSpecifier.GetRawContent());
    }

    public void VisitFontTypeCode(FontTypeCode fontTypeCode)
    {
      var rawContent = fontTypeCode.GetRawContent();
      // Font-type codes are the only elements written into both the start and the end metadata.
      _currentFormattingTagPairStartMetadataBuilder.Append(rawContent);
      _currentFormattingTagPairEndMetadataBuilder.Append(rawContent);
    }

    public void VisitFontSizeCode(FontSizeCode fontSizeCode)
    {
      _currentFormattingTagPairStartMetadataBuilder.Append(fontSizeCode.GetRawContent());
    }

    public void VisitFontColorCode(FontColorCode fontColorCode)
    {
      _currentFormattingTagPairStartMetadataBuilder.Append(fontColorCode.GetRawContent());
    }

    /// <summary>
    /// When a run has formatting elements, a CF tag pair is opened first so the run's marginal
    /// elements land inside it. The pair is popped afterwards, which returns to the enclosing
    /// container. A run without formatting adds its elements straight to the current container.
    /// </summary>
    public void VisitMarginalRun(MarginalRun run)
    {
      var formattingElements = run.GetFormattingElements();

      if (formattingElements.Any())
      {
        VisitFormattingElements(formattingElements);
      }

      var marginalElements = run.GetMarginalElements();

      foreach (var marginalElement in marginalElements)
      {
        marginalElement.AcceptVisitor(this);
      }

      if (formattingElements.Any())
      {
        _containers.Pop();
        return;
      }
    }

    /// <summary>
    /// Creates a plain CF and adds all of the tags related to formatting inside the CF.
    /// </summary>
    /// <param name="formattingElements">A collection of <see cref="IFormattingElement"/> representing a single formatting run from a marginal.</param>
    private void VisitFormattingElements(List<IFormattingElement> formattingElements)
    {
      // The new pair is added to the current container and then pushed, so the run's content is
      // placed inside it.
      var formattingTagPair = _plainCfTagPairBuilder.CreatePlainTagPair();
      CurrentContainer.Add(formattingTagPair);
      _containers.Push(formattingTagPair);

      // Clearing here keeps each tag pair's metadata limited to its own run's formatting text.
      _currentFormattingTagPairStartMetadataBuilder.Clear();
      _currentFormattingTagPairEndMetadataBuilder.Clear();

      var runProperties = new RunProperties();

      // Each element is first handed to this visitor to feed the metadata builders, then mapped by
      // type into runProperties. Later elements of the same kind overwrite earlier ones; for
      // example, two size codes leave the second size.
      foreach (var formattingElement in formattingElements)
      {
        formattingElement.AcceptVisitor(this);
        switch (formattingElement)
        {
          case FontColorCode fontColorCode:
          {
            var tint = fontColorCode.Tint;

            // The marginal 'color' formatting element ignores tint delimiter '.' sometimes,
            // so we need to add it in its absence.
            if (!string.IsNullOrEmpty(tint) && !tint.Contains('.'))
            {
              // For example, a tint of "-050" becomes "-0" + "." + "50" = "-0.50", which then
              // parses to -0.5.
              tint = tint.AsSpan(0, 2).ToString() + "." + tint.AsSpan(2).ToString();
            }

            // A missing tint becomes 0.0 and a missing theme becomes 0. Both values are parsed
            // with the invariant culture, and non-numeric text throws FormatException.
            runProperties.Color = new FontColor
            {
              Rgb = fontColorCode.Rgb,
              Tint = !string.IsNullOrEmpty(tint) ? double.Parse(tint, CultureInfo.InvariantCulture) : 0.0,
              Theme = uint.Parse(fontColorCode.Theme ?? "0", CultureInfo.InvariantCulture)
            };
            break;
          }

          case FontTypeCode fontTypeCode:
          {
            // Only underline, double underline and strikethrough change the run properties here.
            // Other font-type codes still reach the metadata but leave runProperties unchanged.
            if (fontTypeCode.Code == MarginalsConstants.UnderlineFormattingCode)
            {
              runProperties.Underline = UnderlineStyle.single;
            }
            if (fontTypeCode.Code == MarginalsConstants.DoubleUnderlineFormattingCode)
            {
              runProperties.Underline = UnderlineStyle.@double;
            }
            if (fontTypeCode.Code == MarginalsConstants.StrikethroughFormattingCode)
            {
              runProperties.StrikeThrough = true;
            }

            break;
          }

          case FontSpecifier fontSpecifier:
          {
            // Bold and italic come from exact matches on the specifier's style name. "Bold Italic"
            // sets both, while "Bold" sets only Bold.
            if (fontSpecifier.FontType == "Bold" || fontSpecifier.FontType == "Bold Italic")
            {
              runProperties.Bold = true;
            }
            if (fontSpecifier.FontType == "Italic" || fontSpecifier.FontType == "Bold Italic")
            {
              runProperties.Italic = true;
            }

            break;
          }

          case FontSizeCode fontSizeCode:
          {
            runProperties.Size = Convert.ToDouble(fontSizeCode.FontSize);
            break;
          }
        }
      }

      var currentStartMetadata = _currentFormattingTagPairStartMetadataBuilder.ToString();
      var currentEndMetadata = _currentFormattingTagPairEndMetadataBuilder.ToString();

      // The start tag carries all of the run's raw formatting text, and the end tag carries only
      // the font-type codes.
      formattingTagPair.StartTagProperties.SetMetaData(MarginalsConstants.MarginalFormattingMetaKey, currentStartMetadata);
      formattingTagPair.EndTagProperties.SetMetaData(MarginalsConstants.MarginalFormattingMetaKey, currentEndMetadata);

      // Display formatting comes from the mapped run properties, independent of the raw metadata
      // strings.
      formattingTagPair.StartTagProperties.Formatting = _formattingMapper.MapToFormattingGroup(runProperties);
      _tagPairContentDisplayFormatterService.ApplyDisplayStrings(formattingTagPair, runProperties);

      // We don't Pop the TagPair (and thus do not restore the 'CF' level down)
      // from the container stack here, we do it in VisitMarginalRun().
    }

    /// <summary>
    /// Unwraps markup data from <see cref="BaseContainer"/> and detaches it from its parent.
    /// </summary>
    /// <returns>The collection of translatable text and tags recognized in the marginal run.</returns>
    public List<IAbstractMarkupData> GetMarkupData()
    {
      // The items are copied into a list first, so the removals below do not run over the
      // container while it is being changed.
      IList<IAbstractMarkupData> markupData = BaseContainer.ToList();
      // Select is lazy: RemoveFromParent runs only when ToList enumerates the sequence, which
      // leaves the base container empty and the returned items detached.
      var detachedMarkupData = markupData.Select(x => { x.RemoveFromParent(); return x; });
      return detachedMarkupData.ToList();
    }
  }
}
