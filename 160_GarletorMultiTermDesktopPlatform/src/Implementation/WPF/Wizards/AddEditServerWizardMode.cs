/*
 * Two wizard modes; AddServer is the default, zero value.
 */
namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards
{
    public enum AddEditServerWizardMode
    {
        AddServer,
        EditServer
    }
}
