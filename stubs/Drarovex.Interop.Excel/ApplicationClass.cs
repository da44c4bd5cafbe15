// Stand-in for Drarovex.Interop.Excel.ApplicationClass (the vendor's Excel interop assembly). Excel is not on this
// machine: making one fails with the COM error "class not registered", as it does where Excel is not installed.
using System.Runtime.InteropServices;

namespace Drarovex.Interop.Excel
{
	public class ApplicationClass : Application
	{
		private const int ClassNotRegistered = unchecked((int)0x80040154);

		public ApplicationClass()
		{
			throw NotAvailable();
		}

		internal static COMException NotAvailable()
		{
			return new COMException("Microsoft Excel is not available on this machine.", ClassNotRegistered);
		}

		public virtual Workbooks Workbooks => throw NotAvailable();

		public virtual string Version => throw NotAvailable();

		public virtual void Quit() => throw NotAvailable();
	}
}
