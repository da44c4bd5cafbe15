/*
 * Stands in for IFeatureToggleService; IsToggleEnabled throws NotImplementedException for any key,
 * so no toggle can be queried.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	[ExcludeFromCodeCoverage]
	internal class FakeFeatureToggleService : IFeatureToggleService
	{
		public bool IsToggleEnabled(string toggleKey)
		{
			throw new System.NotImplementedException();
		}
	}
}
