using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectAutomation.FileBased
{
    /// <summary>
    /// The bilingual processor of an <see cref="AbstractContentTask"/>; it raises
    /// <see cref="ContentChanged"/> when it changes the content, so the file gets saved.
    /// </summary>
    public abstract class AbstractContentProcessor : AbstractBilingualContentProcessor
    {
        public event EventHandler ContentChanged;

        /// <summary>
        /// To be called after changing the content.
        /// </summary>
        protected void OnContentChanged()
        {
            EventHandler handler = ContentChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
