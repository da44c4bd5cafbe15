using System;
using System.Threading.Tasks;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace TranslationEnvironment.Tests
{
	/// <summary>
	/// A user without a subscription.
	/// </summary>
	internal class NoSubscription : ISubscriptionLicense
	{
		public bool HasSubscription => false;
		public string AvailableSubscriptionDisplayName => null;
		public string ActiveSubscriptionDisplayName => null;
		public string SubscriptionAccountName => null;
		public bool CanConnectToService => false;
		public bool IsActive => false;
		public bool IsFreelance => false;
		public bool IsProfessional => false;
		public int? MaxTargetLanguages => null;
		public int? MaxTranslationUnits => null;
		public bool IsFeatureActive(string feature) => false;
		public Task<IActivationResult> ActivateAsync() => throw new NotSupportedException();
		public Task ActivateSilentAsync() => Task.CompletedTask;
		public bool CanActivate() => false;
		public Task DeactivateAsync(bool keepGracePeriod) => Task.CompletedTask;
		public bool IsExpired() => false;
		public bool IsInvalid() => false;
		public void RemoveLocalSubscription(bool keepGracePeriod) { }
		public SubscriptionState GetState() => SubscriptionState.NotAvailable;
	}

	/// <summary>
	/// Registers the subscription licence as the language cloud's module (320, not built yet) does.
	/// </summary>
	internal class SubscriptionModule : IModule
	{
		public void Initialize(IContainer container)
		{
			container.Register<ISubscriptionLicense>(() => new NoSubscription(), Lifestyle.Singleton);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
