/*
 * Shows a language column in a data list. The column binds to an Lcid member, and its default cell
 * renderer gets a formatter that turns the code into a language display name and an image provider
 * that supplies the language's flag.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Common;
using Garletor.Desktop.Common.DataList;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Displays the Lcid of a language as its display name and flag.
	/// </summary>
	public class LcidDataListColumn : DataListColumn
	{
		public LcidDataListColumn()
		{
			Name = "Lng";
			DataMember = "Lcid";
			Width = 28;
			MinWidth = 28;
			// The cast requires the base column's renderer to be a DefaultCellRenderer.
			DefaultCellRenderer dcr =(DefaultCellRenderer) CellRenderer;
			dcr.DataFormatter = new LcidDataFormatter();
			dcr.ImageProvider = new LcidImageProvider();
		}

        public class LcidDataFormatter : ICellDataFormatter
        {
            private string _notSetDisplayString = "";

            public virtual string FormatData(object data)
            {
                // Only a boxed int counts. Null or any other type, even another numeric type,
                // shows NotSetDisplayString, which is empty by default.
                if (data != null && data is int)
                {
                    int lcid = Convert.ToInt32(data);
                    return Languages.GetDisplayName(lcid);
                }
                else
                {
                    return NotSetDisplayString;
                }
            }

            public string NotSetDisplayString
            {
                get { return _notSetDisplayString; }
                set { _notSetDisplayString = value; }
            }
        }

        public class LcidImageProvider : ICellImageProvider
        {
            #region ICellImageProvider Members

            public void GetImage(DataListRow row, object data, out Image image, out Icon icon)
            {
                // No icon is ever supplied, and the image is null unless the data is an int.
                icon = null;
                if (data != null && data is int)
                {
                    int lcid = (int)data;
                    image = Languages.GetFlag(lcid);
                }
                else
                {
                    image = null;
                }
            }

            #endregion ICellImageProvider Members
        }
	}
}
