using System.Collections.Generic;
using Microsoft.Cci;

namespace Garletor.Core.PluginFramework.Build
{
	/// <summary>
	/// Contains information on an extension
	/// </summary>
	public class ExtensionInfo
	{
		private INamedTypeDefinition _extensionType;
		private ICustomAttribute _extensionAttribute;
		private IList<ICustomAttribute> _auxiliaryExtensionAttributes;

		/// <summary>
		/// Constructs a new instance
		/// </summary>
		/// <param name="extensionType">the type declaring an extensions</param>
		/// <param name="extensionAttribute">the extension attribute</param>
		public ExtensionInfo(INamedTypeDefinition extensionType, ICustomAttribute extensionAttribute)
		{
			_extensionType = extensionType;
			_extensionAttribute = extensionAttribute;
			// Starts empty. Callers fill it after construction through the list returned by
			// AuxiliaryExtensionAttributes.
			_auxiliaryExtensionAttributes = new List<ICustomAttribute>(1);
		}

		/// <summary>
		/// Gets the specific type declaring an extension
		/// </summary>
		public INamedTypeDefinition ExtensionType
		{
			get
			{
				return _extensionType;
			}
		}

		/// <summary>
		/// Gets the extension attribute of an extension
		/// </summary>
		public ICustomAttribute ExtensionAttribute
		{
			get
			{
				return _extensionAttribute;
			}
		}

		/// <summary>
		/// Gets a list of custom attributes tagging this extension. Any attributes which declare a specific specialization of <see cref="T:Garletor.PluginFramework.ExtensionAttribute"/>
		/// will be contained within the list.
		/// </summary>
		public IList<ICustomAttribute> AuxiliaryExtensionAttributes
		{
			get
			{
				return _auxiliaryExtensionAttributes;
			}
		}
	}
}
