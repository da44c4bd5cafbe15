using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework
{
    /// <summary>
    /// The bridge between the readers and writers of the package parts and the document model. It keeps a path of
    /// objects from the resource it was initialized with (the root) down to the current object; on each object of the
    /// path a list and a table of that object can be chosen by the name of their property (the object's list and table
    /// context), to which the object made below it is added. Writers walk the same lists (<see cref="MoveToFirstChild"/>,
    /// <see cref="MoveToNext"/>) and tables (<see cref="MoveToTableChild"/>) and read the objects' properties by name.
    /// </summary>
    public class CDataProcessor
    {
        private readonly List<Frame> _path = new List<Frame>();
        private readonly UniqueIdGenerator _uniqueIdGenerator = new UniqueIdGenerator();
        private IFilterFactory _factory;
        private AResource _root;
        private SettingsCollection _settings;

        /// <summary>The factory the processor makes the objects of the model with.</summary>
        public IFilterFactory Factory => _factory;

        /// <summary>The visitor the processor was given, for readers and writers that hand the model to one.</summary>
        public IVisitor Visitor { get; private set; }

        /// <summary>The object at the end of the path; null where a walk went past the end of a list.</summary>
        public object Current => Top.Node;

        public void Initialize(IFilterFactory factory, AResource resource, IVisitor visitor)
        {
            Initialize(factory, resource, visitor, (resource as CDocument)?.Settings);
        }

        public void Initialize(IFilterFactory factory, AResource resource, IVisitor visitor, SettingsCollection settings)
        {
            _factory = factory;
            _root = resource;
            Visitor = visitor;
            _settings = settings;
            MoveToRoot();
        }

        public SettingsCollection GetSettings()
        {
            return _settings ?? (_settings = new SettingsCollection());
        }

        /// <summary>
        /// The objects made from now on get unique ids of the story (<see cref="UniqueIdGenerator"/>).
        /// </summary>
        public void ResetUniqueId(string storyId)
        {
            _uniqueIdGenerator.ResetUniqueId(storyId);
        }

        #region building the model

        /// <summary>
        /// Makes an object of the type the factory knows by that name, below the current object, and makes it current.
        /// </summary>
        public void CreateInstance(string typeName)
        {
            CreateInstanceWithReturn<AResource>(typeName);
        }

        public T CreateInstanceWithReturn<T>(string typeName) where T : AResource
        {
            var instance = _factory.CreatePhysicalInstance(typeName);
            if (instance == null)
            {
                throw new ArgumentException("The document model has no type " + typeName, nameof(typeName));
            }
            instance.Parent = Top.Node as AResource;
            instance.UniqueId = _uniqueIdGenerator.GetUniqueId();
            _path.Add(new Frame(instance));
            return (T)instance;
        }

        /// <summary>
        /// The current object takes its attributes from the node.
        /// </summary>
        public void SetNodeReferences(XPathNavigator navigator)
        {
            ((AResource)Current).SetAttribute(navigator.Clone());
        }

        /// <summary>
        /// The current object becomes the context of that name of the object above it.
        /// </summary>
        public void RefContext(string contextName)
        {
            ((AResource)Parent.Node).SetContext(contextName, (AResource)Current);
        }

        /// <summary>
        /// The context of that name of the current object, or else of the nearest object above it (at last the root)
        /// that has one, takes the current object's place; where none has one, no object is current.
        /// </summary>
        public void SetContextAsCurrent(string contextName)
        {
            AResource context = null;
            for (var index = _path.Count - 1; index >= 0 && context == null; index--)
            {
                context = (_path[index].Node as AResource)?.GetContext(contextName);
            }
            _path[_path.Count - 1] = new Frame(context ?? _root?.GetContext(contextName));
        }

        /// <summary>
        /// The list of that name of the current object becomes its list context (made where it is null).
        /// </summary>
        public void RefLstContext(string listName)
        {
            Top.List = (IList)MemberValue(Current, listName, typeof(IList));
        }

        /// <summary>
        /// The table of that name of the current object becomes its table context (made where it is null).
        /// </summary>
        public void RefTableContext(string tableName)
        {
            Top.Table = (IDictionary)MemberValue(Current, tableName, typeof(IDictionary));
        }

        public void AddCurrentToContextList()
        {
            ParentList().Add(Current);
        }

        public void AddCurrentToContextTable(string key)
        {
            ParentTable()[key] = Current;
        }

        /// <summary>
        /// Adds the current object to the table context of the object above it under the key, or where that object has
        /// no table context, to its list context.
        /// </summary>
        public void AddToParent(string key)
        {
            if (Parent.Table != null)
            {
                Parent.Table[key] = Current;
            }
            else
            {
                ParentList().Add(Current);
            }
        }

        #endregion

        #region walking the model

        /// <summary>
        /// Back to the object above; at the root the root stays current.
        /// </summary>
        public void MoveToParent()
        {
            if (_path.Count > 1)
            {
                _path.RemoveAt(_path.Count - 1);
            }
        }

        public void MoveToRoot()
        {
            _path.Clear();
            _path.Add(new Frame(_root));
        }

        /// <summary>
        /// The first object of the current object's list context becomes current (null where the list is empty).
        /// </summary>
        public void MoveToFirstChild()
        {
            var list = Top.List ?? new ArrayList();
            _path.Add(new Frame(list.Count > 0 ? list[0] : null) { Siblings = list, Index = 0 });
        }

        /// <summary>
        /// The next object of the list the current object was reached through becomes current (null past its end).
        /// </summary>
        public void MoveToNext()
        {
            var top = Top;
            var siblings = top.Siblings ?? new ArrayList();
            var index = top.Index + 1;
            _path[_path.Count - 1] = new Frame(index < siblings.Count ? siblings[index] : null) { Siblings = siblings, Index = index };
        }

        /// <summary>
        /// Whether the walk stands on an object, i.e. did not go past the end of its list.
        /// </summary>
        public bool HasNext()
        {
            return Current != null;
        }

        public bool HasEntryInTable(string key)
        {
            return Top.Table != null && Top.Table.Contains(key);
        }

        /// <summary>
        /// The object of the current object's table context under the key becomes current.
        /// </summary>
        public void MoveToTableChild(string key)
        {
            _path.Add(new Frame(HasEntryInTable(key) ? Top.Table[key] : null));
        }

        /// <summary>
        /// The value of the current object's property of that name as text; null where there is no object or property.
        /// </summary>
        public string GetPropertyValue(string propertyName)
        {
            var current = Current;
            var property = current?.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            return property?.GetValue(current, null)?.ToString();
        }

        #endregion

        private Frame Top => _path[_path.Count - 1];

        private Frame Parent
        {
            get
            {
                if (_path.Count < 2)
                {
                    throw new InvalidOperationException("The current object of the document model has no object above it.");
                }
                return _path[_path.Count - 2];
            }
        }

        private IList ParentList()
        {
            return Parent.List ?? throw new InvalidOperationException("No list of the object above the current one was chosen.");
        }

        private IDictionary ParentTable()
        {
            return Parent.Table ?? throw new InvalidOperationException("No table of the object above the current one was chosen.");
        }

        /// <summary>
        /// The value of the object's property or field of that name; a null list or table is made and set first.
        /// </summary>
        private static object MemberValue(object owner, string name, Type kind)
        {
            if (owner == null)
            {
                return null;
            }
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            var type = owner.GetType();
            var property = type.GetProperty(name, flags);
            var field = property == null ? type.GetField(name, flags) : null;
            var memberType = property?.PropertyType ?? field?.FieldType;
            if (memberType == null || !kind.IsAssignableFrom(memberType) && !memberType.IsAssignableFrom(kind == typeof(IList) ? typeof(ArrayList) : typeof(Hashtable)))
            {
                throw new ArgumentException(type.Name + " has no list or table " + name, nameof(name));
            }
            var value = property != null ? property.GetValue(owner, null) : field.GetValue(owner);
            if (value == null)
            {
                value = memberType.IsInterface || memberType.IsAbstract
                    ? (kind == typeof(IList) ? new ArrayList() : new Hashtable())
                    : Activator.CreateInstance(memberType);
                if (property != null)
                {
                    property.SetValue(owner, value, null);
                }
                else
                {
                    field.SetValue(owner, value);
                }
            }
            return value;
        }

        private sealed class Frame
        {
            public Frame(object node)
            {
                Node = node;
            }

            public object Node { get; }

            public IList List { get; set; }

            public IDictionary Table { get; set; }

            /// <summary>The list the object was reached through, and its place in it.</summary>
            public IList Siblings { get; set; }

            public int Index { get; set; }
        }
    }
}
