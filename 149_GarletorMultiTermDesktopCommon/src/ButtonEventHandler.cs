/*
 * Delegate reporting a clicked Button together with its Buttons value.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.MultiTerm.Desktop.Common
{
    public delegate void ButtonClickEventHandler(Button sender, Buttons buttonType);
}
