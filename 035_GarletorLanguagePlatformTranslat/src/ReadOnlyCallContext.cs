/*
 * Holds the state of one read-only translation memory call. The constructor works out who the
 * caller is, reports the method start to the logger and starts a timer. Storage is created on
 * first use, from either a container or an options dictionary. The alignable storage view, the
 * corpus manager and the resource manager are all built from that storage or from this context.
 * The file-based and in-memory checks, and the permission lookup, all read ReadOnlyStorage.
 * Dispose reports the elapsed time to the logger and then releases the storage.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	internal class ReadOnlyCallContext : IDisposable
	{
		/// <summary>
		/// Null until ReadOnlyStorage is first read, and set back to null by DoDispose.
		/// </summary>
		private IReadOnlyStorageAsync _readOnlyStorage;
		/// <summary>
		/// Cached cast of the read-only storage, filled on the first successful call to
		/// ReadOnlyAlignableStorage.
		/// </summary>
		protected IReadOnlyAlignableStorageAsync _readonlyalignableStorage;

		/// <summary>
		/// Supplies storage settings when Container is null; the constructor rejects having both.
		/// UpdatePassword may create it later with only a "pwd" entry.
		/// </summary>
		protected Dictionary<string, string> _storageOptions;
		protected ReadOnlyResourceManager _readOnlyResourceManager;
		IIdentity _user;
		readonly AnnotatedTmManager _atmManager;
		private IAlignableCorpusManagerAsync _alignableCorpusManager;
		private ICallContextLogger _logger;
		private readonly string _methodName;
		/// <summary>
		/// Started at the end of the constructor; its elapsed milliseconds are passed to the logger
		/// in Dispose.
		/// </summary>
		private readonly Stopwatch _stopwatch = new Stopwatch();

		protected DbLoggingLevel _dbLoggingLevel;
		internal ICultureMetadataManager CultureMetadataManager { get; }

		
		public ReadOnlyCallContext(Container container, 
		                           Dictionary<string, string> apiOptions, 
		                           AnnotatedTmManager atmManager, 
								   ICallContextLogger logger, 
								   string methodName,
								   DbLoggingLevel dbLoggingLevel,
		                           ICultureMetadataManager cultureMetadataManager)
		{
			// Both arguments being null is allowed; storage is then created through the options
			// overload with a null dictionary.
			if (container != null && apiOptions != null)
			{
				throw new ArgumentException("You can't pass storage options as well as a container object");
			}

			_atmManager = atmManager ?? throw new ArgumentNullException("atmManager");
			CultureMetadataManager = cultureMetadataManager;
			_storageOptions = apiOptions;
			Container = container;
			// GetUserInfo reads Container.UserNameOverride, so it must run after Container is
			// assigned on the line above.
			GetUserInfo();
			_logger = logger;
			_methodName = methodName;
			_dbLoggingLevel = dbLoggingLevel;
			if (_logger != null)
			{
				_logger.MethodStart(_methodName);
			}
			_stopwatch.Start();
		}

		public int TuLimit { get; set; }

		public Container Container { get; }

		/// <summary>
		/// Get the permissions for the current user within the current context for the resource with the
		/// given id. TMs that are not file-based get administrator level permissions. For file-based TMs,
		/// the password of the container or of the storage options is checked against the database to see
		/// what level of permissions it gets us
		/// </summary>
		/// <param name="resourceId"></param>
		/// <returns></returns>
		public Permission GetPermissions(PersistentObjectToken resourceId)
		{
			// IsFilebasedTm reads ReadOnlyStorage, so this check creates the storage if it does
			// not exist yet.
			if (!IsFilebasedTm)
			{
				return Permission.Administrator;
			}

			var sqliteStorage = ReadOnlyStorage as SqliteStorage;
			if (null == sqliteStorage)
			{
				throw new TranslationMemoryException("Unexpected");
			}
			// With a container, its password is used and null becomes empty. Otherwise the "pwd"
			// option is used, and missing options or a missing key give empty.
			string pwd;
			if (Container != null)
			{
				pwd = ((FileContainer)Container).Password ?? string.Empty;
			}
			else
			{
				if (_storageOptions == null ||
				    !_storageOptions.TryGetValue("pwd", out pwd))
				{
					pwd = string.Empty;
				}
			}
			return sqliteStorage.GetPasswordPermissionLevel(resourceId, pwd);
		}

		/// <summary>
		/// Update the password that this context will be using for its StorageOptions
		/// </summary>
		/// <param name="pwd"></param>
		public void UpdatePassword(string pwd)
		{
			// Writes the password to the same place GetPermissions reads it from: the file
			// container if there is one, otherwise the options.
			FileContainer fc = this.Container as FileContainer;
			if (fc != null)
			{
				fc.Password = pwd;
			}
			else
			{
				if (_storageOptions == null)
				{
					// With no options and a null password there is nothing to store, so no
					// dictionary is created.
					if (pwd == null)
					{
						return;
					}
					_storageOptions = new Dictionary<string, string>();
				}
				_storageOptions["pwd"] = pwd;
			}
		}

		private void GetUserInfo()
		{
			// Identity order: the service security context's primary identity, then the
			// container's user name override replacing it, then the thread principal if still
			// null, then the current Windows identity if none or unauthenticated.
			var operationContext = OperationContext.Current;
			if (operationContext != null)
			{
				ServiceSecurityContext serviceSecurityContext = operationContext.ServiceSecurityContext;
				if (serviceSecurityContext != null && serviceSecurityContext.PrimaryIdentity != null)
				{
					_user = serviceSecurityContext.PrimaryIdentity;
				}
			}
			if (Container != null && !String.IsNullOrEmpty(Container.UserNameOverride))
			{
				_user = new OverrideIdentity(Container.UserNameOverride);
			}

			if (_user == null)
			{
				_user = Thread.CurrentPrincipal?.Identity;
			}

			// For example, an unauthenticated service identity is replaced here by the Windows
			// identity. An override identity always reports authenticated, so it is kept.
			if (_user == null || !_user.IsAuthenticated)
			{
				var winIdentity = WindowsIdentity.GetCurrent();
				_user = winIdentity;
			}

			if (_user == null)
			{
				throw new LanguagePlatformException(ErrorCode.AuthenticationFailed);
			}

			// Error messages use en-US whichever identity was chosen.
			ErrorMessageCulture = CultureInfo.GetCultureInfo("en-US");
		}

		public string UserName => _user.Name;

		public CultureInfo ErrorMessageCulture { get; private set; }

		public AlignableCorpusId GetAlignableCorpusId(PersistentObjectToken tmId)
		{
			return new StorageBasedAlignableCorpusId(tmId);
		}

		public Task<AnnotatedTranslationMemory> GetAnnotatedTranslationMemory(PersistentObjectToken tmId)
		{
			return _atmManager.GetAnnotatedTranslationMemoryAsync(this, tmId, CultureMetadataManager);
		}

		public IReadOnlyAlignableStorageAsync ReadOnlyAlignableStorage()
		{
			// If the cast fails the field stays null, so every call casts again and throws.
			if (_readonlyalignableStorage == null)
			{
				_readonlyalignableStorage = ReadOnlyStorage as IReadOnlyAlignableStorageAsync;
			}

			if (_readonlyalignableStorage == null)
			{
				throw new TranslationMemoryException("IStorage implementation does not implement IReadOnlyAlignableStorage: " +
				                                     ReadOnlyStorage.GetType().Name);
			}

			return _readonlyalignableStorage;
		}

		public virtual IReadOnlyStorageAsync ReadOnlyStorage
		{
			get
			{
				if (_readOnlyStorage == null)
				{
					// Container wins over options. Database logging starts only once, when the
					// storage is created and the level is not none.
					_readOnlyStorage = (Container != null)
						? StorageFactory.CreateReadOnly(Container, CultureMetadataManager)
						: StorageFactory.CreateReadOnly(_storageOptions, CultureMetadataManager);
					if (_dbLoggingLevel != DbLoggingLevel.none)
					{
						_readOnlyStorage.BeginLogging(_dbLoggingLevel);
					}
				}

				return _readOnlyStorage;
			}
		}

		/// <summary>
		/// Built from this context on first access and reused afterwards.
		/// </summary>
		public IAlignableCorpusManagerAsync AlignableCorpusManager =>
			_alignableCorpusManager ?? (_alignableCorpusManager =
				DefaultAlignableCorpusManagerFactory.GetAlignableCorpusManager(this));

	    /// <summary>
	    /// Each of these reads ReadOnlyStorage. Server-based means the storage is neither
	    /// SqliteStorage nor InMemoryStorage.
	    /// </summary>
	    public bool IsFilebasedTm => (ReadOnlyStorage as SqliteStorage) != null;
        public bool IsInMemoryTm => (ReadOnlyStorage as InMemoryStorage) != null;
        public bool IsServerBasedTm => !IsFilebasedTm && !IsInMemoryTm;

		public ReadOnlyResourceManager ReadOnlyResourceManager =>
			_readOnlyResourceManager ?? (_readOnlyResourceManager = new ReadOnlyResourceManager(this));

		public virtual void Complete()
		{
		}

		/// <summary>
		/// Identity built from the container's user name override; it always reports authenticated.
		/// </summary>
		private sealed class OverrideIdentity : IIdentity
		{
			public OverrideIdentity(string overrideName)
			{
				if (overrideName == null)
				{
					throw new LanguagePlatformException(ErrorCode.AuthenticationFailed);
				}
				// Checks run on the trimmed name. An all-space name trims to length zero and
				// throws, as does a trimmed name longer than MaximumUserNameLength.
				overrideName = overrideName.Trim();
				if (overrideName.Length == 0 ||
				    overrideName.Length > TranslationMemorySetup.MaximumUserNameLength)
				{
					throw new LanguagePlatformException(ErrorCode.AuthenticationFailed);
				}
				Name = overrideName;
			}

			public string AuthenticationType => "Override";
			public bool IsAuthenticated => true;
			public string Name { get; }
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// A call with false does nothing.
			if (!disposing) return;
			_logger?.MethodEnd(_methodName, _stopwatch.ElapsedMilliseconds);
			// Clearing the logger means a second Dispose does not report MethodEnd again.
			_logger = null;

			DoDispose();
		}

		protected virtual void DoDispose()
		{
			_readOnlyStorage?.Dispose();

			// After this, reading ReadOnlyStorage would create a fresh storage, and a repeated
			// DoDispose does not dispose the old one twice.
			_readOnlyStorage = null;
		}

		#endregion
	}
}
