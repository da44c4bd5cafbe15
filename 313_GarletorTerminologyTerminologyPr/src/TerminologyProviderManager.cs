using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading.Tasks;
using Garletor.Core.Globalization.Async;
using Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic;
using Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// The terminology provider management class.
	/// </summary>
	public class TerminologyProviderManager : ITerminologyProviderManager, IDisposable
	{
		#region Fields

		private readonly Garletor.TranslationResourcesApi.TB.ITerminologyProviderManager _internalTerminologyProviderManager;
		/// <summary>
		/// Keyed by the URI's string form, so distinct Uri objects with the same text share one
		/// entry. Entries are never removed.
		/// </summary>
		private readonly ConcurrentDictionary<string, ITerminologyProvider> _terminologyProviders = new ConcurrentDictionary<string, ITerminologyProvider>();

		private static ITerminologyProviderManager _instance;

		/// <summary>
		/// The global, singleton terminology provider manager.
		/// </summary>
		public static ITerminologyProviderManager Instance
		{
			get
			{
				// The instance is built on first read and returned unchanged afterwards.
				if (_instance == null)
				{
					// Runs before the internal manager instance is fetched, so the plugin registry
					// exists when that manager is first used.
					EnsureProjectAutomationPluginRegistryIsCreated();
					_instance = new TerminologyProviderManager(Garletor.TranslationResourcesApi.TB.TerminologyProviderManager.Instance);
				}
				return _instance;
			}
		}

		/// <summary>
		/// The credentials kept for terminology providers in this program, by the provider's address (servers the user
		/// signed in to from the termbase selector).
		/// </summary>
		public static TerminologyProviderCredentialStore DefaultTerminologyCredentialStore { get; } = new TerminologyProviderCredentialStore();

		#endregion

		#region Constructors
		private TerminologyProviderManager(Garletor.TranslationResourcesApi.TB.ITerminologyProviderManager terminologyProviderManager)
		{
			_internalTerminologyProviderManager = terminologyProviderManager;
		}
		#endregion

		#region ITerminologyProviderManager implementation
		/// <inheritdoc />
		public ITerminologyProvider GetTerminologyProvider(Uri uri)
		{
			// On a miss the internal provider is wrapped and cached, and later calls with the same
			// URI text return that wrapper.
			if (!_terminologyProviders.TryGetValue(uri.ToString(), out var terminologyProvider))
			{
				var internalTerminologyProvider = _internalTerminologyProviderManager.GetTerminologyProvider(uri);
				terminologyProvider = internalTerminologyProvider.ToPublicTerminologyProvider();
				_terminologyProviders[uri.ToString()] = terminologyProvider;
			}
			return terminologyProvider;
		}

		/// <inheritdoc />
		public async Task<OperationResult> CreateTermbaseAsync(CreateTermbaseRequest request)
		{
			var internalRequest = request.ToInternalCreateTermbaseRequest();
			var result = await _internalTerminologyProviderManager.CreateTermbaseAsync(internalRequest);
			return result.ToPublicOperationResult();
		}
		#endregion

		#region Private methods

		// A plugin's dependency is marked as incompatible if the plugin has not been
		// registered with the plugin registry. This method works around that if the plugin has been registered.
		private static void EnsureProjectAutomationPluginRegistryIsCreated()
		{
			var pluginFrameworkReferenceAssembly = Assembly.Load("Garletor.ProjectAutomation.FileBased");
			// The null-conditionals make a missing type or method a silent no-op rather than an
			// error.
			var getPluginMethodInfo = pluginFrameworkReferenceAssembly?.GetType("Garletor.ProjectAutomation.FileBased.FileBasedProject")?.GetMethod("EnsurePluginRegistryIsCreated", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.InvokeMethod);
			getPluginMethodInfo?.Invoke(null, null);
		}

		#endregion Private methods

		#region IDisposable support

		private bool _disposedValue;

		/// <inheritdoc />
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Perform actual dispose of the fields.
		/// </summary>
		/// <param name="disposing">
		/// Indicates the object was dereferenced explicitly via the <see cref="Dispose()"/> call.
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			if (!_disposedValue && disposing)
			{
				// Set first so repeated Dispose calls skip the internal manager.
				_disposedValue = true;
				_internalTerminologyProviderManager.Dispose();
			}
		}
		#endregion IDisposable support
	}
}
