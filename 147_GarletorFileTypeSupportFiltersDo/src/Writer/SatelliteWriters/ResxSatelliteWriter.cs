using System.Linq;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Writer.SatelliteWriters
{
    // Populates the satellite assembly with resource data from the bilingual file
    // using .NET's ResX format for maximum compatibility.
    internal class ResxSatelliteWriter: ISatelliteWriter
    {
        #region ISatelliteWriter

        public ParagraphUnitTextCollector ParagraphUnitTextCollector { get; set; }
        public string TargetCulture { get; set; }
        public SatelliteGenerator SatelliteGenerator { get; set; }
        public bool TargetIsRtl { get; set; }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit, ContentRestriction contentRestriction)
        {
            if (paragraphUnit.IsStructure)
            {
                // This assumes a file name that contains a '.'. Without one, LastIndexOf returns
                // -1 and Substring throws.
                var resxName = paragraphUnit.GetDefaultContextMetadata("resourceFileName");

                // Change file name from AssemblyName.resources.resx to Assembly.Culture.resources.resx
                // Finding the last '.' assumes .resx is the extension
                var endOfAssemblyNameIndex = resxName.LastIndexOf('.');
                // With "App.Form1.resources" and "de", this produces "App.Form1.de.resources".
                var satelliteResxName = resxName.Substring(0, endOfAssemblyNameIndex) + "." + TargetCulture + resxName.Substring(endOfAssemblyNameIndex);
                
                SatelliteGenerator.DefineActiveResource(satelliteResxName);

                return;
            }

            // Only one Context should exist per ParagraphUnit, this is an identifier of the value from the original source
            var firstContext = paragraphUnit.Properties.Contexts.Contexts.First();

            // Source has the original untranslated text
            // Target has the translated text
            var paragraph = contentRestriction == ContentRestriction.SourceOnly ? paragraphUnit.Source : paragraphUnit.Target;

            // Form's objects like "tabPage1" are in metadata in the context data
            // resourceKey: the name of the original object in the Resx file
            // winFormsResourcePropertyName: the property to access and update within the resourceKey object
            var resourceKey = firstContext.GetMetaData("resourceKey");

            var value = this.ParagraphUnitTextCollector.Collect(paragraph);

            var resxType = firstContext.GetMetaData("winFormsResourceType");

            // The XX.resx resource has the data for the Form itself
            if (resxType == "Resx")
            {
                this.SatelliteGenerator.WriteResource($"{resourceKey}", value);
            }
            // Designer.resx resource files will have a $this entry for the Form
            // The rest of the objects will be named resourceKey.Property
            else
            {
                // For example, "button1" with the property "Text" gives the key "button1.Text".
                var currentResourceKey = resourceKey + "." + firstContext.GetMetaData("winFormsResourcePropertyName");
                this.SatelliteGenerator.WriteResource(currentResourceKey, value);

                // If the target is right to left then the hosting form needs to be manually amended for RTL
                if (this.TargetIsRtl && resourceKey == "$this" && resxType == "Form")
                {
                    // Windows Forms needs both RightToLeft and RightToLeftLayout set for the form
                    // to mirror completely.
                    this.SatelliteGenerator.WriteResource($"{resourceKey}.RightToLeft", RightToLeft.Yes);
                    this.SatelliteGenerator.WriteResource($"{resourceKey}.RightToLeftLayout", true);
                }
            }
        }

        public void EndOfFile()
        {
        }

        #endregion
    }
}
