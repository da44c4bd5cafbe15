/*
 * Holds a termbase search's expression, hit limit and context, and can be built from a context or
 * copied from other parameters.
 */
using System;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Terminology.Search
{
    public class TermbaseSearchParams
    {
        public string SearchExpresion { get; set; }

        public TermbaseContext TermbaseContext { get; protected set; }

        public Int32 MaxHits { get; set; }

        public TermbaseSearchParams( TermbaseContext ctx )
        {
            // Builds a new context from ctx's three properties instead of keeping ctx, so later
            // property changes on the caller's context don't reach it.
            TermbaseContext = new TermbaseContext() { Termbase = ctx.Termbase, SourceIndex = ctx.SourceIndex, TargetIndex = ctx.TargetIndex };
        }

        /// <summary>
        /// Chains through the context constructor, so each copy gets its own context object.
        /// </summary>
        public TermbaseSearchParams( TermbaseSearchParams param ) : this(param.TermbaseContext)
        {
            this.MaxHits = param.MaxHits;
            this.SearchExpresion = param.SearchExpresion;
        }
    }
}
