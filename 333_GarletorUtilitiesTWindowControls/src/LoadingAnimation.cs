using System.Windows.Controls;

namespace Garletor.Utilities.TWindow.Controls
{
    /// <summary>
    /// The animation shown while a lookup or concordance search runs: a bar that moves until it is taken away.
    /// </summary>
    public class LoadingAnimation : ProgressBar
    {
        public LoadingAnimation()
        {
            IsIndeterminate = true;
            Height = 8;
        }
    }
}
