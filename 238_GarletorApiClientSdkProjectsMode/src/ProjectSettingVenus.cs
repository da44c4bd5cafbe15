using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	/// <summary>
	/// Configuration of a project or template, given either as bare IDs or as expanded objects;
	/// null members are omitted on write.
	/// </summary>
	public class ProjectSettingVenus
	{
		/// <summary>
		/// Translation Profile ID
		/// </summary>
		[JsonProperty("translationProfileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string TranslationProfileId { get; set; }

		/// <summary>
		/// FileProcessingConfig ID
		/// </summary>
		[JsonProperty("fileProcessingConfigurationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string FileProcessingConfigurationId { get; set; }

		/// <summary>
		/// Pricing Model ID
		/// </summary>
		[JsonProperty("pricingModelId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string PricingModelId { get; set; }

		/// <summary>
		/// Workflow ID
		/// </summary>
		[JsonProperty("workflowId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string WorkflowId { get; set; }

		/// <summary>
		/// Translation Profile object
		/// </summary>
		[JsonProperty("translationProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ConfigurationItem TranslationProfile { get; set; }

		/// <summary>
		/// FileProcessingConfig object
		/// </summary>
		[JsonProperty("fileProcessingConfiguration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ConfigurationItem FileProcessingConfiguration { get; set; }

		/// <summary>
		/// Pricing Model object
		/// </summary>
		[JsonProperty("pricingModel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ConfigurationItem PricingModel { get; set; }

		/// <summary>
		/// Workflow object
		/// </summary>
		[JsonProperty("workflow", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ConfigurationItem Workflow { get; set; }
	}
}
