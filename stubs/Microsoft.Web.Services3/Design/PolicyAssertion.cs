// Stand-in for Microsoft.Web.Services3.Design.PolicyAssertion (Web Services Enhancements 3.0).
namespace Microsoft.Web.Services3.Design
{
	public abstract class PolicyAssertion
	{
	}
}
