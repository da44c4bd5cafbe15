/*
 * Shows the confirmation statistics of the target files it is given in a table, one row per file
 * labelled with its name and language. Its three properties are write-only and hand values
 * straight to the table: Files sends the rows, while DisplayFormat and DisplayValue change how the
 * numbers appear.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's confirmation statistics: the segments of each target file selected at each confirmation
	/// level, in a table.
	/// </summary>
	internal class FileConfirmationStatisticsViewPartViewPartControl : UserControl, IInternalUIControl
	{
		private readonly StatisticsTableControl _table = new StatisticsTableControl { Name = "ConfirmationStatistics" };

		public FileConfirmationStatisticsViewPartViewPartControl()
		{
			Controls.Add(_table);
		}

		public ITranslatableFile[] Files
		{
			// Null shows an empty table; a file with no language still gets brackets, e.g. "a.docx
			// ()".
			set => _table.ShowConfirmation((value ?? new ITranslatableFile[0])
				.Select(file => new KeyValuePair<string, IConfirmationStatistics>(file.Filename + " (" + file.Language?.IsoAbbreviation + ")", file.ConfirmationStatistics)).ToList());
		}

		public DisplayFormat DisplayFormat
		{
			set => _table.DisplayFormat = value;
		}

		public DisplayUnit DisplayValue
		{
			set => _table.DisplayUnit = value;
		}
	}
}
