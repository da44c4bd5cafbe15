/*
 * Turns an expression over a derived type into a compiled action on the base type. The argument is
 * cast at call time, so passing an object of the wrong type throws on invocation.
 */
using System;
using System.Linq.Expressions;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
	internal static class DelegateAdjuster
	{
		public static Action<BaseT> CastArgument<BaseT, DerivedT>(Expression<Action<DerivedT>> source)
			where DerivedT : BaseT
		{
			if (typeof(DerivedT) == typeof(BaseT))
				return (Action<BaseT>)(Delegate)source.Compile();
			var sourceParameter = Expression.Parameter(typeof(BaseT), "source");
			return Expression.Lambda<Action<BaseT>>
			  (Expression.Invoke(source, Expression.Convert(sourceParameter, typeof(DerivedT))), sourceParameter).Compile();
		}
	}
}
