/*
 * Holds the settings for one termbase search: termbase and languages, expression, hit limit, and
 * positions to resume from in either direction. Both constructors build a fresh TermbaseContext.
 */
using System.Text;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    public class TermbaseSearchParams
    {
        #region public constructors

        public TermbaseSearchParams(TermbaseContext ctx)
        {
            // Copies into a new TermbaseContext, so later changes to the caller's context object
            // do not reach these parameters; the provider and language objects themselves are
            // shared.
            this.TermbaseContext = new TermbaseContext {Termbase = ctx.Termbase, SourceIndex = ctx.SourceIndex, TargetIndex = ctx.TargetIndex};
        }

        public TermbaseSearchParams(TermbaseSearchParams param)
            : this(param.TermbaseContext)
        {
            // Resume positions are not copied and start as default SearchPosStruct values.
            this.MaxHits = param.MaxHits;
            this.SearchExpresion = param.SearchExpresion;
        }
        #endregion //public constructors

        public string SearchExpresion { get; set; }

        #region public properties

        public TermbaseContext TermbaseContext { get; protected set; }

        public int MaxHits { get; set; }

        public SearchPosStruct StartingPosNext { get; set; }

        public SearchPosStruct StartingPosPrev { get; set; }

        #endregion //public properties

        #region public methods
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.AppendFormat("Termbase = {0}, ", this.TermbaseContext.Termbase.Name);
            buffer.AppendFormat("MaxHits = {0}, ", this.MaxHits);
            buffer.AppendFormat("StartingPosNext = {0}, ", this.StartingPosNext.ToString());
            buffer.AppendFormat("StartingPosPrev = {0}, ", this.StartingPosPrev.ToString());
            return buffer.ToString();
        }

        #endregion //public methods
    }
}
