using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    /// <summary>
    /// Tells whether whitespace in the text being read is collapsed: always or never as the
    /// setting says, or, for Normalize, unless the file, group or trans-unit preserves it.
    /// </summary>
    internal class WhitespaceSettingsVerifier
    {
        private readonly WhitespaceSettings _settings;
        private readonly ParserProcessingContext _context;

        public WhitespaceSettingsVerifier(WhitespaceSettings settings, ParserProcessingContext context)
        {
            _settings = settings;
            _context = context;
        }

        public bool IsNormalizeRequired()
        {
            switch (_settings.WhitespaceHandling)
            {
                case WhitespaceHandling.AlwaysPreserve:
                    return false;
                case WhitespaceHandling.AlwaysNormalize:
                    return true;
                default:
                    return !(_context.XmlSpacePreserveExistsInFileElement || _context.XmlSpacePreserveExistsInGroupElement || _context.XmlSpacePreserveExistsInTransUnitElement);
            }
        }
    }
}
