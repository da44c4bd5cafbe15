using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Options may combine several flags; the result is also a Buttons value.
	/// </summary>
	public delegate Buttons MessageDelegate(string message, Buttons options);
}
