using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    /// <summary>
    /// Each text inside XML tag Si (like this example:
    /// <si><t xml:space="preserve">my text</t></si> ) is an inline string item with
    /// unique formatting definition defined in this plugin
    /// </summary>
    internal class StringItemContext
    {
        /// <summary>
        /// Replaced, not cleared, by AddNewStringItem; every other member here dereferences it, so
        /// it must be set before any run, property or text is stored.
        /// </summary>
        public StringItem CurrentStringItem { get; private set; }
        public RunProperties CurrentRunProperties
        {
            get
            {
                return CurrentRun.RunProperties;
            }
        }

        /// <summary>
        /// Always the last run of the current item, so properties and text go to the run most
        /// recently opened by AddNewRun.
        /// </summary>
        private RichTextRun CurrentRun
        {
            get
            {
                return CurrentStringItem.LastRun();
            }
        }

        #region Public Methods
        public void AddNewStringItem()
        {
            CurrentStringItem = new StringItem();
        }

        public void AddNewRun()
        {
            CurrentStringItem.AddRun(new RichTextRun());
        }

        public void AddNewRunProperties()
        {
            CurrentRun.RunProperties = new RunProperties();
        }

        /// <summary>
        /// Text lands on the last run when one exists, otherwise on the item itself, so an item
        /// with no runs keeps its text as unformatted.
        /// </summary>
        public void StoreText(string text)
        {
            var currentRun = CurrentStringItem.LastRun();
            
            //There is only one extremely rare scenario that run is null - when s exist -
            // ignore it currently, or store unformatted text and continue
            if (currentRun != null)
            {
                currentRun.Text = text;
            } else
            {
                CurrentStringItem.Text = text;
            }            
        }
        #endregion
    }
}
