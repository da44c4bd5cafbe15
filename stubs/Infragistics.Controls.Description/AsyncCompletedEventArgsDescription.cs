// Stand-in for Infragistics' AsyncCompletedEventArgsDescription (Infragistics.Controls.Description): the description of
// the arguments of an asynchronous operation's completion, the base of the descriptions derived from it.
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
	[DontHide]
	[DontObfuscate]
	public class AsyncCompletedEventArgsDescription : Description
	{
		public virtual string Type
		{
			get
			{
				return "AsyncCompletedEventArgs";
			}
		}

		public AsyncCompletedEventArgsDescription()
		{
		}
	}
}
