namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// The entity settings of the XML file types: entities are converted, and the five entities of XML
    /// are on by default.
    /// </summary>
    public class UniqueEntitySettings : EntitySettings
    {
        public UniqueEntitySettings()
            : base(true, sets => sets[EntitySetBuilder.WellKnownEntitySetNames.DefaultXMLEntitySet.ToString()].Active = true)
        {
        }
    }
}
