/*
 * Gives a writing call one storage, made on first use. The Storage getter creates it from the
 * container or from the storage options, starts database logging when a level is set, and opens
 * the transaction. Complete commits that transaction. DoDispose aborts it, disposes the storage
 * and clears the field. Read-only access from the base class is routed to this same storage.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// A call that may write: its storage is writable and runs in one transaction, which
	/// <see cref="Complete"/> commits; a call disposed without completing is rolled back.
	/// </summary>
	internal class CallContext : ReadOnlyCallContext
	{
		private IStorageAsync _storage;
		private ResourceManager _resourceManager;

		public CallContext(Container container,
			Dictionary<string, string> apiOptions,
			AnnotatedTmManager atmManager,
			ICallContextLogger logger,
			string methodName,
			DbLoggingLevel dbLoggingLevel,
			ICultureMetadataManager cultureMetadataManager)
			: base(container, apiOptions, atmManager, logger, methodName, dbLoggingLevel, cultureMetadataManager)
		{
		}

		public IStorageAsync Storage
		{
			get
			{
				if (_storage == null)
				{
					_storage = (Container != null)
						? StorageFactory.Create(Container, CultureMetadataManager)
						: StorageFactory.Create(_storageOptions, CultureMetadataManager);
					if (_dbLoggingLevel != DbLoggingLevel.none)
						_storage.BeginLogging(_dbLoggingLevel);
					// The transaction starts only here. A call that never touches Storage
					// therefore opens none, and both Complete and DoDispose do nothing for it.
					_storage.BeginTransaction();
				}
				return _storage;
			}
		}

		/// <summary>
		/// Reads and writes of the call share one storage object and so one transaction.
		/// </summary>
		public override IReadOnlyStorageAsync ReadOnlyStorage => Storage;

		public ResourceManager ResourceManager => _resourceManager ?? (_resourceManager = new ResourceManager(this));

		public override void Complete()
		{
			_storage?.CommitTransaction();
		}

		protected override void DoDispose()
		{
			if (_storage != null)
			{
				_storage.AbortTransaction();
				_storage.Dispose();
				// Clearing the field makes a second dispose, or a later Complete, do nothing.
				_storage = null;
			}
		}
	}
}
