/*
 * Declares an interface exposing one read-write Boolean, MatchesFilter.
 */
using System;

namespace Garletor.MultiTerm.Core.Common.Interfaces
{
    public interface IFilterable
    {
        Boolean MatchesFilter
        {
            get;
            set;
        }
    }
}
