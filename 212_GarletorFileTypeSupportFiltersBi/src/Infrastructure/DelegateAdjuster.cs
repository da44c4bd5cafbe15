/*
 * Compiles a typed action expression into a delegate that accepts the base type and casts each
 * argument to the derived type before the call.
 */
using System;
using System.Linq.Expressions;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure
{
    internal static class DelegateAdjuster
    {
        public static Action<TBase> CastArgument<TBase, TDerived>(Expression<Action<TDerived>> source)
            where TDerived : TBase
        {
            if (typeof(TDerived) == typeof(TBase))
            {
                return (Action<TBase>)(Delegate)source.Compile();
            }

            // Builds x => source((TDerived)x); the cast throws if x is not a TDerived.
            var parameter = Expression.Parameter(typeof(TBase), "source");
            return Expression.Lambda<Action<TBase>>(
                Expression.Invoke(source, Expression.Convert(parameter, typeof(TDerived))),
                parameter).Compile();
        }
    }
}
