using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
  /// <summary>
  /// A single line in a <see cref="ParagraphTuMap{T}"/>. Maps from a specific
  /// <see cref="ITranslationUnitItem"/> to a corresponding <see cref="IParagraphUnit"/> which
  /// should contain it.
  /// </summary>
  /// <typeparam name="T">The translation memory type of item that we are mapping</typeparam>
  public class ParagraphTuMapItem<T> where T: class, ITranslationUnitItem
  {
    /// <summary>
    /// Immutable pair with no null checks. A null Tu would make ParagraphTuMap lookups throw when
    /// they read UniqueIdentifier.
    /// </summary>
    public ParagraphTuMapItem(T tu, IParagraphUnit pu)
    {
      Tu = tu;
      Pu = pu;
    }
    public T Tu { get;}
    public IParagraphUnit Pu {get; }
  }
}
