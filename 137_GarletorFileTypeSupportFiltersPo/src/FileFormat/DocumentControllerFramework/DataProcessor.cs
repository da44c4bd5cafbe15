/*
 * Wraps a ResourceProcessor fetched from the filter factory and forwards most calls to it. Through
 * it, a rule run by TransformHelper can move a cursor over the resource tree, record items in
 * context lists, tables and named stacks, and read property and setting values. Output comes from
 * the visitor: the visit methods make the current resource, or each of its children, accept the
 * visitor, and then read its Content. Initialize must run before any other member, because both
 * the resource processor and the visitor are set there. Besides what Initialize sets, the class
 * keeps only the post-process flag and an opaque current XSL resource slot.
 */
using System;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.Factories;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
    internal class DataProcessor
    {
        private IFilterFactory _Factory;
        /// <summary>
        /// Fetched from the factory on each Initialize call under
        /// DocumentControllerConstent.RESOURCEPROCESSOR; all navigation, context, table and stack
        /// members below delegate to it.
        /// </summary>
        private ResourceProcessor _ResourceProcessor = null;
        private IVisitor _Visitor;
        /// <summary>
        /// Opaque slot: stored and returned as given, never read or interpreted by this class.
        /// </summary>
        private Object _CurrentXslResource = null;
        /// <summary>
        /// Read by AbstractTransformer.OverWriteTarget, which runs ProcessTargetStream only when it
        /// is true; it starts false and changes only through the set and reset methods below.
        /// </summary>
        private bool _IsTransformarPostProcessRequired = false;

        /// <summary>
        /// Must precede any other call. A second call replaces the visitor and resource processor,
        /// so cursor and context state held by the old processor can no longer be reached from
        /// here.
        /// </summary>
        public void Initialize(IFilterFactory factory, IVisitable curentResource, IVisitor visitor, Settings settings)
        {
            _Factory = factory;
            _Visitor = visitor;
            _ResourceProcessor = (ResourceProcessor)_Factory.GetInstanceByName(DocumentControllerConstent.RESOURCEPROCESSOR);
            _ResourceProcessor.Initialize(_Factory, curentResource, settings);
        }

        public void SetTransformarPostProcessRequiredValue()
        {
            _IsTransformarPostProcessRequired = true;
        }
        public void ReSetTransformarPostProcessRequiredValue()
        {
            _IsTransformarPostProcessRequired = false;
        }

        public bool IsTransformarPostProcessRequired
        {
            get { return _IsTransformarPostProcessRequired; }
        }

        /// <summary>
        /// The name is passed through unchanged; what instance it yields is up to the resource
        /// processor.
        /// </summary>
        public void CreateInstance(string resourceName)
        {
            _ResourceProcessor.CreateInstance(resourceName);
        }

        public void MoveToRoot()
        {
            _ResourceProcessor.MoveToRoot();
        }
        public void MoveToParent()
        {
            _ResourceProcessor.MoveToParent();
        }
        public void MoveToNext()
        {
            _ResourceProcessor.MoveToNext();
        }
        public void MoveToPrevious()
        {
            _ResourceProcessor.MoveToPrevious();
        }

        public void MoveToFirstChild()
        {
            _ResourceProcessor.MoveToFirstChild();
        }
        public bool HasEntryInTable(string key)
        {
            return _ResourceProcessor.HasEntryInTable(key);
        }
        public void MoveToTableChild(string key)
        {
            _ResourceProcessor.MoveToTableChild(key);
        }
        public void MoveToLastChild()
        {
            _ResourceProcessor.MoveToLastChild();
        }

        public bool HasNext()
        {
            return _ResourceProcessor.HasNext();
        }

        public bool HasNextChild()
        {
            return _ResourceProcessor.HasNextChild();
        }

        /// <summary>
        /// Method name and argument list travel as plain strings; parsing and invocation happen in
        /// the resource processor.
        /// </summary>
        public void Reflect(string methodName, string argList)
        {
            _ResourceProcessor.Reflect(methodName, argList);
        }

        public void ReflectProperty(string PropertyName, string argList)
        {
            _ResourceProcessor.ReflectProperty(PropertyName, argList);
        }

        public string GetPropertyValue(string PropertyName)
        {
            string value = _ResourceProcessor.GetPropertyValue(PropertyName);
            return value;
        }

        public string GetSettingOptionByName(string name)
        {
            return _ResourceProcessor.GetSettingOptionByName(name);
        }

        public string GetAttributeFromContextTable(string key)
        {
            return _ResourceProcessor.GetAttributeFromContextTable(key);
        }

        public void SetNodeRefernces(object node)
        {
            _ResourceProcessor.SetNodeRefernces(node);
        }

        public void SetSegmentId()
        {
            _ResourceProcessor.SetSegmentId();
        }


        public void AddToParent()
        {
            _ResourceProcessor.AddToParent();
        }

        public void AddCurrentToContextList()
        {
            _ResourceProcessor.AddCurrentToContextList();
        }

        public void AddCurrentToParaContextList()
        {
            _ResourceProcessor.AddCurrentToParaContextList();
        }

        public void AddSegmentIdToParagraph(string segmentId)
        {
            _ResourceProcessor.AddSegmentIdToParagraph(segmentId);
        }

        public void AddToParent(string keyValue)
        {
            _ResourceProcessor.AddToParent(keyValue);
        }

        public void AddToContextList(Object obj)
        {
            _ResourceProcessor.AddToContextList(obj);
        }

        /// <summary>
        /// Goes through the same AddToContextList call as the object overload, so a string
        /// attribute is recorded alongside whole resources.
        /// </summary>
        public void AddAttributeToContextList(string attribute)
        {
            _ResourceProcessor.AddToContextList(attribute);
        }
        public void AddAttributeToContextTable(string key, string value)
        {
            _ResourceProcessor.AddAttributeToContextTable(key, value);
        }

        public void AddCurrentToContextTable(string key)
        {
            _ResourceProcessor.AddCurrentToContextTable(key);
        }

        public void ReserveCurrentState()
        {
            _ResourceProcessor.ReserveCurrentState();
        }

        public void RefContext(string contextName)
        {
            _ResourceProcessor.RefContext(contextName);
        }

        public void SetContextAsCurrent(string contextName)
        {
            _ResourceProcessor.SetContextAsCurrent(contextName);
        }

        public void RefTableContext(string tblContext)
        {
            _ResourceProcessor.RefTableContext(tblContext);
        }

        public void RefLstContext(string lstContext)
        {
            _ResourceProcessor.RefLstContext(lstContext);
        }
        /// <summary>
        /// Like BuildResource but returns nothing; the visitor's Content can be read afterwards
        /// through GetCurrentContent.
        /// </summary>
        public void VisitResource()
        {
            _ResourceProcessor.Current.Accept(_Visitor);
        }
        /// <summary>
        /// Same visit as VisitResource, but hands back the visitor's Content, turning null into an
        /// empty string so callers always receive a string.
        /// </summary>
        public string BuildResource()
        {
            _ResourceProcessor.Current.Accept(_Visitor);
            if (_Visitor.Content == null)
                return string.Empty;
            return _Visitor.Content;
        }
        public string GetXMLFromContextTable(string lstContext, string Contextkey)
        {
            return _ResourceProcessor.GetXMLFromContextTable(lstContext, Contextkey);
        }

        public void SetUniqueId()
        {
            _ResourceProcessor.SetUniqueId();
        }

        public void ResetUniqueId()
        {
            _ResourceProcessor.ResetUniqueId();
        }

        public void ReSetStack(string stackName)
        {
            _ResourceProcessor.ReSetStack(stackName);
        }

        /// <summary>
        /// Stacks are addressed by name, such as DocumentControllerConstent.STACK_CHARACTERSTYLE;
        /// the name is passed through as given.
        /// </summary>
        public void AddToStack(string stackName)
        {
            _ResourceProcessor.AddToStack(stackName);
        }

        public void PopTheStack(string stackName)
        {
            _ResourceProcessor.PopTheStack(stackName);
        }

        public AbstractResource GetTopResource(string stackName)
        {
            return _ResourceProcessor.GetTopResource(stackName);
        }

        public AbstractResource GetTopResourceClone(string stackName)
        {
            return _ResourceProcessor.GetTopResourceClone(stackName);
        }

        /// <summary>
        /// This overload also passes a list name; the one-argument overload further down passes
        /// only the stack name.
        /// </summary>
        public void MergeCurrentWithTopResoureOfStack(string stackName, string listName)
        {
            _ResourceProcessor.MergeCurrentWithTopResoureOfStack(stackName, listName);
        }



        /// <summary>
        /// Calls the visitor's start hook on the current resource and returns Content as it stands
        /// after that call; VisitEndOfResource is the matching end hook.
        /// </summary>
        public string VisitStartOfResource()
        {
            _Visitor.StartOfResource(_ResourceProcessor.Current);
            return _Visitor.Content;
        }

        public string VisitEndOfResource()
        {
            _Visitor.EndOfResource(_ResourceProcessor.Current);
            return _Visitor.Content;
        }

        public void MergeCurrentWithTopResoureOfStack(string stackName)
        {
            _ResourceProcessor.MergeCurrentWithTopResoureOfStack(stackName);
        }

        public string GetRefUniqueId()
        {
            return _ResourceProcessor.GetRefUniqueId();
        }

        public void ReSetRefUniqueId()
        {
            _ResourceProcessor.ReSetRefUniqueId();
        }





        public void ReSetCurrentNodePartTable()
        {
            _ResourceProcessor.ReSetCurrentNodePartTable();
        }


        public void ApplySetting()
        {
            _ResourceProcessor.ApplySetting();
        }

        /// <summary>
        /// This method and the next two act on the visitor alone, not on the resource processor.
        /// </summary>
        public void PreSetResource()
        {
            _Visitor.PresetResource();
        }

        public void ReSetContent()
        {
            _Visitor.ResetContent();
        }

        public string GetCurrentContent()
        {
            return _Visitor.Content;
        }
        public void ProcessReferenceItemFromRoot()
        {
            _ResourceProcessor.ProcessReferenceItemFromRoot();
        }
        public void SetCurrentAsActiveContainer()
        {
            _ResourceProcessor.SetCurrentAsActiveContainer();
        }
        public void AddCurrentToRootTable(string tblContext, string key)
        {
            _ResourceProcessor.AddCurrentToRootTable(tblContext, key);
        }
        public void AddCurrentToActiveContainerTable(string tblContext, string key)
        {
            _ResourceProcessor.AddCurrentToActiveContainerTable(tblContext, key);
        }

        public string GetCurrentContextInstance()
        {
            return _ResourceProcessor.GetCurrentContextInstance();
        }


        public void SetCurrentAsCurrentStyle()
        {
            _ResourceProcessor.SetCurrentAsCurrentStyle();
        }


        public void SetCurrentStyleToCurrentResource(string contextName)
        {
            _ResourceProcessor.SetCurrentStyleToCurrentResource(contextName);
        }

        public void ResetCurrentStyle()
        {
            _ResourceProcessor.ResetCurrentStyle();
        }


        public void RestoreCurrentState()
        {
            _ResourceProcessor.RestoreCurrentState();
        }


        public object GetCurrentXslResource()
        {
            return this._CurrentXslResource;
        }

        public void SetCurrentXslResource(object resource)
        {
            this._CurrentXslResource = resource;
        }

        public void ResolveCurrentStyleInActiveContainer()
        {
            _ResourceProcessor.ResolveCurrentStyleInActiveContainer();
        }
        /// <summary>
        /// Visits every direct child, then returns the cursor to the parent. For a parent with
        /// three children: MoveToFirstChild, then three Accept calls, with MoveToNext returning
        /// true twice and false once, then MoveToParent. With no children, the cursor never moves.
        /// </summary>
        public void EnumerateChildResources()
        {
            if (!_ResourceProcessor.Current.HasChild())
                return;
            _ResourceProcessor.MoveToFirstChild();
            // A do-while is safe here because HasChild has already confirmed that a first child
            // exists.
            do
            {
                _ResourceProcessor.Current.Accept(_Visitor);
            }
            while (_ResourceProcessor.MoveToNext());
            // Restores the cursor, so the caller finds the parent still current.
            _ResourceProcessor.MoveToParent();

        }
    }
}
