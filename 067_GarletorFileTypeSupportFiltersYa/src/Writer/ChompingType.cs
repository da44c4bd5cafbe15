namespace Garletor.FileTypeSupport.Filters.Yaml.Writer
{
    /// <summary>Specifies behaviour of newline characters at the end of scalar blocks</summary>
    internal enum ChompingType
    {
        /// <summary>
        /// Clip, Strip and Keep are the three chomping styles of YAML block scalars.
        /// </summary>
        Clip,

        Strip,

        Keep,
    }
}
