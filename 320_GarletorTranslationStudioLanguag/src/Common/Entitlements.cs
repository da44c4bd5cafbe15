/*
 * Plain settable flags implementing IEntitlements. Each property only stores what it is given, so
 * every flag is false until set.
 */
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
    public class Entitlements : IEntitlements
	{
		public bool AllowPricingModelManagement { get; set; }

		public bool AllowWorkflowManagement { get; set; }

		public bool AllowCustomerManagement { get; set; }

		public bool AllowCustomerQuoting { get; set; }

		public bool AllowProjectTemplateManagement { get; set; }
	}
}
