using System;
using System.Collections;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
  /// <summary>
  /// Maps between a translation unit and a paragraph unit. Currently it only supports
  /// a one-way mapping such that ALL translation units in a paragraph unit must in
  /// turn be mapped separately.
  /// </summary>
  public class ParagraphTuMap<T>: IEnumerable<ParagraphTuMapItem<T>> 
    where T: class, ITranslationUnitItem
  {
    /// <summary>
    /// Lookups scan the list in order, so each costs O(n) and returns the earliest added match.
    /// </summary>
    private readonly List<ParagraphTuMapItem<T>> _list;

    public ParagraphTuMap()
    {
      _list = new List<ParagraphTuMapItem<T>>();
    }

    /// <summary>
    /// The number of mapping items in the collection.
    /// </summary>
    public int Count
    {
      get
      {
        return _list.Count;
      }
    }

    /// <summary>
    /// Gets the translation unit at the given index.
    /// </summary>
    public T GetTranslationUnit(int index)
    {
      ParagraphTuMapItem<T> pi = GetMapItem(index);
      // An out-of-range index gives null rather than throwing.
      return pi == null ? null : pi.Tu;
    }

    /// <summary>
    /// Adds a mapping from a specific translation unit to a corresponding paragraph unit.
    /// </summary>
    public void AddMapping(T tu, IParagraphUnit pu)
    {
      // Duplicates are found by UniqueIdentifier, not by instance.
      IParagraphUnit existingPu = GetCorresponding(tu);
      if (existingPu != null)
      {
        // A second mapping for the same translation unit is rejected; one paragraph may still hold
        // many units.
        throw new Exception(StringResources.AbstractTranslationMemoryControl_TheMapAlreadyContainsTheTU);
      }
      _list.Add(new ParagraphTuMapItem<T>(tu, pu));
    }

    /// <summary>
    /// Gets the corresponding paragraph unit for the given translation unit.
    /// </summary>
    public IParagraphUnit GetCorresponding(T tu)
    {
      // Uses object.Equals on UniqueIdentifier, so distinct instances with equal ids match. A null
      // tu throws NullReferenceException.
      var result = _list.Find(p => Equals(p.Tu.UniqueIdentifier, tu.UniqueIdentifier));
      return result == null ? null : result.Pu;
    }

    /// <summary>
    /// Gets the corresponding translation unit for the given paragraph unit.
    /// </summary>
    public T GetCorresponding(IParagraphUnit pu)
    {
      // Paragraphs match by reference only, so the same IParagraphUnit instance must be passed.
      // With several units in one paragraph, the first added is returned.
      var result = _list.Find(p => p.Pu == pu);
      return result == null ? null : result.Tu;

    }

    /// <summary>
    /// Gets the item at the specified index.
    /// </summary>
    public ParagraphTuMapItem<T> GetMapItem(int index)
    {
      // Out-of-range indexes return null instead of throwing.
      return index >= 0 && index < _list.Count ? _list[index] : null;
    }

    /// <summary>
    /// Gets the paragraph containing the given translation unit.
    /// </summary>
    public ParagraphTuMapItem<T> GetMapItem(T tu)
    {
      return _list.Find(p => Equals(p.Tu.UniqueIdentifier, tu.UniqueIdentifier));
    }

    /// <summary>
    /// Gets the paragraph containing the given paragraph unit.
    /// </summary>
    public ParagraphTuMapItem<T> GetMapItem(IParagraphUnit pu)
    {
      return _list.Find(p => p.Pu == pu);
    }

    public IEnumerator<ParagraphTuMapItem<T>> GetEnumerator()
    {
      return _list.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return _list.GetEnumerator();
    }
  }

}
