using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Platform.Interfaces.ExceptionHandling;

namespace Garletor.Desktop.Platform.Implementation.Exceptions
{
	/// <summary>
	/// Asks the registered exception display filters, in order, how to show an exception; the
	/// first answer wins, and the inner exceptions are asked about when no filter knows the
	/// exception itself. Null when no filter knows any of them.
	/// </summary>
	internal class ExceptionDisplayFilterManager : IExceptionDisplayFilterManager
	{
		private readonly List<IExceptionDisplayFilter> _filters;

		public ExceptionDisplayFilterManager(IEnumerable<IExceptionDisplayFilter> filters)
		{
			_filters = filters.ToList();
		}

		public ExceptionDisplayInfo GetExceptionDisplayInfo(Exception ex)
		{
			for (var current = ex; current != null; current = current.InnerException)
			{
				foreach (var filter in _filters)
				{
					var info = filter.GetExceptionInfo(current);
					if (info != null)
					{
						return info;
					}
				}
			}

			return null;
		}
	}
}
