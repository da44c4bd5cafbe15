using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    /// <summary>
    /// Orders templates by their supported file types, then by the types they generate; a lower
    /// enum value sorts earlier.
    /// </summary>
    internal class TaskTemplateComparer : IComparer<ITaskTemplate>
    {
        #region IComparer<TaskTemplate> Members

        public int Compare(ITaskTemplate x, ITaskTemplate y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            if (IsBefore(x, y))
            {
                return -1;
            }
            return 1;
        }

        private static bool IsBefore(ITaskTemplate t1, ITaskTemplate t2)
        {
            // first examine the supported file types
            System.Array.Sort(t1.SupportedFileTypes);
            System.Array.Sort(t2.SupportedFileTypes);
            // Returns true if any supported type of t1 is below any of t2, so two templates can
            // each come before the other and the order is not consistent.
            foreach (var fileType1 in t1.SupportedFileTypes)
            {
                foreach (var fileType2 in t2.SupportedFileTypes)
                {
                    if (IsBefore(fileType1, fileType2))
                    {
                        return true;
                    }
                }
            }
            // then examine the file type that is generated
            foreach (var fileType1 in GetGeneratedFileTypes(t1))
            {
                foreach (var fileType2 in GetGeneratedFileTypes(t2))
                {
                    if (IsBefore(fileType1, fileType2))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool IsBefore(TaskFileType t1, TaskFileType t2)
        {
            return t1 < t2;
        }

        private static TaskFileType[] GetGeneratedFileTypes(ITaskTemplate t)
        {
            // A template that generates no specific type is treated as producing the types it
            // accepts.
            if (t.GeneratedFileType == TaskFileType.Unspecified)
            {
                return t.SupportedFileTypes;
            }
            return new[] { t.GeneratedFileType };
        }

        #endregion
    }
}
