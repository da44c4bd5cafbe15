/*
 * Turns an expression for Action<TDerived> into Action<TBase>. When the two types match it only
 * compiles the expression. Otherwise it compiles a lambda that casts its TBase argument to
 * TDerived and invokes the source, so an argument of another type throws InvalidCastException at
 * call time.
 */
using System;
using System.Linq.Expressions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal static class DelegateAdjuster
    {
        public static Action<TBase> CastArgument<TBase, TDerived>(Expression<Action<TDerived>> source)
            where TDerived : TBase
        {
            if (typeof (TDerived) == typeof (TBase))
            {
                return (Action<TBase>) (Delegate) source.Compile();
            }
            var sourceParameter = Expression.Parameter(typeof (TBase), "source");
            var body = Expression.Invoke(source, Expression.Convert(sourceParameter, typeof (TDerived)));
            var result = Expression.Lambda<Action<TBase>>(body, sourceParameter);
            return result.Compile();
        }
    }
}
