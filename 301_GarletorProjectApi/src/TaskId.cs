using System;
using System.Linq;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Identifies a task; a task made of several tasks carries the ids of all of them.
    /// </summary>
    [Serializable]
    public sealed class TaskId
    {
        private readonly Guid[] _guids;

        public TaskId(Guid guid)
        {
            _guids = new[] { guid };
        }

        public TaskId(Guid[] guids)
        {
            _guids = (Guid[])guids.Clone();
        }

        /// <summary>
        /// The ids of the tasks this id stands for.
        /// </summary>
        public Guid[] ToGuidArray()
        {
            return (Guid[])_guids.Clone();
        }

        public override bool Equals(object obj)
        {
            TaskId other = obj as TaskId;
            return other != null && _guids.SequenceEqual(other._guids);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (Guid guid in _guids)
            {
                hash = hash * 31 + guid.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// The ids, separated by commas; a single id gives its plain Guid form.
        /// </summary>
        public override string ToString()
        {
            return string.Join(",", _guids.Select(g => g.ToString()));
        }
    }
}
