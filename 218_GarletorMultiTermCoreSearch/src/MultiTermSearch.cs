using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using Garletor.MultiTerm.Core.Common.Search;
using Garletor.MultiTerm.Server.Interop;

namespace Garletor.MultiTerm.Core.Search
{
  /// <summary>
  /// Searches several termbases at once, one thread a termbase, and merges their hits as the search type says:
  /// sequential keeps every termbase's hits in the order the termbases were given, hierarchical keeps only those of
  /// the first termbase that found any, parallel sorts all hits together and keeps the page size. Each termbase's
  /// outcome (where its next and previous pages start, or its error) comes back in its <see cref="SearchInfo"/>.
  /// A termbase whose parameters name no search access is searched through the engine's own search objects.
  /// </summary>
  public class MultiTermSearch : IMultiTermSearch
  {
    private enum Direction
    {
      Search,
      Next,
      Previous
    }

    private readonly ITermbaseSearchAccess _defaultAccess;

    public MultiTermSearch(MtSearchCount mtSearchCount, MtSearchEx mtSearchEx, MtTermbase mtTermbase)
    {
      _defaultAccess = new TermbaseSearchAccessCOM(mtSearchCount, mtSearchEx, mtTermbase);
    }

    public IHitTerm[] Multisearch(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams[] MultiTermSearchParams, out ISearchInfo[] searchInfo)
    {
      return Run(termbasesParams, MultiTermSearchParams, Direction.Search, out searchInfo);
    }

    public IHitTerm[] MultisearchNext(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams[] MultiTermSearchParams, out ISearchInfo[] searchInfo)
    {
      return Run(termbasesParams, MultiTermSearchParams, Direction.Next, out searchInfo);
    }

    public IHitTerm[] MultisearchPrev(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams[] MultiTermSearchParams, out ISearchInfo[] searchInfo)
    {
      return Run(termbasesParams, MultiTermSearchParams, Direction.Previous, out searchInfo);
    }

    public IHitTerm[] Multisearch(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams MultiTermSearchParams, out ISearchInfo[] searchInfo)
    {
      return Run(termbasesParams, Repeat(MultiTermSearchParams, termbasesParams.Length), Direction.Search, out searchInfo);
    }

    public IHitTerm[] MultisearchNext(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams MultiTermSearchParams, out ISearchInfo[] searchInfo)
    {
      return Run(termbasesParams, Repeat(MultiTermSearchParams, termbasesParams.Length), Direction.Next, out searchInfo);
    }

    public IHitTerm[] MultisearchPrev(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams MultiTermSearchParams, out ISearchInfo[] searchInfo)
    {
      return Run(termbasesParams, Repeat(MultiTermSearchParams, termbasesParams.Length), Direction.Previous, out searchInfo);
    }

    private static IMultiTermSearchParams[] Repeat(IMultiTermSearchParams searchParams, int count)
    {
      return Enumerable.Repeat(searchParams, count).ToArray();
    }

    private IHitTerm[] Run(ITermbaseSearchParams[] termbasesParams, IMultiTermSearchParams[] searchParams, Direction direction, out ISearchInfo[] searchInfo)
    {
      var hits = new List<HitTerm>[termbasesParams.Length];
      var infos = new SearchInfo[termbasesParams.Length];
      var threads = new Thread[termbasesParams.Length];
      for (int i = 0; i < termbasesParams.Length; i++)
      {
        int pos = i;
        threads[i] = new Thread(() => hits[pos] = SearchTermbase(termbasesParams[pos], searchParams[pos], direction, out infos[pos]))
        {
          Name = "Searching thread for: " + termbasesParams[i].TermbaseName,
          IsBackground = true
        };
        threads[i].Start();
      }
      foreach (var thread in threads)
      {
        thread.Join();
      }

      searchInfo = infos;
      IMultiTermSearchParams first = searchParams.Length > 0 ? searchParams[0] : null;
      switch (first == null ? MultiSearchType.Sequential : first.SearchType)
      {
        case MultiSearchType.Hierarchical:
          return (hits.FirstOrDefault(h => h.Count > 0) ?? new List<HitTerm>()).ToArray();
        case MultiSearchType.Parallel:
          return MergeParallel(hits, infos, first.MaxHits, direction);
        default:
          return hits.SelectMany(h => h).ToArray();
      }
    }

