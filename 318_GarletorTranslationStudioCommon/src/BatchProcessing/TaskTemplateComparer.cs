/*
 * Orders task templates by file type, first by their supported types and then by the type they
 * generate. Supported types are sorted and compared position by position by enum value. When a
 * template declares no generated type, its supported types are used in that second step instead.
 * GetTasksForCustomSequence uses this ordering to sort the automatic templates.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    internal class TaskTemplateComparer : IComparer<ITaskTemplate>
    {
        #region IComparer<TaskTemplate> Members

        public int Compare(ITaskTemplate x, ITaskTemplate y)
        {
            // The same instance compares equal at once, without sorting or comparing.
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            // first examine the supported file types
            System.Array.Sort(x.SupportedFileTypes);
            System.Array.Sort(y.SupportedFileTypes);
            // The sorted supported types are compared element by element, so the order is consistent.
            int order = CompareFileTypes(x.SupportedFileTypes, y.SupportedFileTypes);
            if (order != 0)
            {
                return order;
            }
            // then examine the file type that is generated
            return CompareFileTypes(GetGeneratedFileTypes(x), GetGeneratedFileTypes(y));
        }

        private static int CompareFileTypes(TaskFileType[] a, TaskFileType[] b)
        {
            // The first position that differs decides the order; if one array is a prefix of the
            // other, the shorter one comes first. For example, [a,c] against [a,b,d] gives 1 at
            // the second element because b < c, and [a] against [a,b] gives -1.
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                if (IsBefore(a[i], b[i]))
                {
                    return -1;
                }
                if (IsBefore(b[i], a[i]))
                {
                    return 1;
                }
            }
            return a.Length.CompareTo(b.Length);
        }

        private static bool IsBefore(TaskFileType t1, TaskFileType t2)
        {
            return t1 < t2;
        }

        private static TaskFileType[] GetGeneratedFileTypes(ITaskTemplate t)
        {
            if (t.GeneratedFileType == TaskFileType.Unspecified)
            {
                return t.SupportedFileTypes;
            }
            return new[] { t.GeneratedFileType };
        }

        #endregion
    }
}
