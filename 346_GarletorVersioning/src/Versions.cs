using System;
using System.Reflection;

namespace Garletor.Versioning
{
	/// <summary>
	/// The product's name, description, copyright and build version, read from this assembly's
	/// attributes, which the build stamps with the product's version.
	/// </summary>
	public static class Versions
	{
		private static readonly Assembly VersionAssembly = typeof(Versions).Assembly;

		/// <summary>
		/// Gets the product name (the application name that telemetry reports).
		/// </summary>
		public static string AssemblyName
		{
			get { return GetAttribute<AssemblyProductAttribute>()?.Product; }
		}

		/// <summary>
		/// Gets the product description shown in the About and activation windows, such as "MideLix 2024".
		/// </summary>
		public static string ProductDescription
		{
			get { return GetAttribute<AssemblyDescriptionAttribute>()?.Description; }
		}

		/// <summary>
		/// Gets the copyright notice.
		/// </summary>
		public static string Copyright
		{
			get { return GetAttribute<AssemblyCopyrightAttribute>()?.Copyright; }
		}

		/// <summary>
		/// Gets the build version, such as "18.0.0.0": the file version, else the assembly version.
		/// </summary>
		public static string GetBuildVersion()
		{
			var fileVersion = GetAttribute<AssemblyFileVersionAttribute>()?.Version;
			return string.IsNullOrEmpty(fileVersion) ? VersionAssembly.GetName().Version.ToString() : fileVersion;
		}

		private static T GetAttribute<T>() where T : Attribute
		{
			return (T)Attribute.GetCustomAttribute(VersionAssembly, typeof(T));
		}
	}
}
