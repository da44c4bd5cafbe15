/*
 * Passes the file service it receives and a new CommaDelimitedSettings instance to the base
 * Sniffer constructor.
 */
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
  internal class CommaDelimitedSniffer : Sniffer
  {
    public CommaDelimitedSniffer(IFileService fileService) : base(fileService, new CommaDelimitedSettings())
    {
    }
  }
}
