/*
 * Maps a package part kind to a transformation name and runs the transformation engine over one
 * part file, either to extract its content into a resource or to generate the file from it.
 * Intialize must run first, because ReadResource and UpdateResource both get their data processor
 * through the stored factory. The two resource methods differ only in the rule type they pass to
 * TransformationCaller.Transform.
 */
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.Core.Globalization;

using System;


namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework
{
    public class CDocumentController
    {
        /// <summary>
        /// Set only by Intialize; both resource methods call through it, so calling either one
        /// first throws a NullReferenceException.
        /// </summary>
        private IFilterFactory _Factory;

        public void Intialize(IFilterFactory factory, string extractArchivePath)
        {
		 	_Factory = factory; 
        }

        public void ReadDocument()
        {
        }

        public void ReadResource(FileType fileType, string filePath, AResource resource, SettingsCollection settings)
        {
	 		// Read Document using the Transformation Engine
            CDataProcessor dataProcessor = (CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");
            dataProcessor.Initialize(_Factory, resource, null, settings);

            // GetFileType turns the part kind into a rule-set name, for example FileType.STYLES
            // gives "styles"; any FileType without a branch there yields null, and that null is
            // what Transform receives as the name.
            string fileTypeName = GetFileType(fileType);

              // Read Document using the Transformation Caller
            TransformationCaller.Transform(_Factory, fileTypeName, RuleFileType.EXTRACTOR, filePath, dataProcessor);
        }

        // Write the output File using the Transformation Engine

        public void UpdateResource(FileType fileType,string filePath, AResource resource, SettingsCollection settings)
        {
            CDataProcessor dataProcessor = (CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");
            dataProcessor.Initialize(_Factory, resource, null, settings);

            string fileTypeName = GetFileType(fileType);

            TransformationCaller.Transform(_Factory, fileTypeName, RuleFileType.GENERATOR, filePath, dataProcessor);
        }

        private static string GetFileType(FileType fileType)
        {
            if (fileType.Equals(FileType.DOCUMENT))
            {
                return "designmap";
            }
            else if (fileType.Equals(FileType.PREFERENCES))
            {
                return "preferences";
            }
            else if (fileType.Equals(FileType.STYLES))
            {
                return "styles";
            }
            else if (fileType.Equals(FileType.GRAPHICS))
            {
                return "graphics";
            }

            return null;
        }


    }
}
