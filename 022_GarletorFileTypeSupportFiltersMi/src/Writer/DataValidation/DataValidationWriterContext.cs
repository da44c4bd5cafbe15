/*
 * Keeps data validations keyed first by sheet relative path and then by cell reference. Writer
 * code sets the current sheet and cell, and CurrentDataValidation looks up that pair.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation
{
    internal class DataValidationWriterContext
    {
        public Dictionary<string, Dictionary<string, DataValidation>> DataValidationEntities { get; set; }

        public string CurrentCellSequenceReference { get; set; }

        public string CurrentSheetRelativePath { get; set; }

        public DataValidation CurrentDataValidation
        {
            get
            {
                return DataValidationEntities[CurrentSheetRelativePath][CurrentCellSequenceReference];
            }
        }

        public DataValidationWriterContext()
        {
            DataValidationEntities = new Dictionary<string, Dictionary<string, DataValidation>>();
        }

        /// <summary>
        /// Returns the stored validation for the sheet and cell if there is one. Otherwise it
        /// creates the sheet's inner map when needed and adds a new empty validation, so repeated
        /// calls with the same pair yield the same instance.
        /// </summary>
        public DataValidation GetOrCreateDataValidation(string sheetRelativePath, string cellReference)
        {
            DataValidation dataValidation;
            if (DataValidationEntities.ContainsKey(sheetRelativePath))
            {
                if (DataValidationEntities[sheetRelativePath].TryGetValue(cellReference, out dataValidation))
                {
                    return dataValidation;
                }
            }
            else
            {
                DataValidationEntities.Add(sheetRelativePath, new Dictionary<string, DataValidation>());
            }
            dataValidation = new DataValidation();
            DataValidationEntities[sheetRelativePath].Add(cellReference, dataValidation);
            return dataValidation;
        }
    }
}
