/*
 * Supplies a Windows Forms control for editing custom dictionary settings.
 */
using System.Windows.Forms;

namespace Garletor.SpellChecking.Api
{
	public interface ICustomDictionaryConfigControl
    {
        Control ConfigControl { get; }
    }
}
