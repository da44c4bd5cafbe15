/*
 * Holds the history option PreserveOnCopy, which defaults to false until it is set.
 */
namespace Garletor.MultiTerm.Studio.Common.Settings
{
    public class HistorySettings : Interfaces.IHistorySettings
    {
        public HistorySettings()
        {
        }

        private bool _PreserveOnCopy;
        public bool PreserveOnCopy
        {
            get
            {
                return _PreserveOnCopy;
            }

            set
            {
                _PreserveOnCopy = value;
            }
        }
    }
}