    /// <summary>
    /// All termbases' hits sorted together and cut to one page: a forward search keeps the first hits, a backward
    /// one the last. Each termbase then pages on from the first and the last of its hits that stayed.
    /// </summary>
    private static IHitTerm[] MergeParallel(List<HitTerm>[] hits, SearchInfo[] infos, int maxHits, Direction direction)
    {
      var all = hits.SelectMany(h => h).ToList();
      all.Sort();
      if (maxHits <= 0 || all.Count <= maxHits)
      {
        return all.ToArray();
      }
      all = direction == Direction.Previous ? all.GetRange(all.Count - maxHits, maxHits) : all.GetRange(0, maxHits);
      foreach (var info in infos.Where(i => i.HitsFound))
      {
        var kept = all.Where(h => h.TermbaseName == info.TermbaseName).ToList();
        if (kept.Count > 0)
        {
          info.SetPrevPosition(kept[0]);
          info.SetNextPosition(kept[kept.Count - 1]);
        }
      }
      return all.ToArray();
    }

    /// <summary>
    /// One termbase's page; a failure is kept in the search info (the COM error code, else -1) and gives no hits,
    /// so one failing termbase does not end the whole search.
    /// </summary>
    private List<HitTerm> SearchTermbase(ITermbaseSearchParams tbParams, IMultiTermSearchParams searchParams, Direction direction, out SearchInfo info)
    {
      info = new SearchInfo();
      info.SetSearchContext(tbParams);
      info.SetNoHitsFound();
      try
      {
        ITermbaseSearchAccess access = tbParams.TermbaseSearchAccess ?? _defaultAccess;
        if (searchParams.IndexMatch == IndexMatchingType.GuessIndex)
        {
          GuessIndexes(access, tbParams);
          info.SetSearchContext(tbParams);
        }

        int searchSpace = 0;
        string lastTerm;
        int lastConceptId;
        string xml;
        switch (direction)
        {
          case Direction.Next:
            if (tbParams.StartingPosNext.EntryId == -1)
            {
              return new List<HitTerm>();
            }
            xml = searchParams.TargetRequired
              ? access.SearchNextExistTarget(tbParams.TermbaseCookie, searchParams.SearchExpr, tbParams.StartingPosNext.GetTerm(), tbParams.StartingPosNext.EntryId, tbParams.SourceIndex, searchParams.MaxHits, tbParams.SourceIndex, tbParams.TargetIndex, searchParams.IgnoreFilter, out lastTerm, out lastConceptId)
              : access.SearchNext(tbParams.TermbaseCookie, searchParams.SearchExpr, tbParams.StartingPosNext.GetTerm(), tbParams.StartingPosNext.EntryId, tbParams.SourceIndex, searchParams.MaxHits, tbParams.SourceIndex, tbParams.TargetIndex, searchParams.IgnoreFilter, out lastTerm, out lastConceptId);
            break;
          case Direction.Previous:
            if (tbParams.StartingPosPrev.EntryId == -1)
            {
              return new List<HitTerm>();
            }
            xml = searchParams.TargetRequired
              ? access.SearchPreviousExistTarget(tbParams.TermbaseCookie, searchParams.SearchExpr, tbParams.StartingPosPrev.GetTerm(), tbParams.StartingPosPrev.EntryId, tbParams.SourceIndex, searchParams.MaxHits, tbParams.SourceIndex, tbParams.TargetIndex, searchParams.IgnoreFilter, out lastTerm, out lastConceptId)
              : access.SearchPrevious(tbParams.TermbaseCookie, searchParams.SearchExpr, tbParams.StartingPosPrev.GetTerm(), tbParams.StartingPosPrev.EntryId, tbParams.SourceIndex, searchParams.MaxHits, tbParams.SourceIndex, tbParams.TargetIndex, searchParams.IgnoreFilter, out lastTerm, out lastConceptId);
            break;
          default:
            xml = searchParams.TargetRequired
              ? access.SearchExistTarget(tbParams.TermbaseCookie, tbParams.SourceIndex, searchParams.SearchExpr, 0, searchParams.MaxHits, tbParams.SourceIndex, tbParams.TargetIndex, searchParams.IgnoreFilter, searchParams.IsFromOnline, out searchSpace, out lastTerm, out lastConceptId)
              : access.Search(tbParams.TermbaseCookie, tbParams.SourceIndex, searchParams.SearchExpr, 0, searchParams.MaxHits, tbParams.SourceIndex, tbParams.TargetIndex, searchParams.IgnoreFilter, searchParams.IsFromOnline, out searchSpace, out lastTerm, out lastConceptId);
            break;
        }

        List<HitTerm> hits = ReadHits(xml, tbParams);
        info.SearchSpace = searchSpace;
        info.HitsFound = hits.Count > 0;
        if (hits.Count > 0)
        {
          info.SetPrevPosition(hits[0]);
          info.SetNextPosition(hits[hits.Count - 1]);
        }
        return hits;
      }
      catch (COMException ex)
      {
        info.SetComError(ex);
      }
      catch (Exception ex)
      {
        info.SetError(ex);
      }
      return new List<HitTerm>();
    }

