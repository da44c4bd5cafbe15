/*
 * Page-item container for a group that is visited as a general page item and whose position can be
 * moved onto the topmost text frame it holds. UpdateGroupCoords adds each text frame's offsets to
 * the group's own coordinates and keeps the frame with the smallest top value.
 */
using System;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CGroup : APageItemContainer
    {
        #region constructors

        public CGroup( StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }
        #endregion constructors
        #region Visitor implementation
        public override void Accept(IVisitor visitor)
        {
            visitor.VisitPageItem(this);
        }
        #endregion
        #region public methods

        /// <summary>
        /// Method to update the x-cordinate and y-cordinate of the group object based on the textframes inside it 
        /// </summary>
        public void UpdateGroupCoords()
        {
            // Starting at MaxValue lets any finite top value from the first text frame replace it.
            Double GroupLeftPos = Double.MaxValue;
            Double GroupTopPos = Double.MaxValue;
            bool isTextFrameExistInGroup = false;
            foreach (object sItem in this.Items)
            {
                if (sItem is CTextFrame)
                {
                    CTextFrame textFrame = sItem as CTextFrame;
                    double XCordLeft = XCordinate + textFrame.XCordinate;
                    double YCordTop = YCordinate + textFrame.YCordinate;
                    // Strict less-than keeps the earlier frame on equal tops; e.g. group at
                    // (10,20) with frames at (5,3) then (1,3) gives (15,23).
                    if (YCordTop < GroupTopPos)
                    {
                        GroupLeftPos = XCordLeft;
                        GroupTopPos = YCordTop;
                        isTextFrameExistInGroup = true;
                    }                   
                }
            }
            // With no text frame among the items, the group's coordinates stay unchanged.
            if (isTextFrameExistInGroup)
            {
                XCordinate = GroupLeftPos;
                YCordinate = GroupTopPos;
            }
        }
        #endregion

        protected override string GetPageItemType()
        {
            return "group";
        }
    }
}
