/*
 * Describes a cascade of translation providers: a CascadeItem holds an ordered list of
 * CascadeEntryItem entries, and each entry names a main TranslationProviderItem, its project
 * items, update and search flags, and a penalty.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationProvider
{
  public class CascadeEntryItem
  {
    public TranslationProviderItem MainTranslationProviderItem { get; set; }
    /// <summary>
    /// Both lists start empty rather than null, so callers can add to them at once; they become
    /// null only if set so.
    /// </summary>
    public List<TranslationProviderItem> ProjectTranslationProviderItem { get; set; }= new List<TranslationProviderItem> ();

    public bool PerformUpdate { get; set; }

    public bool PerformNormalSearch { get; set; }

    public bool PerformConcordanceSearch { get; set; }

    public int Penalty { get; set; }
  }

  public class CascadeItem
  {
    public List<CascadeEntryItem> CascadeEntryItem { get; set; } = new List<CascadeEntryItem>();
    public bool StopSearchingWhenResultsFound { get; set; }

    public bool OverrideParent { get; set; }
  }
  public class TranslationProviderItem
  {
    public string Uri { get; set; }
    public string State { get; set; }

    public bool Enabled { get; set; }
    public string Content { get; set; }

  }
}
