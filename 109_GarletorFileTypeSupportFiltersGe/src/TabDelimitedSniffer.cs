/*
 * Specializes the base Sniffer for tab-delimited input by handing it a new TabDelimitedSettings
 * together with the caller's file service.
 */
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    class TabDelimitedSniffer : Garletor.FileTypeSupport.Filters.GenericDelimited.Sniffer
    {
        public TabDelimitedSniffer(IFileService fileService) : base(fileService, new TabDelimitedSettings())
        {
        }
    }
}