    /// <summary>
    /// The hit list the engine returns: /hitlist/hits/hit (or hits grouped under homographs), each with its term,
    /// concept (entry) id and score.
    /// </summary>
    private static List<HitTerm> ReadHits(string xml, ITermbaseSearchParams tbParams)
    {
      var hits = new List<HitTerm>();
      if (string.IsNullOrEmpty(xml))
      {
        return hits;
      }
      var doc = new XmlDocument();
      doc.LoadXml(xml);
      foreach (XmlNode hit in doc.SelectNodes("/hitlist/hits/homographs/hit | /hitlist/hits/hit"))
      {
        hits.Add(new HitTerm
        {
          TermbaseName = tbParams.TermbaseName,
          Index = tbParams.SourceIndex,
          IndexLocale = tbParams.SourceLocale,
          Term = hit.SelectSingleNode("term")?.InnerText,
          EntryId = ReadInt(hit, "concept"),
          Score = ReadInt(hit, "score")
        });
      }
      return hits;
    }

    private static int ReadInt(XmlNode hit, string name)
    {
      XmlNode node = hit.SelectSingleNode(name);
      return node == null ? 0 : Convert.ToInt32(node.InnerText, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Picks the termbase's own indexes for the locales asked for: the index of the same locale, else one of the
    /// same language. The termbase's readable indexes come as indexes/index/name elements with a locale attribute.
    /// </summary>
    private static void GuessIndexes(ITermbaseSearchAccess access, ITermbaseSearchParams tbParams)
    {
      var doc = new XmlDocument();
      doc.LoadXml(access.LanguagesRead(tbParams.TermbaseCookie));
      var indexes = doc.SelectNodes("//index/name").Cast<XmlNode>()
        .Select(n => new KeyValuePair<string, string>(n.InnerText, n.Attributes?["locale"]?.Value ?? ""))
        .ToList();

      KeyValuePair<string, string>? source = Guess(indexes, tbParams.SourceLocale);
      if (source.HasValue)
      {
        tbParams.SourceIndex = source.Value.Key;
        tbParams.SourceLocale = source.Value.Value;
      }
      KeyValuePair<string, string>? target = Guess(indexes, tbParams.TargetLocale);
      if (target.HasValue)
      {
        tbParams.TargetIndex = target.Value.Key;
        tbParams.TargetLocale = target.Value.Value;
      }
    }

    private static KeyValuePair<string, string>? Guess(List<KeyValuePair<string, string>> indexes, string locale)
    {
      if (string.IsNullOrEmpty(locale))
      {
        return null;
      }
      foreach (var index in indexes)
      {
        if (string.Equals(index.Value, locale, StringComparison.OrdinalIgnoreCase))
        {
          return index;
        }
      }
      string language = locale.Split('-')[0];
      foreach (var index in indexes)
      {
        if (string.Equals(index.Value.Split('-')[0], language, StringComparison.OrdinalIgnoreCase))
        {
          return index;
        }
      }
      return null;
    }
  }
}
