/*
 * Three terminology connection states: disabled, disconnected or connected.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Terminology
{
    enum ConnectState
    {
        Disabled,
        Disconnected,
        Connected
    }
}
