using System.Runtime.CompilerServices;

// The XML 2 file types build on this filter's preview components, which are internal to it.
[assembly: InternalsVisibleTo("Garletor.FileTypeSupport.Filters.Xml_2.DocBook")]
[assembly: InternalsVisibleTo("Garletor.FileTypeSupport.Filters.Xml_2.Resx")]
[assembly: InternalsVisibleTo("Garletor.FileTypeSupport.Filters.Xml_2.Dita")]
[assembly: InternalsVisibleTo("Garletor.FileTypeSupport.Filters.Xml_2.AuthorIt")]
[assembly: InternalsVisibleTo("Garletor.FileTypeSupport.Filters.Xml_2.Xhtml")]
[assembly: InternalsVisibleTo("Garletor.FileTypeSupport.Filters.Xml_2.AemSites")]
