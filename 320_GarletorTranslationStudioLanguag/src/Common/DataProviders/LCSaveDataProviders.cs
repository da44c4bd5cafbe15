/*
 * Wraps the project provider used to save wizard data as a cloud project and exposes it through a
 * read-only property.
 */
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class LCSaveDataProviders : ILCSaveDataProviders
    {
        private readonly IProjectProvider _projectProvider;

        public LCSaveDataProviders(IProjectProvider projectProvider)
        {
            _projectProvider = projectProvider;
        }

        public IProjectProvider ProjectProvider => _projectProvider;
    }
}
