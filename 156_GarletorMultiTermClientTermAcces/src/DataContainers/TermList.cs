/*
 * Gives List<string> its own type name, adding no members or behaviour.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Client.TermAccess.DataContainers
{
	public class TermList : System.Collections.Generic.List<string>
	{
		#region Constructors
		public TermList()
		{
		}
		#endregion
	}
}
