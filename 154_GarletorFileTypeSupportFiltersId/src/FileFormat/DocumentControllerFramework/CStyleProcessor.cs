/*
 * Runs the style rules, named by the fixed key CStyle, against a document. The document is both
 * the data target and the source of the settings. Initialize must be called first. The overload
 * with a visitor stores it and then delegates to the other overload, which by itself leaves the
 * visitor unset.
 */
using System;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework {
	public class CStyleProcessor {

		private IFilterFactory _Factory;

		private RuleFileType _RuleFileType;
		private IVisitor _Visitor;
		private CDocument _Document;
		private String _Path;


		public void Initialize( IFilterFactory factory, IVisitable document,
                IVisitor visitor, RuleFileType ruleFileType, String DocumentPath) {
            _Visitor = visitor;
            Initialize(factory, document, ruleFileType, DocumentPath);
		}

        public void Initialize(IFilterFactory factory, IVisitable document,
                RuleFileType ruleFileType, String DocumentPath)
        {
            _Factory = factory;
            _RuleFileType = ruleFileType;
            _Document = (CDocument)document;
            _Path = DocumentPath;
        }


		public void ProcessStyle() {
			CDataProcessor dataProcessor =
				(CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");
			// Settings come from the document rather than from a parameter, so _Document must
			// already carry its settings.
			dataProcessor.Initialize(_Factory, _Document, _Visitor, _Document.Settings);
			TransformationCaller.Transform(_Factory, "CStyle", _RuleFileType,
											_Path, dataProcessor);
		}

        public void ProcessStyleXML() {
            CDataProcessor dataProcessor =
                (CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");
            dataProcessor.Initialize(_Factory, _Document, _Visitor, _Document.Settings);
            // Passes the stored _Path as the string input, whereas ProcessStyle passes the same
            // value as a file to read.
            TransformationCaller.TransformString(_Factory,
                                            "CStyle", _RuleFileType,
                                            _Path, dataProcessor);
        }

	}
}
