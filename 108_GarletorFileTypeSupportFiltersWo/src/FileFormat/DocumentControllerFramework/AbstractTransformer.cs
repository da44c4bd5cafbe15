/*
 * Provides a base for transformers that apply a rule file, found through RulesFileMapper by rule
 * name and RuleFileType, to a document path, a loaded XmlDocument or an XML string via
 * TransformHelper. Each transform is backed by a DataProcessor set up with the factory, resource,
 * visitor and settings. One of the initialize methods must run first to fill the fields that the
 * transform methods read. Transform loads the source document, creates a temporary target stream
 * and prepares the shared data processor before it applies the "FirstPara" rule.
 * TransformExistingDocument and OverWriteTarget then reuse those fields.
 */
using System;
using System.IO;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.Factories;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework
{
    internal abstract class AbstractTransformer
    {
        #region PROPERTIES
        public Common.IVisitor Visitor
        {
            get { return _Visitor; }
        }
        public Settings Settings { get; set; }
        public VisitorType VisitorType { get; set; }
        #region DECLARATION

        protected IFilterFactory _Factory;
        protected string _Path;
        protected Common.IVisitable _Resource;
        protected RuleFileType _RuleFileType;
        protected Common.IVisitor _Visitor;
        protected Stream _TargetStream;
        protected XmlDocument _SourceDocument;
        protected DataProcessor _DataProcessor;
        #endregion
        #endregion
        #region PUBLIC METHODS

        /// <summary>
        /// Assigns the visitor before delegating, then copies the visitor's Settings into Settings,
        /// so a null visitor throws at the last step.
        /// </summary>
        public void InitializeTransformer(IFilterFactory factory, Common.IVisitable resource, Common.IVisitor visitor, RuleFileType ruleFileType, string DocumentPath)
        {
            _Visitor = visitor;
            InitializeTransformer(factory, resource, ruleFileType, DocumentPath);
            Settings = _Visitor.Settings;
        }

        /// <summary>
        /// Stores no document path, so it fits TransformXmlResource, which reads _Visitor.Settings
        /// directly because Settings is not assigned here.
        /// </summary>
        public void InitializeXmlTransformer(IFilterFactory factory, Common.IVisitable resource, Common.IVisitor visitor, RuleFileType ruleFileType)
        {
            _Visitor = visitor;
            _Factory = factory;
            _RuleFileType = ruleFileType;
            _Resource = resource;
        }
        /// <summary>
        /// Leaves _Visitor and Settings as they were, so values set earlier stay in effect.
        /// </summary>
        public void InitializeTransformer(IFilterFactory factory, Common.IVisitable resource, RuleFileType ruleFileType, string DocumentPath)
        {
            _Factory = factory;
            _RuleFileType = ruleFileType;
            _Resource = resource;
            _Path = DocumentPath;
        }
        /// <summary>
        /// Gets the specified visitable resource name
        /// </summary>
        /// <returns>Visitable resource Name</returns>
        public virtual string GetRuleName()
        {
            // The rule name is the resource's runtime class name, so resources of the same class
            // share one rule.
            return _Resource.GetType().Name;
        }
        /// <summary>
        /// Transforms the document using the first paragraph rule
        /// </summary>
        
        public virtual void Transform()
        {
            try
            {
                //Create a object of Transform helper class
                var TransformHelper = new TransformHelper();

                // Runs before Preprocess so that overrides can use the loaded _SourceDocument and
                // the initialized _DataProcessor.
                InializeTransformResources(TransformHelper);

                // Pre Processing if Any

                Preprocess();

                // GetRule By RuleName()

                var rulePath = RulesFileMapper.GetRule("FirstPara", _RuleFileType);

                if (string.IsNullOrEmpty(rulePath))
                {
                    return;
                }

                //write a filter file by using the rule file
                TransformHelper.Transform(_SourceDocument, rulePath, _DataProcessor, _TargetStream);
            }
            catch (Exception e)
            {
                // These two messages signal an early, expected stop and end the transform quietly;
                // any other exception is wrapped in a FilterException.
                if (!e.Message.Equals("IDENTIFIED_TRANS_ITEMS") && !e.Message.Equals("REACHED_END_DOCUMENT"))
                { throw new FilterException(e); }

            }
        }
        /// <summary>
        /// Initializes the source document, target stream and data processor
        /// </summary>
        
        protected void InializeTransformResources(TransformHelper transformHelper)
        {

            _SourceDocument = transformHelper.GetDocument(_Path);

            // The Ticks suffix gives the temporary file a different name on each call made at a
            // different time.
            TempFileManager tempFileManager = new TempFileManager("InializeTransformResources" + DateTime.Now.Ticks);
            _TargetStream = new FileStream(tempFileManager.FilePath, FileMode.Create);
            _DataProcessor = (DataProcessor)_Factory.GetInstanceByName("DataProcessor");
            // Uses the Settings property, which is set by the visitor overload of
            // InitializeTransformer or by the caller; otherwise it holds whatever was assigned
            // before.
            _DataProcessor.Initialize(_Factory, _Resource, _Visitor, Settings);

        }
        public virtual void TransformExistingDocument(RuleFileType ruleFileType)
        {
            try
            {
                //Create a object of Transform helper class
                var transformHelper = new TransformHelper();

                // Unlike Transform, this uses the resource's type name and the ruleFileType
                // argument, and it does not reload resources, so it depends on fields already
                // filled by Transform or InializeTransformResources.
                var rulePath = RulesFileMapper.GetRule(GetRuleName(), ruleFileType);

                if (string.IsNullOrEmpty(rulePath))
                {
                    return;
                }


                //write a filter file by using the rule file
                transformHelper.Transform(_SourceDocument, rulePath, _DataProcessor, _TargetStream);


            }
            catch (Exception e)
            {
                if (!e.Message.Equals("IDENTIFIED_TRANS_ITEMS") && !e.Message.Equals("REACHED_END_DOCUMENT"))
                { throw new FilterException(e); }

            }
        }
        /// <summary>
        /// Transform the visitable resources to document
        /// </summary>
        public virtual void TransformResource()
        {
            // Gets a fresh helper and processor from the factory on each call instead of using the
            // shared fields, and it works from _Path rather than a loaded document.
            var transformHelper = (TransformHelper)_Factory.GetInstanceByName("TransformHelper");
            var dataProcessor = (DataProcessor)_Factory.GetInstanceByName("DataProcessor");
            dataProcessor.Initialize(_Factory, _Resource, _Visitor, Settings);

            var path = RulesFileMapper.GetRule(GetRuleName(), _RuleFileType);
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // Only GENERATOR passes the extra true flag, so GENERATOR_BUILDER takes the plain
            // branch here, unlike in TransformXmlResource.
            if (_RuleFileType == RuleFileType.GENERATOR)
            {
                //write a filter file by using the rule file
                transformHelper.Transform(_Path, path, dataProcessor, _RuleFileType, true);
            }
            else
            {
                //write a filter file by using the rule file
                transformHelper.Transform(_Path, path, dataProcessor, _RuleFileType);
            }

        }
        public virtual string TransformXmlResource(string xml)
        {

            var transformHelper = (TransformHelper)_Factory.GetInstanceByName("TransformHelper");
            var dataProcessor = (DataProcessor)_Factory.GetInstanceByName("DataProcessor");
            dataProcessor.Initialize(_Factory, _Resource, _Visitor, _Visitor.Settings);

            var path = RulesFileMapper.GetRule(GetRuleName(), _RuleFileType);
            if (string.IsNullOrEmpty(path))
            {
                return xml;
            }
            //write TransFormerXml Output
            if (_RuleFileType == RuleFileType.GENERATOR || _RuleFileType == RuleFileType.GENERATOR_BUILDER)
            {
                // For GENERATOR and GENERATOR_BUILDER the helper's output replaces the input XML.
                return transformHelper.TransformXML(xml, path, dataProcessor, true);
            }
            else
            {
               // For other rule types the helper's return value is discarded, and the method
               // returns the original xml unchanged.
               transformHelper.TransformXML(xml, path, dataProcessor);
            }

            return xml;
        }

        /// <summary>
        /// Hook that Transform calls after resources are initialized and before the rule lookup; it
        /// does nothing by default.
        /// </summary>
        public virtual void Preprocess()
        {

        }
        #endregion
        #region INTERNAL METHODS

        /// <summary>
        /// Relies on _TargetStream and _Path already being set, normally by Transform through
        /// InializeTransformResources and an initializer.
        /// </summary>
        internal void OverWriteTarget()
        {
            var transformHelper = new TransformHelper();
            transformHelper.WriteDocument(_TargetStream, _Path);
        }
        #endregion
    }

    /// <summary>
    /// Holds shared string names for document-controller lookups.
    /// </summary>
    internal class DocumentControllerConstent
    {
        #region STRING CONSTANTS
        public const string RESOURCEPROCESSOR = "ResourceProcessor";
        public const string STACK_CHARACTERSTYLE = "CharacterStyleStack";
        #endregion
    }
}
