using System;

namespace Garletor.TranslationStudio.Packaging.Convertors.TeamWorks.PackageAccess
{
	/// <summary>
	/// Package Type Exception.
	/// </summary>
	public class PackageTypeException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PackageTypeException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public PackageTypeException(string message) :
			base(message)
		{
		}
	}

	/// <summary>
	/// Package Version Exception.
	/// </summary>
	public class PackageVersionException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PackageVersionException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public PackageVersionException(string message) :
			base(message)
		{
		}
	}
}
