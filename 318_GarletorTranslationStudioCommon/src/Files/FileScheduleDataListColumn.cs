/*
 * Schedule column for the file list, bound to each row's Guid. One header control also serves as
 * its cell renderer, so the header's visible date range positions every row's bar.
 */
using System;

using Garletor.Platform.UI.DataListControl;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Common.Files
{
	public class FileScheduleDataListColumn : DataListColumn
	{
		public FileScheduleDataListColumn(FileListControl list)
		{
			Name = StringResources.FileScheduleDataListColumn_Name;
			DataMember = "Guid";
			FileScheduleDataListHeaderControl h = new FileScheduleDataListHeaderControl(list);
			HeaderControl = h;
			CellRenderer = h;
			AlwaysShowToolTip = true;
		}
	}
}
