/*
 * Runs a modal wizard that steps through an ordered list of pages in a host form, sharing one Data
 * object with all of them. Subclasses register pages in AddWizardPages, which runs on the first
 * ShowDialog, and the dialog then opens on page 0. Moving forward or back first asks the current
 * page through OnNext or OnBack, and a false answer keeps that page. SetPageIndex then initialises
 * the new page with Data, shows its control, records the index, calls OnShow and refreshes the
 * buttons from the page's flags and position.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
    public abstract class LiteAbstractWizard<TWizardData> : IWizard
    {
        /// <summary>
        /// Created in the constructor with a reference back to this wizard; it hosts each page's
        /// control and the Cancel, Back, Next and Finish buttons.
        /// </summary>
        private readonly LiteWizardHostForm _form;
        /// <summary>
        /// Makes sure AddWizardPages runs only once, even if ShowDialog is called again.
        /// </summary>
        private bool _hasAddedPages;
        protected abstract void AddWizardPages();
        /// <summary>
        /// A value of -1 means no page is shown yet, so GetNextAvailablePageIndex yields 0 for the
        /// first page.
        /// </summary>
        private int _currentPageIndex = -1;
        private readonly List<ILiteWizardPage<TWizardData>> _pages = new List<ILiteWizardPage<TWizardData>>();

        public TWizardData Data { get; protected set; }

        public LiteAbstractWizard(TWizardData data)
        {
            Data = data;
            _form = new LiteWizardHostForm(this);
        }

        protected void AddWizardPage(ILiteWizardPage<TWizardData> page)
        {
            // Pages are shown in the order they are added, and each gets a reference to this
            // wizard so it can call UpdateButtons.
            _pages.Add(page);
            page.Wizard = this;
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            EnsureWizardPages();
            int pageIndex = GetNextAvailablePageIndex();
            // If no pages were added, the form is never shown and the caller gets
            // DialogResult.None.
            if (pageIndex == -1)
            {
                return DialogResult.None;
            }

            // The index is still -1 here, so no earlier page is asked through OnNext.
            SetCurrentPageIndex(pageIndex, false);

            return _form.ShowDialog(owner);
        }

        public string Title { get; set; }

        private void EnsureWizardPages()
        {
            if (!_hasAddedPages)
            {
                _hasAddedPages = true;
                AddWizardPages();
            }
        }

        private int GetNextAvailablePageIndex()
        {
            // For example, with three pages, index 1 gives 2, while index 2 gives 3, which is not
            // below 3, so the result is -1.
            int pageIndex = _currentPageIndex + 1;

            if (pageIndex < _pages.Count)
            {
                return pageIndex;
            }

            return -1;
        }

        public void Next()
        {
            int pageIndex = GetNextAvailablePageIndex();
            // On the last page Next does nothing.
            if (pageIndex != -1)
            {
                SetCurrentPageIndex(pageIndex, false);
            }
        }

        public void Back()
        {
            // From the first page the target is -1, which SetCurrentPageIndex rejects before
            // calling OnBack.
            SetCurrentPageIndex(_currentPageIndex - 1, true);
        }

        private bool SetCurrentPageIndex(int index, bool back)
        {
            if (index < 0)
            {
                return false;
            }

            ILiteWizardPage<TWizardData> currentPage = null;
            if (_currentPageIndex != -1)
            {
                currentPage = _pages[_currentPageIndex];
                if (back)
                {
                    if (!currentPage.OnBack())
                    {
                        return false;
                    }
                }
                else if (!currentPage.OnNext())
                {
                    return false;
                }
            }

            // The new page is displayed only after the current page has agreed to leave.
            return SetPageIndex(index, back);
        }

        /// <summary>
        /// Skips the OnNext and OnBack checks, and an index outside the list makes the List indexer
        /// throw.
        /// </summary>
        public bool SetPageIndex(int index, bool back)
        {
            ILiteWizardPage<TWizardData> newPage = _pages[index];

            newPage.OnInit(Data);

            _form.DisplayControl(newPage.GetControl());

            // Set before OnShow, so an UpdateButtons call made from inside OnShow reads the new
            // page.
            _currentPageIndex = index;

            newPage.OnShow(false, back);

            UpdateButtons();

            return true;
        }

        /// <summary>
        /// The current page can refuse in OnFinish. Off the last page it moves to the last page
        /// instead of closing, so Finish on page 0 of three shows page 2. Only on the last page
        /// does it close with OK.
        /// </summary>
        public bool FinishClose()
        {
            ILiteWizardPage<TWizardData> currentPage = null;
            if (_currentPageIndex != -1)
            {
                currentPage = _pages[_currentPageIndex];
            }

            if (!currentPage.OnFinish())
            {
                return false;
            }

            if (_currentPageIndex != _pages.Count - 1)
            {
                return SetPageIndex(_pages.Count - 1, false);
            }

            _form.Close(DialogResult.OK);
            return true;
        }

        public void UpdateButtons()
        {
            // When called from another thread, the update is posted to the form's thread, so this
            // call returns before the buttons change.
            if (_form.InvokeRequired)
            {
                _form.BeginInvoke(new MethodInvoker(() => UpdateButtons()));
                return;
            }

            // A close-only page allows nothing but the Finish button, relabelled as Close.
            if (_pages[_currentPageIndex].CloseOnly)
            {
                _form.CancelButtonEnabled = false;
                _form.BackButtonEnabled = false;
                _form.NextButtonEnabled = false;
                _form.FinishButtonEnabled = true;
                _form.FinishButtonText = StringResources.WizardButton_Close;
                return;
            }


            _form.CancelButtonEnabled = _pages[_currentPageIndex].CanCancel;
            // Back needs an earlier page and Next needs a later one, and in both cases the page's
            // own flag must allow it.
            _form.BackButtonEnabled = _currentPageIndex > 0 && _pages[_currentPageIndex].CanBack;
            _form.NextButtonEnabled = _currentPageIndex < _pages.Count - 1 && _pages[_currentPageIndex].CanNext;
            _form.FinishButtonEnabled =
                _pages[_currentPageIndex].CanFinish || (_currentPageIndex == _pages.Count - 1 && _pages[_currentPageIndex].CanFinish);
            _form.FinishButtonText = _currentPageIndex == _pages.Count - 1 ? StringResources.WizardButton_Close : StringResources.WizardButton_Finish;
        }

        public void Cancel()
        {
            // Closes without asking the current page.
            _form.Close(DialogResult.Cancel);
        }
    }
}
