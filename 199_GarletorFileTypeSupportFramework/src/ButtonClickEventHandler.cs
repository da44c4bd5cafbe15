using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	/// <summary>
	/// Delegate for the ButtonClick event
	/// </summary>
	/// <param name="sender">Sending button</param>
	/// <param name="buttonType">Button type</param>
	public delegate void ButtonClickEventHandler( Button sender, Buttons buttonType );
}
