/*
 * Implements ITermbaseSearchAccess by passing each call unchanged to one of three COM objects
 * supplied at construction. A first page comes from Search or SearchExistTarget, which pick their
 * COM object by isFromOnline. Later pages come from the Next and Previous methods, which ignore
 * that flag. The lastTerm and lastConceptID outputs of each call have the same types as the
 * LastTerm and l_lastConceptID inputs of the paging methods.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.MultiTerm.Core.Common.Search;
using Garletor.MultiTerm.Server.Interop;

namespace Garletor.MultiTerm.Core.Search
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506: AvoidExcessiveClassCoupling", Justification = "Calling COM objects into other objects increases the class coupling")]
  class TermbaseSearchAccessCOM : ITermbaseSearchAccess
  {
    /// <summary>
    /// Assigned only in the constructor, with no null check, so a null argument fails only when a
    /// method that routes to that object is called.
    /// </summary>
    private readonly MtSearchCount _MtSearchCountCom;
    private readonly MtSearchEx _MtSearchExCom;
    private readonly MtTermbase _MtTermbaseCom;

    /// <summary>
    /// Internal, so only code in this assembly can build the adapter around its COM objects.
    /// </summary>
    internal TermbaseSearchAccessCOM(MtSearchCount mtSearchCount, MtSearchEx mtSearchEx, MtTermbase mtTermbase)
    {
      _MtSearchCountCom = mtSearchCount;
      _MtSearchExCom = mtSearchEx;
      _MtTermbaseCom = mtTermbase;
    }

    /// <summary>
    /// Returns the string that the COM call writes to its out parameter, not a return value.
    /// </summary>
    public string LanguagesRead(string Cookie)
    {
      _MtTermbaseCom.LanguagesRead(Cookie, out var pbstr_langDefXml);
      return pbstr_langDefXml;
    }

    public string Search(string Cookie, string Index, string Query, int l_startingID, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, bool isFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID)
    {
      // With isFromOnline true, the query goes to MtSearchCount; with false, it goes to
      // MtTermbase. Both routes fill searchSpace, lastTerm and lastConceptID.
      return isFromOnline
        ? _MtSearchCountCom.Search(Cookie, Index, Query, l_startingID, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pl_searchSpace, out pbstr_lastTerm, out pl_lastConceptID)
        : _MtTermbaseCom.Search(Cookie, Index, Query, l_startingID, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pl_searchSpace, out pbstr_lastTerm, out pl_lastConceptID);
    }

    public string SearchNext(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
    {
      // Paging has no isFromOnline switch, so it always uses MtTermbase, even after a first page
      // from MtSearchCount.
      return _MtTermbaseCom.SearchNext(Cookie, SearchExpression, LastTerm, l_lastConceptID, Index, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
    }

    public string SearchPrevious(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
    {
      return _MtTermbaseCom.SearchPrevious(Cookie, SearchExpression, LastTerm, l_lastConceptID, Index, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
    }

    public string SearchExistTarget(string Cookie, string Index, string Query, int l_startingID, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, bool isFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID)
    {
      // The online switch works as in Search, but the offline route here is MtSearchEx rather than
      // MtTermbase.
      return isFromOnline
        ? _MtSearchCountCom.SearchExistTarget(Cookie, Index, Query, l_startingID, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pl_searchSpace, out pbstr_lastTerm, out pl_lastConceptID)
        : _MtSearchExCom.SearchExistTarget(Cookie, Index, Query, l_startingID, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pl_searchSpace, out pbstr_lastTerm, out pl_lastConceptID);
    }

    public string SearchNextExistTarget(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
    {
      // Exist-target paging always goes to MtSearchEx, whichever object served the first page.
      return _MtSearchExCom.SearchNextExistTarget(Cookie, SearchExpression, LastTerm, l_lastConceptID, Index, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
    }

    public string SearchPreviousExistTarget(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool ignoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID)
    {
      // Mirrors SearchNextExistTarget on the same object, taking the previous page's cursor.
      return _MtSearchExCom.SearchPreviousExistTarget(Cookie, SearchExpression, LastTerm, l_lastConceptID, Index, Maxhits, bstr_sourceIndex, bstr_targetIndex, ignoreFilter, out pbstr_lastTerm, out pl_lastConceptID);
    }
  }
}
