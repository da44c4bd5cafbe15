/*
 * Defines a column bound to a row's Language field that shows each language's display name next to
 * its flag image, by plugging a formatter and an image provider into the default cell renderer.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    using System.Drawing;
    using Garletor.Core.Globalization;

    public class LanguageDataListColumn : DataListColumn
    {
        #region Constructors

        public LanguageDataListColumn()
        {
            Name = "Lng";
            DataMember = "Language";
            // Width and minimum width share one display-option value, so the column starts at its
            // smallest size.
            Width = FlagResources.DisplayOptions.LanguageDataListColumnWidth;
            MinWidth = FlagResources.DisplayOptions.LanguageDataListColumnWidth;

            // The cast needs the base constructor to have installed a
            // DataList.DefaultCellRenderer; any other renderer type throws InvalidCastException
            // here.
            DataList.DefaultCellRenderer cellRenderer = (DataList.DefaultCellRenderer)CellRenderer;

            cellRenderer.DataFormatter = new LanguageDataFormatter();
            cellRenderer.ImageProvider = new LanguageImageProvider();
        }

        #endregion

        #region Inner classes

        public class LanguageDataFormatter : ICellDataFormatter
        {
            public virtual string FormatData(object data)
            {
                Language language = data as Language;

                 if (language != null)
                 {
                    return language.DisplayName;
                 }

                // Non-Language data, including null and DBNull, shows this string, which is empty
                // unless set.
                return NotSetDisplayString;
            }

            private string _notSetDisplayString = "";
            public string NotSetDisplayString
            {
                get { return _notSetDisplayString; }
                set { _notSetDisplayString = value; }
            }
        }

        public class LanguageImageProvider : ICellImageProvider
        {
            public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
            {
                // No icon is supplied; only the flag image is used, and non-Language data gets no
                // image either.
                icon = null;

                Language language = data as Language;

                if (language != null)
                {
                    FlagResources flag = new FlagResources(language);
                    image = flag.Image;
                }
                else
                {
                    image = null;
                }
            }
        }

        #endregion
    }
}
