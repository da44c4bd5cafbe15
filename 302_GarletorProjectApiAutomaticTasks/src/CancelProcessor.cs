/*
 * Forwards each paragraph unit through the base processor until Cancel is called, then throws
 * CancelException once the next paragraph unit has finished.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks
{
    #region CancelProcessor

    internal class CancelProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// Volatile so that a Cancel call from another thread is seen by the processing thread
        /// without a lock.
        /// </summary>
        private volatile bool _cancelled;

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // NOTE: call base to ensure complete processing of PU
            base.ProcessParagraphUnit(paragraphUnit);

            if (_cancelled)
            {
                throw new CancelException();
            }
        }

        public void Cancel()
        {
            _cancelled = true;
        }
    }

    #endregion
}
