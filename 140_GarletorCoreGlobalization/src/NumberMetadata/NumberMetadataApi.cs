/*
 * Gives one shared NumberMetadataRegistry, built from the desktop culture metadata manager; the
 * private constructor leaves Instance as the only way in.
 */
using System;

namespace Garletor.Core.Globalization.NumberMetadata
{
	public sealed class NumberMetadataApi
	{
		/// <summary>
		/// Lazy delays building it until first use, and by default only one thread builds it.
		/// </summary>
		private static readonly Lazy<NumberMetadataApi> RegistryApi
			= new Lazy<NumberMetadataApi>(() => new NumberMetadataApi(CultureMetadataManager.DesktopCultureMetadataManager.GetCultureMetadataManager()));


		public static NumberMetadataApi Instance => RegistryApi.Value;

		private NumberMetadataApi(CultureMetadataManager.ICultureMetadataManager cultureMetadataManager)
		{
			var registry = new NumberMetadataRegistry(cultureMetadataManager);
			Registry = registry;
		}

		public NumberMetadataRegistry Registry { get; }
	}
}
