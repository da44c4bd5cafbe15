/*
 * Runs rule-based transformations for one resource. An initializer stores the factory, resource,
 * visitor, rule file type and (for file work) the document path. A transform method then looks up
 * a rule through RulesFileMapper, adds a folder prefix unless FilterUtil.ToDebugXSL is above 1,
 * and hands the rule to TransformHelper with a DataProcessor bound to the same resource and
 * visitor. Transform loads the source document and creates the target stream and data processor as
 * shared fields. TransformExistingDocument and OverWriteTarget reuse those fields, so they must
 * follow Transform or InializeTransformResources. TransformResource and TransformXmlResource build
 * their own helper and data processor on each call and leave that shared state alone.
 */
using System;
using System.IO;
using System.Xml;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.Factories;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
	internal abstract class AbstractTransformer
	{
        protected IFilterFactory _Factory = null;
        private string _Path = null;
        /// <summary>
        /// Its runtime type name is the rule key returned by GetRuleName.
        /// </summary>
        IVisitable _Resource = null;
        RuleFileType _RuleFileType;
        IVisitor _Visitor = null;
        public Settings Settings { get; set; }
        protected MemoryStream _TargetStream = null;
        protected XmlDocument _SourceDocument = null;
        protected DataProcessor _DataProcessor = null;

        /// <summary>
        /// File-based initializer; the visitor is set here because the private overload takes none,
        /// and InializeTransformResources later needs it for its Settings.
        /// </summary>
        public void InitializeTransformer(IFilterFactory factory, IVisitable resource, IVisitor visitor, RuleFileType ruleFileType, string DocumentPath)
        {
            _Visitor = visitor;
            InitializeTransformer(factory, resource, ruleFileType, DocumentPath);
        }

        /// <summary>
        /// Sets everything but the document path, which suits TransformXmlResource since it takes
        /// its input as a string; the file-based methods would run with a null path after this
        /// call.
        /// </summary>
        public void InitializeXmlTransformer(IFilterFactory factory, IVisitable resource, IVisitor visitor, RuleFileType ruleFileType)
        {
            _Visitor = visitor;
            _Factory = factory;
            _RuleFileType = ruleFileType;
            _Resource = resource;
        }

        private void InitializeTransformer(IFilterFactory factory, IVisitable resource, RuleFileType ruleFileType, string DocumentPath)
        {
            _Factory = factory;
            _RuleFileType = ruleFileType;
            _Resource = resource;
            _Path = DocumentPath;
        }

        /// <summary>
        /// A resource whose class is named Paragraph gives the key "Paragraph"; being virtual,
        /// subclasses can map a type to a different key.
        /// </summary>
        public virtual string GetRuleName()
        {
            return this._Resource.GetType().Name;
        }

        public virtual void Transform()
        {
            try
            {
                TransformHelper transformHelper = new TransformHelper();
                InializeTransformResources(transformHelper);
                // The key here is fixed as "FirstPara" rather than GetRuleName; a missing rule
                // ends the call quietly, but the source document, stream and data processor are
                // already loaded.
                string rule = RulesFileMapper.GetRule("FirstPara", _RuleFileType);
                if (string.IsNullOrEmpty(rule))
                    return;
                // At ToDebugXSL 0 or 1 the rule is read from the Resources//Generator// folder;
                // above 1 the mapped name is used as given.
                if (FilterUtil.ToDebugXSL <= 1)
                    rule = "Resources//Generator//" + rule;
                transformHelper.Transform(_SourceDocument, rule, _DataProcessor, _TargetStream);
            }
            catch (Exception ex)
            {
                // An exception whose message is exactly "IDENTIFIED_TRANS_ITEMS" is swallowed, so
                // the transform ends without error; any other is wrapped in FilterException.
                if (!ex.Message.Equals("IDENTIFIED_TRANS_ITEMS"))
                    throw new FilterException(ex);
            }
        }

        /// <summary>
        /// Fills the three shared fields used by Transform, TransformExistingDocument and
        /// OverWriteTarget; _Factory and _Visitor must already be set.
        /// </summary>
        protected void InializeTransformResources(TransformHelper transformHelper)
        {
            _SourceDocument = transformHelper.GetDocument(_Path);
            _TargetStream = new MemoryStream();
            _DataProcessor = (DataProcessor)_Factory.GetInstanceByName("DataProcessor");
            _DataProcessor.Initialize(_Factory, _Resource, _Visitor, _Visitor.Settings);
        }

        /// <summary>
        /// Reuses the source document, data processor and target stream left by an earlier
        /// Transform; the rule comes from GetRuleName with the passed file type rather than the
        /// stored one, and it takes the Generator prefix whatever that type is.
        /// </summary>
        public virtual void TransformExistingDocument(RuleFileType ruleFileType)
        {
            try
            {
                TransformHelper transformHelper = new TransformHelper();
                string rule = RulesFileMapper.GetRule(GetRuleName(), ruleFileType);
                if (string.IsNullOrEmpty(rule))
                    return;
                if (FilterUtil.ToDebugXSL <= 1)
                    rule = "Resources//Generator//" + rule;
                transformHelper.Transform(_SourceDocument, rule, _DataProcessor, _TargetStream);
            }
            catch (Exception ex)
            {
                if (!ex.Message.Equals("IDENTIFIED_TRANS_ITEMS"))
                    throw new FilterException(ex);
            }
        }

        public virtual void TransformResource()
        {
            TransformHelper transformHelper = (TransformHelper)_Factory.GetInstanceByName("TransformHelper");
            DataProcessor dataProcessor = (DataProcessor)_Factory.GetInstanceByName("DataProcessor");
            dataProcessor.Initialize(_Factory, _Resource, _Visitor, _Visitor.Settings);
            string rule = RulesFileMapper.GetRule(GetRuleName(), _RuleFileType);
            if (string.IsNullOrEmpty(rule))
                return;

            // Only GENERATOR selects the Generator folder and the extra true argument; every other
            // file type, GENERATOR_BUILDER included, takes the Extractor branch here.
            if (_RuleFileType == RuleFileType.GENERATOR)
            {
                if (FilterUtil.ToDebugXSL <= 1)
                    rule = "Resources//Generator//" + rule;
                transformHelper.Transform(_Path, rule, dataProcessor, true);
            }
            else
            {
                if (FilterUtil.ToDebugXSL <= 1)
                    rule = "Resources//Extractor//" + rule;
                transformHelper.Transform(_Path, rule, dataProcessor);
            }
        }

        public virtual string TransformXmlResource(string xml)
        {
            TransformHelper transformHelper = (TransformHelper)_Factory.GetInstanceByName("TransformHelper");
            DataProcessor dataProcessor = (DataProcessor)_Factory.GetInstanceByName("DataProcessor");
            dataProcessor.Initialize(_Factory, _Resource, _Visitor, _Visitor.Settings);
            string rule = RulesFileMapper.GetRule(GetRuleName(), _RuleFileType);
            // With no rule mapped, the input comes back unchanged.
            if (string.IsNullOrEmpty(rule))
                return xml;
            // Unlike TransformResource, GENERATOR_BUILDER also counts as a generator here; that
            // branch returns the helper's result, while the extractor branch returns the input xml
            // as given.
            if (_RuleFileType == RuleFileType.GENERATOR || _RuleFileType == RuleFileType.GENERATOR_BUILDER)
            {
                if (FilterUtil.ToDebugXSL <= 1)
                    rule = "Resources//Generator//" + rule;
                return transformHelper.TransformXML(xml, rule, dataProcessor, true);
            }
            else
            {
                if (FilterUtil.ToDebugXSL <= 1)
                    rule = "Resources//Extractor//" + rule;
                transformHelper.TransformXML(xml, rule, dataProcessor);
                return xml;
            }
        }

        /// <summary>
        /// Hook with no body for subclasses; OverWriteTarget calls it only when the data
        /// processor's post-process flag is set.
        /// </summary>
        public virtual void ProcessTargetStream(TransformHelper transformHelper)
        {

        }
        /// <summary>
        /// Writes _TargetStream back to _Path, the same path the source was read from; with no data
        /// processor yet, the post-processing step is skipped.
        /// </summary>
        internal void OverWriteTarget()
        {

            TransformHelper transformHelper = new TransformHelper();
            if (_DataProcessor != null && _DataProcessor.IsTransformarPostProcessRequired)
            {
                ProcessTargetStream(transformHelper);                
            }
            transformHelper.WriteDocument(_TargetStream, _Path);
        }
    }
}
