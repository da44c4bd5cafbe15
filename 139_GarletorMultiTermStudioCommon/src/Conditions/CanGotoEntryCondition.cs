/*
 * Decides whether going to an entry by number is available: a termbase must be active and the
 * current search text must convert to an entry number. The number test runs when the search term
 * changes and its result is cached in a field. Termbase activation and closing only trigger a
 * refresh.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether go to entry number id allowed.
    /// </summary>
    public class CanGotoEntryCondition : AbstractServiceContextAwareCondition
    {
        private ITermbaseService _TermbaseService;
        /// <summary>
        /// Holds the result of the last number conversion; it is false until the first search term
        /// change arrives.
        /// </summary>
        private bool _ValidNumber;

        protected override void OnServiceContextChanged()
        {
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();
            _TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
            _TermbaseService.TermbaseClosed += new TermbaseClosedHandler(_TermbaseService_TermbaseClosed);
            _TermbaseService.SearchTermChanged += new SearchTermChangedHandler(_TermbaseService_SearchTermChanged);
        }

        private void _TermbaseService_SearchTermChanged(string term)
        {
            // This is set before UpdateValue so that GetValue reads the result for the new text. A
            // conversion that returns no value marks the text as not a number.
            _ValidNumber = EntryUtilities.ConvertEntryStringToInt(term).HasValue;
            UpdateValue();
        }

        private void _TermbaseService_TermbaseClosed(Core.Common.DataContainers.TermbaseStatus termbase, int pass)
        {
            if (1 == pass) 
                return;

            UpdateValue();
        }

        private void _TermbaseService_TermbaseActivated(Core.Common.DataContainers.TermbaseStatus termbase)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();

            return (_TermbaseService.ActiveTermbase != null) && _ValidNumber;
        }
    }
}
