using System;
using System.Collections;

using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.FormattingWrapper;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    /// <summary>
    /// This class holds the information of HeaderFooter that need to written into target workbook.
    /// </summary>
    public class HeaderFooterSummayWrapper : BaseComponentWrapper
    {
        #region Declaration

        /// <summary>
        /// This is the string, holds the information that target source is a left type.
        /// </summary>
        private string _segment;

        /// <summary>
        /// This object holds all information that need to written into target file.
        /// </summary>
        private ArrayList _contentStreamCollection;

        /// <summary>
        /// This object holds information  that need to written into target file.
        /// </summary>
        private HeaderFooterSummay _headerFooterSummay;

        /// <summary>
        /// flag is true if there is any differenct is present in header and footer.
        /// </summary>
        private bool _fontColorFlag;

        /// <summary>
        /// true if header.
        /// </summary>
        private bool _isHeader;
        #endregion

        #region Properties

        /// <summary>
        /// This method gets or sets the Segment property.
        /// </summary>
        public string Segment
        {
            get
            {
                return _segment;
            }
            set
            {
                _segment = value;
            }
        }

        /// <summary>
        /// This method gets or sets the _contentStreamCollection.
        /// </summary>
        public ArrayList ContentStreamCollection
        {
            get
            {
                return _contentStreamCollection;
            }
            set
            {
                _contentStreamCollection = value;
            }
        }

        /// <summary>
        /// This method gets or sets the HeaderFooterSummay.
        /// </summary>
        public HeaderFooterSummay HeaderFooterSummay
        {
            get
            {
                return _headerFooterSummay;
            }
            set
            {
                _headerFooterSummay = value;
            }
        }

        /// <summary>
        /// Set to true if header else false.
        /// </summary>
        public bool IsHeader
        {
            set
            {
                _isHeader = value;
            }
        }

        #endregion

        /// <summary>
        /// This method accept the IExcelBuildOutputVisitor to write the other 
        /// componentwrapper object.
        /// </summary>
        /// <param name="wrapperVisitor">
        /// Type of ExcelBuildOutputVisitor that will accept internally. 
        /// </param>
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitHeaderFooterSummary(this);
            }
        }

        /// <summary>
        /// This method accept the IDualVisitor to write the other 
        /// componentwrapper object.
        /// </summary>
        /// <param name="dualVisitor">
        /// Type of IDualVisitor that will accept internally. 
        /// </param>
        /// <param name="trgHFSummaryWrapper">
        /// Type of IExcelLogicalMarkup that will accept internally. 
        /// </param>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgHFSummaryWrapper)
        {
            if (dualVisitor != null)
            {
                dualVisitor.VisitHeaderFooterSummary(this, trgHFSummaryWrapper);
            }
        }

        /// <summary>
        /// This method removes the default and repeated formatting from the paragraph run.
        /// </summary>
        /// <param name="defaultCharProperty">
        /// Type of CharPropertyWrapper.
        /// </param>        
        /// <param name="targetParagraphRun">
        /// Type of ArrayList.
        /// </param>
        public void RemoveDefaultFormatting(CharPropertyWrapper defaultCharProperty, ArrayList targetParagraphRun)
        {
            // Holds the style of the previous run once the first CharPropertyWrapper has been
            // seen; null means no run has been handled yet.
            CellStyleFormattingWrapper tempPhyStyle = null;
            // The rebuilt run list. Every CharPropertyWrapper is added here as a fresh copy, so
            // the loop changes the copies and leaves the wrappers the caller passed in untouched.
            ArrayList tempTargetParagraphRun = new ArrayList();

            // iterate all the struturestream wrapper
            // below loop is enough to remove the default formatting and repated formatting informations.
            for (int index = 0; index <= targetParagraphRun.Count - 1; index++)
            {
                // The type is matched by its simple name, so a subclass of CharPropertyWrapper
                // falls to the else branch and is passed through unchanged.
                if (targetParagraphRun[index].GetType().Name.Equals("CharPropertyWrapper"))
                {
                    // Adding the struture wrapper object to the temp property.
                    CopyCellStyleToTemp(tempTargetParagraphRun, ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle);

                    // prev CellStyele is null then set the current property to prev
                    // and set the current proerty to null.
                    if (tempPhyStyle == null)
                    {
                        // Reading tempTargetParagraphRun[index] only works because both lists grow
                        // by exactly one item per pass. The copy is always appended just before
                        // this read, so it sits at the same index as its source.
                        tempPhyStyle = ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle;

                        // if default and current cell style are same then make current property to default.
                        if (IsEqual(defaultCharProperty.CellStyle, ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle))
                        {
                            ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle = new CellStyleFormattingWrapper();
                        }
                    }
                    else
                    {
                        // prev cell style is same for current cell style then revert to default.
                        if (IsEqual(tempPhyStyle, ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle))
                        {
                            // The previous style is cloned before the current one is replaced. A
                            // run equal to the previous one resets to an empty style, and the next
                            // run must still compare against the real values.
                            tempPhyStyle = ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle.Clone();
                            ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle = new CellStyleFormattingWrapper();
                        }
                            // if the current cell style is same as default then revert to default 
                        else if (IsEqual(defaultCharProperty.CellStyle, ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle))
                        {
                            // A run that matches the default keeps its other properties, but its
                            // font name becomes "-". ReplaceRepeatedInfo treats "-" as matching a
                            // null previous font name.
                            tempPhyStyle = ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle.Clone();
                            ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle.FontName = "-";
                        }

                            // if the font are different except that is default.
                        else
                        {
                            // The runs differ from both the previous run and the default. Only the
                            // font name is reset to "-", and only when it equals the default font
                            // name.
                            tempPhyStyle = ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle.Clone();

                            // if the cell name default then revert the property to default.
                            if (((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle.FontName == defaultCharProperty.CellStyle.FontName)
                            {
                                ((CharPropertyWrapper)tempTargetParagraphRun[index]).CellStyle.FontName = "-";
                            }
                        }
                    }
                }
                else
                {
                    // Any item that is not a CharPropertyWrapper keeps its place in the rebuilt
                    // list.
                    tempTargetParagraphRun.Add(targetParagraphRun[index]);
                }
            }

            // Removing the each object
            targetParagraphRun.Clear();
            // The caller's list is refilled in place, so everything that holds a reference to it
            // sees the filtered runs. On an empty list the result stays empty.
            targetParagraphRun.AddRange(tempTargetParagraphRun);
        }

        /// <summary>
        /// This method removes repeated format information.
        /// </summary>
        /// <param name="defaultCharProperty">
        /// Type of CharPropertyWrapper.
        /// </param>        
        /// <param name="targetParagraphRun">
        /// Type of ArrayList.
        /// </param>
        internal void RemoveRepeatedFormatttingInfo(CharPropertyWrapper defaultCharProperty, ArrayList targetParagraphRun)
        {
            // Holds a clone of the previous run's style, taken before ReplaceRepeatedInfo nulls
            // out its repeated fields, so the next comparison uses the full values.
            CellStyleFormattingWrapper currentCellFormat = null;

            // Reset on each call. While it stays false, runs that use the default font color have
            // that color cleared.
            _fontColorFlag = false;
            for (int index = 0; index <= targetParagraphRun.Count - 1; index++)
            {
                if (targetParagraphRun[index].GetType().Name.Equals("CharPropertyWrapper"))
                {
                    if (currentCellFormat == null)
                    {
                        // The checked blocks only contain comparisons and assignments, so no
                        // arithmetic overflow can be raised inside them.
                        checked
                        {
                            currentCellFormat = ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.Clone();

                            //check for font color.
                            if (currentCellFormat.FontColor != defaultCharProperty.CellStyle.FontColor)
                            {
                                // The first run has a non-default color, so later runs keep their
                                // colors unless they repeat the previous run's color.
                                _fontColorFlag = true;
                            }
                            else
                            {
                                ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontColor = null;
                            }
                        }
                    }
                    else
                    {
                        CellStyleFormattingWrapper nextCellFormat = ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.Clone();
                        checked
                        {
                            // check for font color
                            if (((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontColor == defaultCharProperty.CellStyle.FontColor && !_fontColorFlag)
                            {
                                ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontColor = null;
                            }
                            else
                            {
                                // Once any run differs from the default color, a later
                                // default-colored run keeps its color, so it can switch the text
                                // back visibly.
                                _fontColorFlag = true;
                                if ((currentCellFormat.FontColor == ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontColor))
                                {
                                    ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontColor = null;
                                }
                                else if (((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontColor == defaultCharProperty.CellStyle.FontColor)
                                {
                                    // A return to the default color ends the colored stretch.
                                    // After this, further default-colored runs are cleared again.
                                    _fontColorFlag = false;
                                }
                            }
                        }

                        // The first run never reaches this call, so only its font color is
                        // trimmed. Its other properties stay in full as the baseline.
                        ReplaceRepeatedInfo(currentCellFormat, ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle);

                        // set the current format
                        currentCellFormat = nextCellFormat;
                    }
                }
            }

            // Font size is handled in its own pass, after color and the other repeated properties
            // have been reduced.
            CheckFontSize(defaultCharProperty, targetParagraphRun);
        }

        /// <summary>
        /// This method compares the whether the passed cellStyle are equals.
        /// </summary>
        /// <returns>
        /// Boolean
        /// </returns>
        /// <param name="PhyCellStyle">
        /// Type of CellStyleFormattingWrapper.
        /// </param>
        /// <param name="CurrentPhyCellStyle">
        /// Type of CellStyleFormattingWrapper.
        /// </param>
        private static bool IsEqual(CellStyleFormattingWrapper PhyCellStyle, CellStyleFormattingWrapper CurrentPhyCellStyle)
        {
            // A missing style never counts as equal, so a null default or previous style never
            // causes a run to be reset.
            if (PhyCellStyle == null || CurrentPhyCellStyle == null)
            {
                return false;
            }
            // Only these eight properties are compared. Spacing, tint, underline color, caps and
            // the rest do not affect equality.
            if ((PhyCellStyle.FontColor != CurrentPhyCellStyle.FontColor) ||
                (PhyCellStyle.FontName != CurrentPhyCellStyle.FontName) ||
                (PhyCellStyle.FontSize != CurrentPhyCellStyle.FontSize) ||
                (PhyCellStyle.IsBold != CurrentPhyCellStyle.IsBold) ||
                (PhyCellStyle.UnderLine != CurrentPhyCellStyle.UnderLine) ||
                (PhyCellStyle.IsItalic != CurrentPhyCellStyle.IsItalic) ||
                (PhyCellStyle.Strike != CurrentPhyCellStyle.Strike) ||
                (PhyCellStyle.Baseline != CurrentPhyCellStyle.Baseline))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// This method replaces the repeated information with NULL value.
        /// </summary>
        /// <returns>
        /// Void
        /// </returns>
        /// <param name="preCellStyleFormatting">
        /// Type of CellStyleFormattingWrapper.
        /// </param>
        /// <param name="currentCellStyleFormatting">
        /// Type of CellStyleFormattingWrapper.
        /// </param>
        private static void ReplaceRepeatedInfo(CellStyleFormattingWrapper preCellStyleFormatting, CellStyleFormattingWrapper currentCellStyleFormatting)
        {
            // The bold and italic values use three markers: null means unset, "on", and the string
            // "Null". The string "Null" means on, but already given by the previous run. It is a
            // different value from null.
            if (preCellStyleFormatting.FontColor == currentCellStyleFormatting.FontColor)
            {
                currentCellStyleFormatting.FontColor = null;
            }


            // Bold
            if ((preCellStyleFormatting.IsBold == currentCellStyleFormatting.IsBold) && currentCellStyleFormatting.IsBold == null)
            {
                // Both runs are unset, so the value stays null.
                currentCellStyleFormatting.IsBold = null;
            }
            else if ((preCellStyleFormatting.IsBold == currentCellStyleFormatting.IsBold) && currentCellStyleFormatting.IsBold == "on")
            {
                // Bold is repeated from the previous run, so it is marked "Null" instead of "on".
                // No second bold tag is needed, but the run is still known to be bold.
                currentCellStyleFormatting.IsBold = "Null";
            }
            else if ((preCellStyleFormatting.IsBold == "on") && currentCellStyleFormatting.IsBold == null)
            {
                // The previous run was bold and this one is unset, so an explicit "off" closes the
                // bold.
                currentCellStyleFormatting.IsBold = "off";
            }
            else if ((preCellStyleFormatting.IsBold == "off") && currentCellStyleFormatting.IsBold == null)
            {
                currentCellStyleFormatting.IsBold = null;
            }
            else if ((preCellStyleFormatting.IsBold == "Null") && currentCellStyleFormatting.IsBold == null)
            {
                // The previous run was "Null", meaning bold carried over, so an unset run must
                // still switch bold off.
                currentCellStyleFormatting.IsBold = "off";
            }

            // Italic
            if ((preCellStyleFormatting.IsItalic == currentCellStyleFormatting.IsItalic) && currentCellStyleFormatting.IsItalic == null)
            {
                currentCellStyleFormatting.IsItalic = null;
            }
            else if ((preCellStyleFormatting.IsItalic == currentCellStyleFormatting.IsItalic) && currentCellStyleFormatting.IsItalic == "on")
            {
                currentCellStyleFormatting.IsItalic = "Null";
            }
            else if ((preCellStyleFormatting.IsItalic == "on") && currentCellStyleFormatting.IsItalic == null)
            {
                currentCellStyleFormatting.IsItalic = "off";
            }
            else if ((preCellStyleFormatting.IsItalic == "off") && currentCellStyleFormatting.IsItalic == null)
            {
                currentCellStyleFormatting.IsItalic = null;
            }
            else if ((preCellStyleFormatting.IsItalic == "Null") && currentCellStyleFormatting.IsItalic == null)
            {
                currentCellStyleFormatting.IsItalic = "off";
            }

            // The font name is dropped only when it repeats (a null previous name against "-"
            // counts as a repeat) and neither bold nor italic needs to be written.
            if ((preCellStyleFormatting.FontName == currentCellStyleFormatting.FontName) || (preCellStyleFormatting.FontName == null && currentCellStyleFormatting.FontName == "-"))
            {
                if ((currentCellStyleFormatting.IsBold == "Null" || currentCellStyleFormatting.IsBold == null))
                {
                    if ((currentCellStyleFormatting.IsItalic == "Null" || currentCellStyleFormatting.IsItalic == null))
                    {
                        currentCellStyleFormatting.FontName = null;
                    }
                }
            }

            // The font name has changed and no bold or italic value is active, so bold is forced
            // to "off". This gives the changed font an attribute to be written with.
            if ((preCellStyleFormatting.FontName != currentCellStyleFormatting.FontName) && (currentCellStyleFormatting.FontName != null))
            {
                if ((currentCellStyleFormatting.IsBold == "Null" || currentCellStyleFormatting.IsBold == null))
                {
                    if ((currentCellStyleFormatting.IsItalic == "Null" || currentCellStyleFormatting.IsItalic == null))
                    {
                        currentCellStyleFormatting.IsBold = "off";
                    }
                }
            }

            // underline doesn't have name <u> html tag associated with it.

            // Strike
            if (preCellStyleFormatting.Strike == currentCellStyleFormatting.Strike)
            {
                // Unlike bold and italic, strike and baseline are simply cleared when they repeat.
                // A change back to unset is not marked.
                currentCellStyleFormatting.Strike = null;
            }

            // Baseline
            if (preCellStyleFormatting.Baseline == currentCellStyleFormatting.Baseline)
            {
                currentCellStyleFormatting.Baseline = null;
            }
        }

        /// <summary>
        /// This method removes repeated and default font size information.
        /// </summary>
        /// <param name="defaultCharProp">
        /// Type of CharPropertyWrapper.
        /// </param>        
        /// <param name="targetParagraphRun">
        /// Type of ArrayList.
        /// </param>
        private static void CheckFontSize(CharPropertyWrapper defaultCharProp, ArrayList targetParagraphRun)
        {
            CellStyleFormattingWrapper prevCellStyle = null;
            // Set while runs are at the default size, shown as 0. The flag lets later runs at the
            // default size also drop their size.
            bool bShowDefault = false;

            // if there is any different while removing the default then remove font size
            for (int index = 0; index <= targetParagraphRun.Count - 1; index++)
            {
                if (targetParagraphRun[index].GetType().Name.Equals("CharPropertyWrapper"))
                {
                    if (prevCellStyle == null)
                    {
                        prevCellStyle = ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.Clone();

                        checked
                        {
                            // A size of 0 already means "no size shown", so it starts a default
                            // stretch.
                            if (((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontSize == 0)
                            {
                                bShowDefault = true;
                            }
                            else if (((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontSize == defaultCharProp.CellStyle.FontSize)
                            {
                                // set to zero authere is difference in font size then we  will not be showing any font sizz info
                                ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontSize = 0;
                                bShowDefault = true;
                            }
                        }
                    }
                    else
                    {
                        CellStyleFormattingWrapper nextCellStyle = ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.Clone();
                        checked
                        {
                            if (bShowDefault && ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontSize != 0)
                            {
                                if (((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontSize == defaultCharProp.CellStyle.FontSize)
                                {
                                    ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontSize = 0;
                                }
                                else
                                {
                                    // A non-default size ends the default stretch, so this run
                                    // keeps its size.
                                    bShowDefault = false;
                                }
                            }
                            else if (((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontSize == defaultCharProp.CellStyle.FontSize)
                            {
                                // Reached only when the flag is off, or when this run's size is
                                // already 0. A default-sized run after a change keeps its size so
                                // the return is visible, and it restarts the stretch.
                                bShowDefault = true;
                            }
                            else if (prevCellStyle.FontSize == ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontSize)
                            {
                                ((CharPropertyWrapper)targetParagraphRun[index]).CellStyle.FontSize = 0;
                            }
                        }

                        prevCellStyle = nextCellStyle;
                    }
                }
            }
        }

        /// <summary>
        /// This method copy the object to the CharPropertyWrapper property .
        /// </summary>
        /// <returns>
        /// Void
        /// </returns>
        /// <param name="currentTargetParagraphRun">
        /// Type of ArrayList.
        /// </param>
        /// <param name="currentCellStyle">
        /// Type of CellStyleFormattingWrapper.
        /// </param>
        private static void CopyCellStyleToTemp(ArrayList currentTargetParagraphRun, CellStyleFormattingWrapper currentCellStyle)
        {
            // create struturestream wrapper object to assign to the temp property
            CharPropertyWrapper tempCharPropertyWrapper = new CharPropertyWrapper();

            // Adding the Cell struture wrapper object to the temp property.
            tempCharPropertyWrapper.CellStyle = new CellStyleFormattingWrapper();
            // Fields are copied one by one. Any property not listed here is left at the new
            // wrapper's default in the copy.
            tempCharPropertyWrapper.CellStyle.Baseline = currentCellStyle.Baseline;
            tempCharPropertyWrapper.CellStyle.BaselineOffset = currentCellStyle.BaselineOffset;
            tempCharPropertyWrapper.CellStyle.FontColor = currentCellStyle.FontColor;
            tempCharPropertyWrapper.CellStyle.FontTintColor = currentCellStyle.FontTintColor;
            tempCharPropertyWrapper.CellStyle.FontName = currentCellStyle.FontName;
            tempCharPropertyWrapper.CellStyle.FontSize = currentCellStyle.FontSize;
            tempCharPropertyWrapper.CellStyle.FontType = currentCellStyle.FontType;
            tempCharPropertyWrapper.CellStyle.IsBold = currentCellStyle.IsBold;
            tempCharPropertyWrapper.CellStyle.IsItalic = currentCellStyle.IsItalic;
            tempCharPropertyWrapper.CellStyle.Spacing = currentCellStyle.Spacing;
            tempCharPropertyWrapper.CellStyle.Strike = currentCellStyle.Strike;
            tempCharPropertyWrapper.CellStyle.UnderLine = currentCellStyle.UnderLine;
            tempCharPropertyWrapper.CellStyle.UnderLineColor = currentCellStyle.UnderLineColor;
            tempCharPropertyWrapper.CellStyle.CapsType = currentCellStyle.CapsType;
            tempCharPropertyWrapper.CellStyle.EqualizeCharHeight = currentCellStyle.EqualizeCharHeight;
            tempCharPropertyWrapper.CellStyle.FontType = currentCellStyle.FontType;

            // Appends exactly one item per call. RemoveDefaultFormatting relies on this to keep
            // indexes lined up.
            currentTargetParagraphRun.Add(tempCharPropertyWrapper);
        }

        /// <summary>
        /// This method return the start tag content of header footer.
        /// </summary>
        /// <returns>
        /// String - StarTagContent.
        /// </returns>
        public override string GetStartTagContent()
        {
            string tempSegm = null;
            //for start tag
            if (_isHeader)
            {
                // Segment must be non-null, or Equals throws. Any value other than "Left",
                // "Center" or "Right" leaves tempSegm null, and the result is just ">".
                if (Segment.Equals("Left"))
                {
                    tempSegm = "<leftheader";
                }
                else if (Segment.Equals("Center"))
                {
                    tempSegm = "<centerheader";
                }
                else if (Segment.Equals("Right"))
                {
                    tempSegm = "<rightheader";
                }
            }
            else
            {
                if (Segment.Equals("Left"))
                {
                    tempSegm = "<leftfooter";
                }
                else if (Segment.Equals("Center"))
                {
                    tempSegm = "<centerfooter";
                }
                else if (Segment.Equals("Right"))
                {
                    tempSegm = "<rightfooter";
                }
            }
            // Example: a left header gives "<leftheader>".
            return tempSegm + ">";
        }

        /// <summary>
        /// This method returns the start tag display text.
        /// </summary>
        /// <returns>
        /// String - StarTagDisplayText
        /// </returns>
        public override string GetStartTagDisplayText()
        {
            string tempSegm = null;
            //for start tag
            if (_isHeader)
            {
                if (Segment.Equals("Left"))
                {
                    tempSegm = "leftheader";
                }
                else if (Segment.Equals("Center"))
                {
                    tempSegm = "centerheader";
                }
                else if (Segment.Equals("Right"))
                {
                    tempSegm = "rightheader";
                }
            }
            else
            {
                if (Segment.Equals("Left"))
                {
                    tempSegm = "leftfooter";
                }
                else if (Segment.Equals("Center"))
                {
                    tempSegm = "centerfooter";
                }
                else if (Segment.Equals("Right"))
                {
                    tempSegm = "rightfooter";
                }
            }
            // Returns null when Segment is not "Left", "Center" or "Right".
            return tempSegm;
        }

        /// <summary>
        /// This method returns the end tag content of header footer.
        /// </summary>
        /// <returns>
        /// String - EndTagContent
        /// </returns>
        public override string GetEndTagContent()
        {
            string tempSegm = null;
            //for end tag
            if (_isHeader)
            {
                if (Segment.Equals("Left"))
                {
                    tempSegm = "</leftheader";
                }
                else if (Segment.Equals("Center"))
                {
                    tempSegm = "</centerheader";
                }
                else if (Segment.Equals("Right"))
                {
                    tempSegm = "</rightheader";
                }
            }
            else
            {
                if (Segment.Equals("Left"))
                {
                    tempSegm = "</leftfooter";
                }
                else if (Segment.Equals("Center"))
                {
                    tempSegm = "</centerfooter";
                }
                else if (Segment.Equals("Right"))
                {
                    tempSegm = "</rightfooter";
                }
            }
            // Example: a centre footer gives "</centerfooter>". The start and end methods must
            // give matching names, or the tags in the output will not pair up.
            return tempSegm + ">";
        }

        /// <summary>
        /// This method returns the end tag display text.
        /// </summary>
        /// <returns>
        /// String - EndTagDisplayText
        /// </returns>
        public override string GetEndTagDisplayText()
        {
            string tempSegm = null;
            //for end tag
            if (_isHeader)
            {
                if (Segment.Equals("Left"))
                {
                    tempSegm = "leftheader";
                }
                else if (Segment.Equals("Center"))
                {
                    tempSegm = "centerheader";
                }
                else if (Segment.Equals("Right"))
                {
                    tempSegm = "rightheader";
                }
            }
            else
            {
                if (Segment.Equals("Left"))
                {
                    tempSegm = "leftfooter";
                }
                else if (Segment.Equals("Center"))
                {
                    tempSegm = "centerfooter";
                }
                else if (Segment.Equals("Right"))
                {
                    tempSegm = "rightfooter";
                }
            }
            return tempSegm;
        }

        /// <summary>
        /// This method returns the the childwrapper list
        /// </summary>
        /// <returns>
        /// ArrayList
        /// </returns>
        public override ArrayList ReturnChildWrapperList()
        {
            // Returns the live collection, not a copy, and returns null if it was never set.
            return _contentStreamCollection;
        }
    }
}
