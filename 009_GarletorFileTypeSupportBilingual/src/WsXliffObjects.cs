/*
 * Holds the data read from one trans-unit: its properties, the source and target content, and
 * markup segments that fall before or after it. Status and translation-type strings are mapped to
 * a confirmation level and an origin string by case-sensitive comparison. Each markup segment is
 * filed as leading or trailing by comparing its id with the raw unit id. isInSameParagraph uses
 * those markup lists and the unit flags to decide whether two consecutive units may be merged into
 * one paragraph.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Bilingual.WsXliff
{
    public class TransUnit
    {
        private string id;
        private string datatype;
        private bool translateNo;
        private float tmScore;
        private string translationType;
        private bool guaranteedMatch;
        private int wordCount;
        private int maxTargetLength;
        private bool locked;
        private string translationStatus;
        private bool boundarySegment;
        private string aisSrcPath;
        private string aisTrgPath;
        /// <summary>
        /// Mixed-type content lists with no setter; items are only appended, through
        /// AddToSource/AddToTarget or the list returned by the getter.
        /// </summary>
        private List<Object> source = new List<Object>();
        private List<Object> target = new List<Object>();
        private List<MarkupSeg> leadingMarkups = new List<MarkupSeg>();
        private List<MarkupSeg> trailingMarkups = new List<MarkupSeg>();
        private string note;

        private string idPresentation;   // for xliff file containing leading zeros in ids, use this id for presentation

        public string Id
        {
            get { return idPresentation; }
            set
            {
                // The raw id is kept for the ordinal comparison in setMarkupSegment, while the
                // getter returns the stripped form. For example, "0012" presents as "12", and an
                // id made only of zeros such as "000" presents as an empty string.
                id = value;
                // remove leading zeros
                idPresentation = Regex.Replace(value, @"^0*", "");
            }
        }
        
        public string Datatype
        {
            get { return datatype; }
            set { datatype = value; }
        }
        public bool TranslateNo
        {
            get { return translateNo; }
            set { translateNo = value; }
        }
        public float TmScore
        {
            get { return tmScore; }
            set { tmScore = value; }
        }
        public string TranslationType
        {
            get { return translationType; }
            set { translationType = value; }
        }
        public bool GuaranteedMatch
        {
            get { return guaranteedMatch; }
            set { guaranteedMatch = value; }
        }
        public int WordCount
        {
            get { return wordCount; }
            set { wordCount = value; }
        }
        public int MaxTargetLength
        {
            get { return maxTargetLength; }
            set { maxTargetLength = value; }
        }
        public bool Locked
        {
            get { return locked; }
            set { locked = value; }
        }
        public string TranslationStatus
        {
            get { return translationStatus; }
            set { translationStatus = value; }
        }
        public bool BoundarySegment
        {
            get { return boundarySegment; }
            set { boundarySegment = value; }
        }
        public string AisSrcPath
        {
            get { return aisSrcPath; }
            set { aisSrcPath = value; }
        }
        public string AisTrgPath
        {
            get { return aisTrgPath; }
            set { aisTrgPath = value; }
        }
        
        public List<Object> Source
        {
            get { return source; }
            
        }
        public List<Object> Target
        {
            get { return target; }
        }
        public List<MarkupSeg> LeadingMarkups
        {
            get { return leadingMarkups; }
        }
        public List<MarkupSeg> TrailingMarkups
        {
            get { return trailingMarkups; }
        }
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        public String SegDocId { get; set; }

        public void AddToSource(Object item)
        {
            source.Add(item);
        }

        public void AddToTarget(Object item)
        {
            target.Add(item);
        }

        /// <summary>
        /// An empty or null status gives Draft, unless the type is "placeholders_only", which
        /// leaves Unspecified. Any status other than the three matched ones also gives Unspecified.
        /// </summary>
        public Garletor.Core.Globalization.ConfirmationLevel ws2RivelinStatus()
        {
            ConfirmationLevel rtn = ConfirmationLevel.Unspecified;
            if (string.IsNullOrEmpty(translationStatus))
            {
                if (translationType == null || !translationType.Equals("placeholders_only"))
                {
                    rtn = ConfirmationLevel.Draft;
                }
                
            }
            else if (translationStatus.Equals("pending") )
            {
                rtn = ConfirmationLevel.Translated;
            }
            else if (translationStatus.Equals("finished") )
            {
                rtn = ConfirmationLevel.ApprovedTranslation;
            }
            else if (translationStatus.Equals("rejected"))
            {
                rtn = ConfirmationLevel.RejectedTranslation;
            }
            return rtn; 
        }

        /// <summary>
        /// A null type defaults to "tm", and any type string that is not matched below, including
        /// one that differs only in case, gives "unknown".
        /// </summary>
        public string ws2RivelinTranslationType()
        {
            string rtn;
            if (translationType == null)
            {
                rtn = "tm";     // default to "tm"
            }
            else if (translationType.Equals("placeholders_only"))
            {
                rtn = "not-translated";
            }
            else if (translationType.Equals("manual_translation"))
            {
                rtn = "interactive";
            }
            else if (translationType.Equals("machine_translation_mt"))
            {
                rtn = "mt";
            }
            else if (translationType.Equals("machine_translation"))
            {
                rtn = "auto-aligned";
            }
            else if (translationType.Equals("exact"))
            {
                rtn = "auto-propagated";    
            }
            else
            {
                rtn = "unknown";
            }
            return rtn;
        }

        /// <summary>
        /// Comparison is ordinal against the raw id, so it orders by characters and not by number.
        /// Markup "0009" against unit "0010" is leading, but markup "9" against unit "10" is
        /// trailing, because '9' sorts after '1'. An id equal to the unit id also goes to trailing,
        /// and a null markup id sorts before any non-null id, so it is leading.
        /// </summary>
        public void setMarkupSegment(MarkupSeg markupSeg)
        {
            if (String.CompareOrdinal(markupSeg.Id, id) < 0 )
            {
                leadingMarkups.Add(markupSeg);
            }
            else
            {
                trailingMarkups.Add(markupSeg);
            }
        }

        /// <summary>
        /// Returns true only when every test passes: neither unit is marked translate-no, neither
        /// is locked when lockType is "Static", the next unit is not a boundary, neither has a
        /// target length limit, and no markup sits between the two units. With any other lockType
        /// the lock flags are ignored.
        /// </summary>
        public bool isInSameParagraph(TransUnit nextTu, string lockType)
        {
            if (this.translateNo || nextTu.TranslateNo)
            {
                return false;
            }
            if (lockType.Equals("Static"))
            {
                if (this.locked || nextTu.Locked)
                {
                    return false;
                }
            }
            if (nextTu.BoundarySegment )
            {
                return false;
            }
            // A length limit on either unit keeps the two units in separate paragraphs.
            if (this.maxTargetLength > 0 || nextTu.maxTargetLength > 0)
            {
                return false;
            }
            // Only markup between the two units is checked, meaning this unit's trailing list and
            // the next unit's leading list. This unit's leading markup and the next unit's
            // trailing markup do not affect the result.
            if (this.trailingMarkups.Count == 0 && nextTu.leadingMarkups.Count == 0)
            {
                return true;
            }
            return false;
        }

    }
    public class Tag
    {
        private string id;
        private string orgTag;
        private string text;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string OrgTag
        {
            get { return orgTag; }
            set { orgTag = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }

    /// <summary>
    /// The id is compared with a trans-unit's raw id in setMarkupSegment to decide whether this
    /// markup goes before or after that unit.
    /// </summary>
    public class MarkupSeg
    {
        private string id;
        private string markupText;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string MarkupText
        {
            get { return markupText; }
            set { markupText = value; }
        }
    }
}
