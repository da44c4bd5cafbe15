/*
 * Renames the file list's word count column and its total formats to suit the project's source
 * language: character labels when that language uses character counts, word labels otherwise. The
 * column's SumCalculator must be a DefaultSumCalculator, because both branches cast it directly
 * and any other type would throw an invalid cast exception.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public class FileListViewWordColumnUpdater
    {
        public void UpdateCountColumn(Garletor.Platform.UI.DataListControl.DataListColumn wordCountColumn, IProject project)
        {
            // A null project takes the else branch, so the column falls back to the word labels.
            if (project != null && project.SourceLanguage.UsesCharacterCounts)
            {
                wordCountColumn.Name = StringResources.FileListControl_WordCountColumn_Characters;
                ((Garletor.Platform.UI.DataListControl.DataListColumn.DefaultSumCalculator)wordCountColumn.SumCalculator).SumFormat = StringResources.FileListControl_WordCountColumn_Characters_SumFormat;
                ((Garletor.Platform.UI.DataListControl.DataListColumn.DefaultSumCalculator)wordCountColumn.SumCalculator).PartialSumFormat = StringResources.FileListControl_WordCountColumn_Characters_PartialSumFormat;
            }

            else
            {
                wordCountColumn.Name = StringResources.FileListControl_WordCountColumn;
                ((Garletor.Platform.UI.DataListControl.DataListColumn.DefaultSumCalculator)wordCountColumn.SumCalculator).SumFormat = StringResources.FileListControl_WordCountColumn_SumFormat;
                ((Garletor.Platform.UI.DataListControl.DataListColumn.DefaultSumCalculator)wordCountColumn.SumCalculator).PartialSumFormat = StringResources.FileListControl_WordCountColumn_PartialSumFormat;
            }
        }
    }
}
