/*
 * Holds the result of calling Clone on a markup data container rather than the container passed
 * in.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments.Formatting
{
    internal class CommentContainer
    {
        public IAbstractMarkupDataContainer Container { get; private set; }

        /// <summary>
        /// The parameterless constructor is private, so every instance is built from a container.
        /// The private setter fixes Container after construction.
        /// </summary>
        private CommentContainer()
        { }

        public CommentContainer(IAbstractMarkupDataContainer container)
            : this()
        {
            Container = container.Clone();
        }
    }
}
