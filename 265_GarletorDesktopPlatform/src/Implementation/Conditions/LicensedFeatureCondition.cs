using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Conditions
{
	/// <summary>
	/// True while the application's licence has the feature active. Without a licensing service
	/// the feature counts as unlicensed.
	/// </summary>
	public class LicensedFeatureCondition : AbstractCondition
	{
		private readonly string _feature;

		public LicensedFeatureCondition(string feature)
		{
			_feature = feature;
		}

		/// <summary>
		/// Asks the licence again, for a licence that may have changed since.
		/// </summary>
		public void Update()
		{
			UpdateValue();
		}

		protected override bool GetValue()
		{
			return GlobalServices.Context.TryGetService(out ILicensingService licensingService) &&
				licensingService.IsFeatureActive(_feature);
		}
	}
}
