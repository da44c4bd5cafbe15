/*
 * Groups version, build and configuration values as compile-time string constants in a sealed
 * class that has only a private constructor, so it cannot be created.
 */
using System;
using System.Reflection;

namespace Infragistics.Shared
{
	internal sealed class AssemblyVersion
	{
		public const string MajorMinor = "13.1";
		public const string Build = "20131";
		public const string Revision = "2027";
		/// <summary>
		/// Concatenated at compile time with dots between the parts, giving "13.1.20131.2027".
		/// </summary>
		public const string Version = MajorMinor + "." + Build + "." + Revision;
		public const string ToolBoxBitmapFolder = "ToolboxBitmaps.CLR2.";
		public const string CompanyName = "Infragistics Inc.";
		public const string EndCopyrightYear = "2012";
		public const string SatelliteContractVersion = "13.1.0.0";
		public const string Configuration = "Release";
		internal const string PublicKeyToken = "7dd5c3163f2cd0cb";

		private AssemblyVersion() { }
	}
}
