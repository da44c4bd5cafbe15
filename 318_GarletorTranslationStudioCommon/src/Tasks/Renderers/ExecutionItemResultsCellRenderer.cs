/*
 * Fills a results column with error and warning counts, formatted through one resource string. It
 * also widens the column for task rows so that the counts fit. Only top-level rows get text. Task
 * items count the messages from their task. Job request items are counted only when the request
 * also carries status and results. Anything else shows empty text.
 */
using System;
using System.Drawing;
using static Garletor.Platform.UI.DataListControl.DataList;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.Common.Tasks.ModelItems;

namespace Garletor.TranslationStudio.Common.Tasks.Renderers
{
    public class ExecutionItemResultsCellRenderer : DefaultCellRenderer
    {
        protected override string GetText(Garletor.Platform.UI.DataListControl.DataListRow row, object data)
        {
            // Rows that have a parent row get empty text; only top-level rows show counts.
            if (row.ParentRow != null)
            {
                return String.Empty;
            }

            var item = (ExecutionItem) row.DataObject.Obj;

            var taskItem = item as TaskItem;
            if (taskItem != null)
            {
                // The third count from GetTotalMessageCounts is discarded, since only errors and
                // warnings are shown.
                TaskUtil.GetTotalMessageCounts(taskItem.Task, out int errors, out int warnings, out _);
                return String.Format(StringResources.TaskMessagesCellRenderer_Format, errors, warnings);
            }

            var jobRequestItem = item as JobRequestItem;

            // A job request that does not implement IJobRequestWithStatusAndResults has no
            // execution result to count, so it falls through to empty text.
            if (jobRequestItem != null && jobRequestItem.JobRequest is IJobRequestWithStatusAndResults jobRequest)
            {
                TaskUtil.GetTotalMessageCounts(jobRequest.ExecutionResult, out int errors, out int warnings, out _);

                return String.Format(StringResources.TaskMessagesCellRenderer_Format, errors, warnings);
            }

            return String.Empty;
        }

        public override Size GetPreferredCellSize(Garletor.Platform.UI.DataListControl.DataList list, Garletor.Platform.UI.DataListControl.DataListRow row, Garletor.Platform.UI.DataListControl.DataListColumn column, Graphics g, object data)
        {
            var sizeBase = base.GetPreferredCellSize(list, row, column, g, data);

            if (row.DataObject.Obj is TaskItem)
            {
                var formatFlags = new StringFormat
                {
                    FormatFlags = StringFormatFlags.NoWrap,
                    Trimming = StringTrimming,
                    Alignment = StringAlignment.Near
                };
                var font = list.RowFormatter.GetFont(row);

                // Width is measured with a sample of 100 errors and 100 warnings, so three-digit
                // counts fit. The 10000 layout width together with NoWrap keeps the sample on one
                // line while it is measured.
                var sizeText = g.MeasureString(String.Format(StringResources.TaskMessagesCellRenderer_Format, 100, 100), font, 10000, formatFlags);
                // Adds TextSpacing on both sides plus one pixel for the fraction lost by the int
                // cast. For example, text 57.6 wide with spacing 4 gives 8 + 57 + 1 = 66. The
                // height stays as the base computed it.
                sizeBase.Width = TextSpacing * 2 + (int)sizeText.Width + 1;

                return sizeBase;
            }

            return sizeBase;
        }
    }
}
