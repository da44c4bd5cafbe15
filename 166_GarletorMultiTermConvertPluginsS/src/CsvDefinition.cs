/*
 * Adds CSV delimiter settings to the shared spreadsheet definition and persists them beside it.
 * Save writes the base data and then a nested "delimiterSettings" node holding the separators as
 * one string plus the column count and flag as text. Load expects that same node after loading the
 * base. New instances split on tab, expect five columns and keep consecutive separators apart.
 */
using System;

using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	public class CsvDefinition : SpreadSheetDefinition
	{
		public char[] Separators;
		public int ColumnCount;
		public bool ConsecutiveAsOne;

		public CsvDefinition(SpreadSheetToMtiX parent) : base(parent)
		{
			Separators = new char[]{'\t'};
			ColumnCount = 5;
			ConsecutiveAsOne = false;
		}

        public override void Save(DataHelper dataHelper)
        {
            base.Save(dataHelper);

            DataHelper dhDelimiters = new DataHelper();
            dhDelimiters.SetProperty("separators", new string(Separators));
            dhDelimiters.SetProperty("columnCount", ColumnCount.ToString());
            dhDelimiters.SetProperty("consecutiveAsOne", ConsecutiveAsOne.ToString());
            dataHelper.SetProperty("delimiterSettings", dhDelimiters);
        }

        public override void Load(DataHelper dataHelper)
        {
            base.Load(dataHelper);
            DataHelper delimiterSettings;
            dataHelper.GetProperty("delimiterSettings", out delimiterSettings);

            string separatorsTemp;
            delimiterSettings.GetProperty("separators", out separatorsTemp);
            // Each character is a separate separator, so ",;" gives ',' and ';'.
            Separators = separatorsTemp.ToCharArray();

            delimiterSettings.GetProperty("columnCount", out ColumnCount);
            delimiterSettings.GetProperty("consecutiveAsOne", out ConsecutiveAsOne);
        }
	}
}
