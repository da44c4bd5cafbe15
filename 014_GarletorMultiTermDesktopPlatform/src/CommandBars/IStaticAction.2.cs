/*
 * An action with an Init call that receives the studio window and a parameterless Execute.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IStaticAction
    {
        void Init(IStudioWindow window);

        void Execute();
    }
}
