/*
 * Extends TranslationMemoryEntity with a settable OwnerId Guid; the parameterless constructor only
 * calls the base one.
 */
using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
	public class TranslationMemoryWithOwnerIdEntity : TranslationMemoryEntity
	{
		public TranslationMemoryWithOwnerIdEntity():
			base()
		{
		}

		public Guid OwnerId { get; set; }
	}
}
