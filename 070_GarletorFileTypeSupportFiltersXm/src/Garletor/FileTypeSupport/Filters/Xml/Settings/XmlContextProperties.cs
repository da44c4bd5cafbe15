/*
 * Holds the context items a rule attaches, the index of the item that marks the structure, and two
 * flags, and moves them to and from a settings bundle by fixed key names. ResetToDefaults, Read
 * and Save all use the same defaults: an empty list, index -1, display name off and inheritance
 * on. A change to one default should be made in all three. Equality compares the items in order,
 * together with the three scalars.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// The contexts a rule gives the paragraphs of the elements it selects. The item at
	/// StructureContextIndex (if any) also becomes the paragraph's structure.
	/// </summary>
	public class XmlContextProperties : ISettingsClass
	{
		/// <summary>
		/// Read and Save look up each property by these keys, so both must use the same key for a
		/// property.
		/// </summary>
		private const string SettingItems = "Items";
		private const string SettingStructureContextIndex = "StructureIndex";
		private const string SettingMustUseDisplayName = "UseDisplayName";
		private const string SettingInheritContextFromParent = "Inherit";

		public XmlContextProperties()
		{
			ResetToDefaults();
		}

		public List<XmlContextInfo> Items { get; set; }

		/// <summary>
		/// -1 when no item is the structure.
		/// </summary>
		public int StructureContextIndex { get; set; }

		public bool MustUseDisplayName { get; set; }

		public bool InheritContextFromParent { get; set; }

		public void ResetToDefaults()
		{
			Items = new List<XmlContextInfo>();
			StructureContextIndex = -1;
			MustUseDisplayName = false;
			InheritContextFromParent = true;
		}

		public void Read(IValueGetter valueGetter)
		{
			Items = valueGetter.GetCompositeList(SettingItems, new List<XmlContextInfo>());
			// The fallbacks are the constants from ResetToDefaults, not the current property
			// values as in XmlNamespaceSettings.Read.
			StructureContextIndex = valueGetter.GetValue(SettingStructureContextIndex, -1);
			MustUseDisplayName = valueGetter.GetValue(SettingMustUseDisplayName, false);
			InheritContextFromParent = valueGetter.GetValue(SettingInheritContextFromParent, true);
		}

		public void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingItems, Items, new List<XmlContextInfo>());
			valueProcessor.Process(SettingStructureContextIndex, StructureContextIndex, -1);
			valueProcessor.Process(SettingMustUseDisplayName, MustUseDisplayName, false);
			valueProcessor.Process(SettingInheritContextFromParent, InheritContextFromParent, true);
		}

		public override bool Equals(object obj)
		{
			// Items are compared in list order with SequenceEqual, so the same contexts in another
			// order make the objects unequal; Items must not be null on either side.
			return obj is XmlContextProperties other
				&& other.Items.SequenceEqual(Items)
				&& other.StructureContextIndex == StructureContextIndex
				&& other.MustUseDisplayName == MustUseDisplayName
				&& other.InheritContextFromParent == InheritContextFromParent;
		}

		public override int GetHashCode()
		{
			// Hashing on the item count agrees with Equals, because two equal objects have
			// sequence-equal Items and so the same count.
			return Items.Count;
		}
	}
}
