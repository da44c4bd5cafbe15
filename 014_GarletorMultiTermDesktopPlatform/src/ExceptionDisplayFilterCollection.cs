using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// A collection of <see cref="IExceptionDisplayFilter"/> instances.
	/// </summary>
	public class ExceptionDisplayFilterCollection : Collection<IExceptionDisplayFilter>
	{
		#region Constructors

		/// <summary>
		/// Internal constructor.
		/// Do NOT allow construction of this class from external assemblies.
		/// </summary>
		internal ExceptionDisplayFilterCollection()
		{
		}

		#endregion

		#region Public interface

		/// <summary>
		/// Adds a range of <see cref="IExceptionDisplayFilter"/> instances to the collection.
		/// </summary>
		/// <param name="filters">The filters to add.</param>
		public void AddRange(IEnumerable<IExceptionDisplayFilter> filters)
		{
			// A null sequence throws at enumeration; filters are appended in order, and that order
			// decides which filter wins below.
			foreach (var filter in filters)
			{
				Add(filter);
			}
		}

		/// <summary>
		/// Produces an <see cref="ExceptionDisplayInfo"/> instance based on an exception.
		/// </summary>
		/// <param name="ex">The exception to process.</param>
		/// <returns>An instance or null if there was nothing to display.</returns>
		public ExceptionDisplayInfo GetExceptionDisplayInfo(Exception ex)
		{
			// A null exception yields null, so callers walking an inner-exception chain can stop
			// when it runs out.
			if (null == ex)  // we're done processing exceptions
				return null;

			foreach (var filter in this)
			{
				// First non-null result wins; later filters are never asked, so put more specific
				// filters earlier.
				var result = filter.GetExceptionInfo(ex);
				if (null != result)
				{
					return result;
				}
			}

			// No filter claimed the exception; the caller gets null rather than a default message.
			return null;
		}

		#endregion
	}
}
