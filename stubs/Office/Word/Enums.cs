// Stand-in for the enums of Microsoft.Office.Interop.Word (Word's PIA) that the add-in uses; values are Word's.
namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Each enum here declares only some of Word's members, with Word's numbers, so a member
    /// missing here compiles against Word but not against this stub.
    /// </summary>
    public enum WdBreakType { wdSectionBreakNextPage = 2, wdSectionBreakContinuous = 3, wdPageBreak = 7 }
    public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }
    public enum WdUnits { wdCharacter = 1, wdWord = 2, wdSentence = 3, wdParagraph = 4, wdLine = 5, wdStory = 6, wdSection = 8, wdCell = 12, wdTable = 15 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
    public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1, wdFindAsk = 2 }
    public enum WdAutoFitBehavior { wdAutoFitFixed = 0, wdAutoFitContent = 1, wdAutoFitWindow = 2 }
    public enum WdPasteOptions { wdKeepSourceFormatting = 0, wdMatchDestinationFormatting = 1, wdKeepTextOnly = 2, wdUseDestinationStyles = 3 }
    public enum WdOutlineLevel
    {
        wdOutlineLevel1 = 1, wdOutlineLevel2 = 2, wdOutlineLevel3 = 3, wdOutlineLevel4 = 4, wdOutlineLevel5 = 5,
        wdOutlineLevel6 = 6, wdOutlineLevel7 = 7, wdOutlineLevel8 = 8, wdOutlineLevel9 = 9, wdOutlineLevelBodyText = 10
    }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1, wdHeaderFooterFirstPage = 2, wdHeaderFooterEvenPages = 3 }
    public enum WdPageNumberStyle { wdPageNumberStyleArabic = 0, wdPageNumberStyleUppercaseRoman = 1, wdPageNumberStyleLowercaseRoman = 2 }
    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }
    public enum WdCaptionNumberStyle { wdCaptionNumberStyleArabic = 0 }
    public enum WdSeparatorType { wdSeparatorHyphen = 0, wdSeparatorPeriod = 1, wdSeparatorColon = 2, wdSeparatorEmDash = 3, wdSeparatorEnDash = 4 }
    public enum WdMovementType { wdMove = 0, wdExtend = 1 }
    public enum WdCaptionPosition { wdCaptionPositionAbove = 0, wdCaptionPositionBelow = 1 }
    public enum WdSelectionType { wdNoSelection = 0, wdSelectionIP = 1, wdSelectionNormal = 2, wdSelectionColumn = 4, wdSelectionInlineShape = 7 }
    public enum WdListType { wdListNoNumbering = 0, wdListBullet = 2, wdListSimpleNumbering = 3 }
    public enum WdRowHeightRule { wdRowHeightAuto = 0, wdRowHeightAtLeast = 1, wdRowHeightExactly = 2 }
    public enum WdRulerStyle { wdAdjustNone = 0 }
    public enum WdColor { wdColorAutomatic = -16777216, wdColorBlack = 0 }
    public enum WdBorderType { wdBorderTop = -1, wdBorderLeft = -2, wdBorderBottom = -3, wdBorderRight = -4, wdBorderHorizontal = -5, wdBorderVertical = -6 }
    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1 }
    public enum WdLineWidth { wdLineWidth025pt = 2, wdLineWidth050pt = 4, wdLineWidth075pt = 6, wdLineWidth100pt = 8, wdLineWidth150pt = 12 }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3 }
    public enum WdLineSpacing { wdLineSpaceSingle = 0 }
    public enum WdRowAlignment { wdAlignRowLeft = 0, wdAlignRowCenter = 1, wdAlignRowRight = 2 }
    /// <summary>
    /// Word's indices 2 to 12 (wdBlue through wdViolet) lie between wdBlack and wdDarkRed but are
    /// not declared in this stub.
    /// </summary>
    public enum WdColorIndex { wdAuto = 0, wdBlack = 1, wdDarkRed = 13 }
    public enum WdProtectionType { wdNoProtection = -1, wdAllowOnlyRevisions = 0, wdAllowOnlyComments = 1, wdAllowOnlyFormFields = 2, wdAllowOnlyReading = 3 }
    public enum WdViewType { wdNormalView = 1, wdOutlineView = 2, wdPrintView = 3, wdPrintPreview = 4, wdWebView = 6, wdReadingView = 7 }
    public enum WdWordDialog { wdDialogFileSaveAs = 84, wdDialogTableProperties = 861 }
    public enum WdContentControlType
    {
        wdContentControlRichText = 0, wdContentControlText = 1, wdContentControlPicture = 2, wdContentControlComboBox = 3,
        wdContentControlDropdownList = 4, wdContentControlBuildingBlockGallery = 5, wdContentControlDate = 6, wdContentControlGroup = 7
    }
    public enum WdInlineShapeType { wdInlineShapeEmbeddedOLEObject = 1, wdInlineShapePicture = 3 }
    public enum WdOrganizerObject { wdOrganizerObjectStyles = 0, wdOrganizerObjectAutoText = 1, wdOrganizerObjectCommandBars = 2, wdOrganizerObjectProjectItems = 3 }
}
