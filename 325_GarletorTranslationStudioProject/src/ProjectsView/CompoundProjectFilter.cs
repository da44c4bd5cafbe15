/*
 * A filter that combines a list of filters with logical AND: a project is shown only when every
 * inner filter accepts it. Its description joins the inner descriptions with commas.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    public class CompoundProjectFilter : AbstractProjectFilter
    {
        private readonly List<IProjectFilter> _filters;

        /// <summary>
        /// The list is stored by reference, so later changes to the caller's list change this
        /// filter.
        /// </summary>
        public CompoundProjectFilter(List<IProjectFilter> filters) : base("CompoundProjectFilter", "")
        {
            _filters = filters;
        }

        public override string Description
        {
            get
            {
                // Filters described "Active" and "Standard" give "Active, Standard". An empty list
                // gives "".
                var s = new StringBuilder();
                for (var i = 0; i < _filters.Count; i++)
                {
                    s.Append(_filters[i].Description);
                    if (i < _filters.Count - 1)
                    {
                        s.Append(", ");
                    }
                }
                return s.ToString();
            }
        }

        /// <summary>
        /// A combined filter cannot be persisted.
        /// </summary>
        public override void SaveFilter()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null project is rejected. Checking stops at the first inner filter that refuses, and
        /// an empty list accepts every non-null project.
        /// </summary>
        public override bool ShouldDisplay(IProject project)
        {
            if (project == null)
            {
                return false;
            }

            foreach (var filter in _filters)
            {
                if (!filter.ShouldDisplay(project))
                {
                    return false;
                }
            }

            return true;
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
