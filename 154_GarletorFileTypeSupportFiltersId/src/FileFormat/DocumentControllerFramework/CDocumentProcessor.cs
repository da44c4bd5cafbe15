/*
 * Runs the transformation engine over the package's main document, using the document's runtime
 * type name to pick the rule set. Initialize stores the factory, document, rule direction and
 * path. ProcessDocument then builds a data processor and calls Transform, while ProcessDocumentXML
 * calls TransformString with the same arguments.
 */
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.Factories;

using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;


namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework
{
    public class CDocumentProcessor
    {
        private IFilterFactory _Factory;
                
        private RuleFileType _RuleFileType;
                
        private IVisitor _Visitor;
        
        private CDocument _Document;

        private string _Path;

        

        public void Initialize(IFilterFactory factory, IVisitable document, RuleFileType ruleFileType, string DocumentPath)
        {
			this._Factory = factory;
            this._RuleFileType = ruleFileType;
            // The cast throws InvalidCastException when the visitable passed in is not a
            // CDocument.
            this._Document = (CDocument) document;
            this._Path = DocumentPath;
        }

        public void ProcessDocument()
        {
            CDataProcessor dataProcessor = (CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");

            dataProcessor.Initialize(_Factory, _Document, _Visitor);

            // The name comes from the runtime type, so a plain CDocument selects the "CDocument"
            // rules, while a subclass would select rules under its own class name.
            TransformationCaller.Transform(_Factory, _Document.GetType().Name, _RuleFileType, _Path, dataProcessor);

        }


        public void ProcessDocumentXML()
        {
            CDataProcessor dataProcessor = (CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");

            dataProcessor.Initialize(_Factory, _Document, _Visitor);

            TransformationCaller.TransformString(_Factory, _Document.GetType().Name, _RuleFileType, _Path, dataProcessor);

        }
    }
}
