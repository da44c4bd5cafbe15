using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.WPF.Wizard.Framework
{
	/// <summary>
	/// Gets instances of specific types
	/// </summary>
	public interface ITypeResolver
	{
	    /// <summary>
	    /// Gets an instance of the specific type
	    /// </summary>
	    /// <typeparam name="T">Type of the instance</typeparam>
	    /// <param name="targetType">The target type of the instance</param>
	    T GetInstance<T>(Type targetType) where T : class;

		/// <summary>
		/// Get a collection of instances of specific type
		/// </summary>
		/// <typeparam name="T">Type of the instance</typeparam>
		/// <param name="targetType">The target type of instances</param>
		/// <returns>Enumerable collection</returns>
		IEnumerable<T> GetCollection<T>(Type targetType);
	}
}
