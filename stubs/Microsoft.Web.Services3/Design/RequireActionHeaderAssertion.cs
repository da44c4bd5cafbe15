// Stand-in for Microsoft.Web.Services3.Design.RequireActionHeaderAssertion (Web Services Enhancements 3.0): messages
// carry a WS-Addressing action header.
namespace Microsoft.Web.Services3.Design
{
	public class RequireActionHeaderAssertion : PolicyAssertion
	{
	}
}
