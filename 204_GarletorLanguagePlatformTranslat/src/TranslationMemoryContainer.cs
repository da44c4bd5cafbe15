using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A container (a database) on a translation memory server, where server-based memories are kept.
	/// </summary>
	public class TranslationMemoryContainer
	{
		internal TranslationMemoryContainer(TranslationProviderServer server, ContainerEntity entity)
		{
			TranslationProviderServer = server ?? throw new ArgumentNullException(nameof(server));
			Entity = entity ?? throw new ArgumentNullException(nameof(entity));
		}

		public TranslationProviderServer TranslationProviderServer { get; }

		internal ContainerEntity Entity { get; }

		public Guid Id => Entity.UniqueId ?? Guid.Empty;

		public string Name => Entity.Name;

		/// <summary>The path of the organization (resource group) the container belongs to.</summary>
		public string ParentResourceGroupPath => Entity.ParentResourceGroupPath;
	}
}
