// Stand-in for Microsoft.Web.Services3.Design.UsernameOverTransportAssertion (Web Services Enhancements 3.0): the
// client sends a user name token and relies on the transport to protect it.
namespace Microsoft.Web.Services3.Design
{
	public class UsernameOverTransportAssertion : PolicyAssertion
	{
	}
}
