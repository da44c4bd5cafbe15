using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
    public partial class Parser
    {
        /// <summary>
        /// Passes on the progress the story manager reports while it outputs the stories.
        /// </summary>
        private void OnProgress(object sender, ProgressEventArgs e)
        {
            OnProgress(e.ProgressValue);
        }
    }
}
