/*
 * Marks cross-reference sources and their building blocks in the shared list of IcmlParts as items
 * are parsed. Between a CrossReferenceSourceStart and its end, it asks the parser to delay output.
 * At the end, it appends the TagParser's current CrossRefValue as a value attribute to the nearest
 * preceding source start. It follows the TagParser's IsInCrossReferenceFormat flag, adding
 * <buildingblocks> when the flag turns on and </buildingblocks> when it turns off. Each building
 * block becomes either text or a self-closing buildingblock tag. MoveTags leaves the list
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using System.Globalization;


namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    internal sealed class CrossRefHandler : IParserFeatureHandler
    {
        #region Private members

        private readonly List<IcmlParts> list;
        private readonly TagParser tagParser;
        /// <summary>
        /// Last observed value of tagParser.IsInCrossReferenceFormat; comparing the two detects
        /// when the format begins or ends.
        /// </summary>
        private bool isInCrossRefFormat;
        /// <summary>
        /// True from a CrossReferenceSourceStart until its end, so the source's items stay in the
        /// list until the value attribute can be added.
        /// </summary>
        private bool isNeedDelayForCrossRefSource;

        #endregion
            
        #region Constructors
        
        public CrossRefHandler(List<IcmlParts> list, TagParser tagParser)
        {
            isInCrossRefFormat = false;
            isNeedDelayForCrossRefSource = false;
            this.list = list;
            this.tagParser = tagParser;
        }
     
        #endregion

        #region Public members
        
        public bool NeedDelay
        {
            get { return isNeedDelayForCrossRefSource; }
        }
        
        private int Count
        {
            get { return list.Count; }
        }
        
        public void CheckState(IcmlParts item)
        {
            if (item.Tag.IcmlTag == IcmlTags.CrossReferenceSourceStart)
            {
                isNeedDelayForCrossRefSource = true;
            }

            if (item.Tag.IcmlTag == IcmlTags.CrossReferenceSourceEnd)
            {
                isNeedDelayForCrossRefSource = false;
                ProcessCrossRefValues();
            }

            if (tagParser.IsInCrossReferenceFormat && !isInCrossRefFormat)
            {
                isInCrossRefFormat = true;
                TagInfo tag = new TagInfo();
                tag.Text = "<buildingblocks>";
                tag.Name = "<buildingblocks>";
                tag.IcmlTag = IcmlTags.BuildingBlocksStart;
                // Inserted at Count - 1, ahead of the list's last item.
                AddOnPosition(Count - 1, TypeOutput.StructureTag, tag);
            }

            // Runs for every item, so the closing tag is added as soon as the parser leaves the
            // format.
            CheckBuildingBlocks();

            if (item.Tag.IcmlTag == IcmlTags.BuildingBlock)
            {
                if (StringHelper.AttributeValue(item.Tag.Text, "BlockType") == "CustomStringBuildingBlock")
                {
                    // A custom-string block becomes a plain text item holding its converted
                    // CustomText.
                    item.Tag.Text = IcmlToFramework.ConvertAttribute(StringHelper.AttributeValue(item.Tag.Text, "CustomText"));
                    item.Type = TypeOutput.Text;
                    item.Tag.StoreTextInMetadata = true;
                }
                else
                {
                    item.Tag.StoreTextInMetadata = true;
                    // Other blocks keep only the type prefix; for example, BlockType
                    // "XBuildingBlock" gives Name "X", and TagContentFormat adds the suffix back
                    // on output.
                    item.Tag.Name = StringHelper.AttributeValue(item.Tag.Text, "BlockType").Replace("BuildingBlock", String.Empty);
                    item.Tag.TagContentFormat = "<buildingblock type=\"{0}BuildingBlock\"/>";
                }
            }
        }
        
        public void MoveTags(bool isEnded)
        {
        }

        /// <summary>
        /// Public so the manager can close the range outside CheckState. With an empty list it
        /// appends the tag, because inserting at Count - 1 needs a count of at least one.
        /// </summary>
        public void CheckBuildingBlocks()
        {
            if (!tagParser.IsInCrossReferenceFormat && isInCrossRefFormat)
            {
                isInCrossRefFormat = false;
                TagInfo tag = new TagInfo();
                tag.Text = "</buildingblocks>";
                tag.Name = "</buildingblocks>";
                tag.IcmlTag = IcmlTags.BuildingBlocksEnd;
                if (Count > 0)
                {
                    AddOnPosition(Count - 1, TypeOutput.StructureTag, tag);
                }
                else
                {
                    Add(TypeOutput.StructureTag, tag);
                }

            }
        }
        
        private void ProcessCrossRefValues()
        {
            // Only the latest source start receives the value; the backward scan returns at the
            // first match.
            string value = IcmlToFramework.CreateValueAttribute(tagParser.CrossRefValue);
            for (int position = Count - 1; position >= 0; position--)
            {
                if (list[position].Tag.IcmlTag == IcmlTags.CrossReferenceSourceStart)
                {
                    list[position].Tag.Text = string.Format(CultureInfo.InvariantCulture, "{0} value=\"{1}\"", list[position].Tag.Text, value);
                    return;
                }
            }
        }
        
        private void AddOnPosition(int position, TypeOutput type, TagInfo tag)
        {
            IcmlParts itemToAdd = new IcmlParts(type, tag);
            list.Insert(position, itemToAdd);
        }
        
        private void Add(TypeOutput type, TagInfo tag)
        {
            AddOnPosition(Count, type, tag);
        }
        #endregion
    }
}
