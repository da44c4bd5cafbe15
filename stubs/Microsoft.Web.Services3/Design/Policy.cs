// Stand-in for Microsoft.Web.Services3.Design.Policy (Web Services Enhancements 3.0): the assertions a SOAP client's
// messages must meet.
using System.Collections.ObjectModel;

namespace Microsoft.Web.Services3.Design
{
	public class Policy
	{
		public Policy()
		{
		}

		public Policy(params PolicyAssertion[] assertions)
		{
			foreach (var assertion in assertions)
			{
				Assertions.Add(assertion);
			}
		}

		public Collection<PolicyAssertion> Assertions { get; } = new Collection<PolicyAssertion>();
	}
}
