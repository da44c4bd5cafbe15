// Stand-in for Spring.Context.Support.XmlApplicationContext (Spring.NET): reads <objects> definition files and builds
// the objects they define. An <object> has an id (or name), a type "Namespace.Type, Assembly" and singleton="true" (the
// default) or "false"; it is built with its <constructor-arg> elements in order and then given its <property>
// elements. An argument or property takes a value (attribute or <value> element, converted to the parameter's or
// property's type), a ref to another object or a nested <object>.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Spring.Context.Support
{
	/// <summary>
	/// Builds the defined objects on demand and keeps each singleton by name for later calls.
	/// Spring.NET creates every non-lazy singleton while the context is constructed, but this stub
	/// builds each object only on its first GetObject, so a failing definition shows up there
	/// instead.
	/// </summary>
	public class XmlApplicationContext : IApplicationContext
	{
		private readonly Dictionary<string, XElement> _definitions = new Dictionary<string, XElement>();
		private readonly Dictionary<string, object> _singletons = new Dictionary<string, object>();
		private readonly object _lock = new object();

		/// <summary>
		/// Reads every definition file; a later file's definition replaces an earlier one of the same name.
		/// </summary>
		public XmlApplicationContext(string[] configurationLocations)
		{
			if (configurationLocations == null)
			{
				throw new ArgumentNullException(nameof(configurationLocations));
			}
			foreach (var location in configurationLocations)
			{
				foreach (var definition in XDocument.Load(location).Root.Elements().Where(e => e.Name.LocalName == "object"))
				{
					var name = (string)definition.Attribute("id") ?? (string)definition.Attribute("name");
					if (string.IsNullOrEmpty(name))
					{
						throw new InvalidOperationException("An object definition in " + location + " has no id");
					}
					_definitions[name] = definition;
				}
			}
		}

		public object GetObject(string name, Type requiredType)
		{
			if (name == null)
			{
				throw new ArgumentNullException(nameof(name));
			}
			XElement definition;
			if (!_definitions.TryGetValue(name, out definition))
			{
				// Spring.NET throws NoSuchObjectDefinitionException for an unknown name, where
				// this stub throws InvalidOperationException.
				throw new InvalidOperationException("No object named '" + name + "' is defined");
			}
			var result = GetObject(name, definition, new HashSet<string>());
			if (requiredType != null && result != null && !requiredType.IsInstanceOfType(result))
			{
				// Spring.NET throws ObjectNotOfRequiredTypeException for this case, where this
				// stub throws InvalidCastException.
				throw new InvalidCastException("Object '" + name + "' is a " + result.GetType() + ", not a " + requiredType);
			}
			return result;
		}

		private object GetObject(string name, XElement definition, HashSet<string> building)
		{
			bool singleton = !string.Equals((string)definition.Attribute("singleton"), "false", StringComparison.OrdinalIgnoreCase);
			lock (_lock)
			{
				object existing;
				if (singleton && _singletons.TryGetValue(name, out existing))
				{
					return existing;
				}
				if (!building.Add(name))
				{
					throw new InvalidOperationException("Object '" + name + "' refers to itself");
				}
				var result = Build(definition, building);
				building.Remove(name);
				if (singleton)
				{
					_singletons[name] = result;
				}
				return result;
			}
		}

		private object Build(XElement definition, HashSet<string> building)
		{
			var typeName = (string)definition.Attribute("type");
			var type = Type.GetType(typeName, true);
			var arguments = definition.Elements().Where(e => e.Name.LocalName == "constructor-arg").ToList();
			var constructor = type.GetConstructors()
				.Where(c => c.GetParameters().Length == arguments.Count)
				.OrderByDescending(c => c.GetParameters().Count(p => p.ParameterType != typeof(string)))
				.FirstOrDefault(c => CanTake(c.GetParameters(), arguments));
			if (constructor == null)
			{
				throw new InvalidOperationException(type + " has no constructor for " + arguments.Count + " argument(s)");
			}
			var parameters = constructor.GetParameters();
			var values = arguments.Select((a, i) => Resolve(a, parameters[i].ParameterType, building)).ToArray();
			var result = constructor.Invoke(values);

			foreach (var property in definition.Elements().Where(e => e.Name.LocalName == "property"))
			{
				var propertyName = (string)property.Attribute("name");
				var info = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
				if (info == null || !info.CanWrite)
				{
					throw new InvalidOperationException(type + " has no writable property " + propertyName);
				}
				info.SetValue(result, Resolve(property, info.PropertyType, building), null);
			}
			return result;
		}

		/// <summary>
		/// Arguments given as references or nested objects fit any parameter; values must convert to it.
		/// </summary>
		private static bool CanTake(ParameterInfo[] parameters, List<XElement> arguments)
		{
			for (int i = 0; i < parameters.Length; i++)
			{
				var text = ValueText(arguments[i]);
				if (text != null && !CanConvert(text, parameters[i].ParameterType))
				{
					return false;
				}
			}
			return true;
		}

		private object Resolve(XElement holder, Type targetType, HashSet<string> building)
		{
			var reference = (string)holder.Attribute("ref") ?? (string)Child(holder, "ref")?.Attribute("object");
			if (reference != null)
			{
				XElement definition;
				if (!_definitions.TryGetValue(reference, out definition))
				{
					throw new InvalidOperationException("No object named '" + reference + "' is defined");
				}
				return GetObject(reference, definition, building);
			}
			var nested = Child(holder, "object");
			if (nested != null)
			{
				return Build(nested, building);
			}
			return Convert(ValueText(holder), targetType);
		}

		private static XElement Child(XElement holder, string localName)
		{
			return holder.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
		}

		private static string ValueText(XElement holder)
		{
			return (string)holder.Attribute("value") ?? Child(holder, "value")?.Value;
		}

		private static bool CanConvert(string text, Type type)
		{
			try
			{
				Convert(text, type);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static object Convert(string text, Type type)
		{
			if (type == typeof(string) || type == typeof(object))
			{
				return text;
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, text, true);
			}
			if (type == typeof(Type))
			{
				return Type.GetType(text, true);
			}
			return TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.InvariantCulture, text);
		}
	}
}
