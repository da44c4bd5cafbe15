/*
 * Wraps the ordered elements of one marginal section. It reports emptiness, finds the first font
 * specifier, passes each element to a visitor in order, and rebuilds the raw text by joining each
 * element's raw content in order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
  /// <summary>
  /// Represents <see cref="Marginal"/> section content, stored as a list of <see cref="IMarginalElement"/>s.
  /// </summary>
  internal class MarginalContent
  {
    private readonly List<IMarginalElement> _elements;

    /// <summary>
    /// Each access creates a new instance with its own list, so no two callers share one Empty
    /// object.
    /// </summary>
    public static MarginalContent Empty => new MarginalContent(new List<IMarginalElement>());


    /// <summary>
    /// The given list is stored by reference without copying, so later changes to it by the caller
    /// show up here.
    /// </summary>
    public MarginalContent(List<IMarginalElement> marginalElements)
    {
      _elements = marginalElements;
    }


    public bool IsEmpty()
    {
      return !_elements.Any();
    }

    public FontSpecifier GetFontSpecifier()
    {
      // Returns null when the section has no font specifier; when there are several, the first one
      // is returned.
      return _elements.OfType<FontSpecifier>().FirstOrDefault();
    }

    public IEnumerable<IMarginalElement> GetElements()
    {
      return _elements;
    }

    public void AcceptVisitor(MarginalElementsVisitor visitor)
    {
      foreach (var marginalElement in _elements)
      {
        marginalElement.AcceptVisitor(visitor);
      }
    }

    public string GetRawContent()
    {
      var builder = new StringBuilder();
      foreach (var marginalElement in _elements)
      {
        builder.Append(marginalElement.GetRawContent());
      }

      return builder.ToString();
    }
  }
}
