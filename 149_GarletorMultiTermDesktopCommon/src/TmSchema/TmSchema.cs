/*
 * Mirrors the Win32 visual-styles schema as part, state and property-value enumerations.
 * Property-value enums such as BORDERTYPE and FILLTYPE start at 0. Every part and state enum opens
 * with a member named ...Filler0 at 0, so its first real entry is 1, matching the Win32 numbering
 * in which part and state ids start at 1. All the types are internal with int values and are cast
 * to int wherever a native theme call takes the number.
 */
namespace Garletor.MultiTerm.Desktop.Common.TmSchema
{
    /// <summary>
    /// Property values have no filler, so BT_RECT is 0. BGTYPE also uses the BT_ prefix, but each
    /// enum scopes its own members, so the names never clash.
    /// </summary>
    internal enum BORDERTYPE {
        BT_RECT,
        BT_ROUNDRECT,
        BT_ELLIPSE,
    }

    internal enum FILLTYPE {
        FT_SOLID,
        FT_VERTGRADIENT,
        FT_HORZGRADIENT,
        FT_RADIALGRADIENT,
        FT_TILEIMAGE,
    }

    internal enum BGTYPE {
        BT_IMAGEFILE,
        BT_BORDERFILL,
        BT_NONE,
    }

    internal enum IMAGELAYOUT {
        IL_VERTICAL,
        IL_HORIZONTAL,
    }

    internal enum HALIGN {
        HA_LEFT,
        HA_CENTER,
        HA_RIGHT,
    }

    internal enum CONTENTALIGNMENT {
        CA_LEFT,
        CA_CENTER,
        CA_RIGHT,
    }

    internal enum GLYPHTYPE {
        GT_NONE,
        GT_IMAGEGLYPH,
        GT_FONTGLYPH,
    }

    internal enum IMAGESELECTTYPE {
        IST_NONE,
        IST_SIZE,
        IST_DPI,
    }

    internal enum GLYPHFONTSIZINGTYPE {
        GFST_NONE,
        GFST_SIZE,
        GFST_DPI,
    }

    internal enum ICONEFFECT {
        ICE_NONE,
        ICE_GLOW,
        ICE_SHADOW,
        ICE_PULSE,
        ICE_ALPHA,
    }

    internal enum TEXTSHADOWTYPE {
        TST_NONE,
        TST_SINGLE,
        TST_CONTINUOUS,
    }

    /// <summary>
    /// The filler pushes GLPS_CLOSED to 1 and GLPS_OPENED to 2.
    /// </summary>
    internal enum GLYPHSTATES {
        GLYPHStateFiller0,
        GLPS_CLOSED,
        GLPS_OPENED,
    }

    internal enum TEXTSTATES {
        TEXTSTYLEStateFiller0,
        TS_CURRENT,
        TS_HOVER,
    }

    /// <summary>
    /// PP_BAR is 1 and PP_CHUNKVERT is 4; the value 0 names no part.
    /// </summary>
    internal enum PROGRESSPARTS {
        PROGRESSPartFiller0,
        PP_BAR,
        PP_BARVERT,
        PP_CHUNK,
        PP_CHUNKVERT,
    }

    /// <summary>
    /// Explicit values make declaration order irrelevant: TIS_HOT is 2, TIS_SELECTED 3 and
    /// TIS_FOCUSED 5. The values 1 and 4 have no name here, so casting them yields an unnamed value
    /// whose ToString is just the digit.
    /// </summary>
    internal enum TABITEMSTATES {
        TABITEMStateFiller0,
        TIS_SELECTED = 3,
        TIS_HOT = 2,
        TIS_FOCUSED = 5,
    }

    internal enum MENUBANDPARTS {
        MENUBANDPartFiller0,
        MDP_NEWAPPBUTTON,
        MDP_SEPERATOR,
    }

    internal enum MENUBANDSTATES {
        MENUBANDStateFiller0,
        MDS_NORMAL,
        MDS_HOT,
        MDS_PRESSED,
        MDS_DISABLED,
        MDS_CHECKED,
        MDS_HOTCHECKED,
    }

    internal enum LISTVIEWPARTS {
        LISTVIEWPartFiller0,
        LVP_LISTITEM,
        LVP_LISTGROUP,
        LVP_LISTDETAIL,
        LVP_LISTSORTEDDETAIL,
        LVP_EMPTYTEXT,
    }

    /// <summary>
    /// The named states run from LIS_NORMAL at 1 to LIS_SELECTEDNOTFOCUS at 5.
    /// </summary>
    internal enum LISTITEMSTATES {
        LISTITEMStateFiller0,
        LIS_NORMAL,
        LIS_HOT,
        LIS_SELECTED,
        LIS_DISABLED,
        LIS_SELECTEDNOTFOCUS,
    }

    internal enum BUTTONPARTS {
        BUTTONPartFiller0,
        BP_PUSHBUTTON,
        BP_RADIOBUTTON,
        BP_CHECKBOX,
        BP_GROUPBOX,
        BP_USERBUTTON,
    }

    internal enum PUSHBUTTONSTATES {
        PUSHBUTTONStateFiller0,
        PBS_NORMAL,
        PBS_HOT,
        PBS_PRESSED,
        PBS_DISABLED,
        PBS_DEFAULTED,
    }

    /// <summary>
    /// Unchecked states are 1 to 4 and checked states 5 to 8 in the same order, so each checked
    /// state is its unchecked counterpart plus 4; for example, RBS_UNCHECKEDHOT is 2 and
    /// RBS_CHECKEDHOT is 6.
    /// </summary>
    internal enum RADIOBUTTONSTATES {
        RADIOBUTTONStateFiller0,
        RBS_UNCHECKEDNORMAL,
        RBS_UNCHECKEDHOT,
        RBS_UNCHECKEDPRESSED,
        RBS_UNCHECKEDDISABLED,
        RBS_CHECKEDNORMAL,
        RBS_CHECKEDHOT,
        RBS_CHECKEDPRESSED,
        RBS_CHECKEDDISABLED,
    }

    internal enum GROUPBOXSTATES {
        GROUPBOXStateFiller0,
        GBS_NORMAL,
        GBS_DISABLED,
    }

    /// <summary>
    /// Read-only and writable variants alternate. For the k-th look (normal 1, hot 2, pressed 3)
    /// the read-only value is 2k-1 and the writable value is 2k, so PBS_HOT_WRITABLE is 4.
    /// </summary>
    internal enum USERBUTTONSTATES {
        USERBUTTONStateFiller0,
        PBS_NORMAL_READONLY,
        PBS_NORMAL_WRITABLE,
        PBS_HOT_READONLY,
        PBS_HOT_WRITABLE,
        PBS_PRESSED_READONLY,
        PBS_PRESSED_WRITABLE,
    }

    internal enum CHEVRONSTATES {
        CHEVRONStateFiller0,
        CHEVS_NORMAL,
        CHEVS_HOT,
        CHEVS_PRESSED,
    }

    /// <summary>
    /// SPLITBUTTONS_NORMAL is 1 and SPLITBUTTONS_HOTCHECKED is 7. The drop-down enum below gives
    /// its states of the same suffix the same numbers.
    /// </summary>
    internal enum SPLITBUTTONSTATES {
        SPLITBUTTONStateFiller0,
        SPLITBUTTONS_NORMAL,
        SPLITBUTTONS_HOT,
        SPLITBUTTONS_PRESSED,
        SPLITBUTTONS_DISABLED,
        SPLITBUTTONS_CHECKED,
        SPLITBUTTONS_DEFAULTED,
        SPLITBUTTONS_HOTCHECKED,
    }

    internal enum SPLITBUTTONDROPDOWNSTATES {
        SPLITBUTTONDROPDOWNStateFiller0,
        SPLITBUTTONDROPDOWNS_NORMAL,
        SPLITBUTTONDROPDOWNS_HOT,
        SPLITBUTTONDROPDOWNS_PRESSED,
        SPLITBUTTONDROPDOWNS_DISABLED,
        SPLITBUTTONDROPDOWNS_CHECKED,
        SPLITBUTTONDROPDOWNS_DEFAULTED,
        SPLITBUTTONDROPDOWNS_HOTCHECKED,
    }

    internal enum COMBOBOXSTATES {
        COMBOBOXStateFiller0,
        CBXS_NORMAL,
        CBXS_HOT,
        CBXS_PRESSED,
        CBXS_DISABLED,
    }

    internal enum COMBOBOXPARTS {
        COMBOBOXPartFiller0,
        CP_DROPDOWNBUTTON,
    }

    internal enum MENUPARTS {
        MENUPartFiller0,
        MP_MENUITEM,
        MP_MENUDROPDOWN,
        MP_MENUBARITEM,
        MP_MENUBARDROPDOWN,
        MP_CHEVRON,
        MP_SEPARATOR,
    }

    internal enum MENUSTATES {
        MENUStateFiller0,
        MS_NORMAL,
        MS_SELECTED,
        MS_DEMOTED,
    }

    internal enum NORMALGROUPCOLLAPSESTATES {
        NORMALGROUPCOLLAPSEStateFiller0,
        EBNGC_NORMAL,
        EBNGC_HOT,
        EBNGC_PRESSED,
    }

    internal enum NORMALGROUPEXPANDSTATES {
        NORMALGROUPEXPANDStateFiller0,
        EBNGE_NORMAL,
        EBNGE_HOT,
        EBNGE_PRESSED,
    }

    internal enum SPECIALGROUPCOLLAPSESTATES {
        SPECIALGROUPCOLLAPSEStateFiller0,
        EBSGC_NORMAL,
        EBSGC_HOT,
        EBSGC_PRESSED,
    }

    internal enum SPECIALGROUPEXPANDSTATES {
        SPECIALGROUPEXPANDStateFiller0,
        EBSGE_NORMAL,
        EBSGE_HOT,
        EBSGE_PRESSED,
    }

    internal enum EDITPARTS {
        EDITPartFiller0,
        EP_EDITTEXT,
        EP_CARET,
    }

    internal enum CLOSEBUTTONSTATES {
        CLOSEBUTTONStateFiller0,
        CBS_NORMAL,
        CBS_HOT,
        CBS_PUSHED,
        CBS_DISABLED,
    }

    internal enum MINBUTTONSTATES {
        MINBUTTONStateFiller0,
        MINBS_NORMAL,
        MINBS_HOT,
        MINBS_PUSHED,
        MINBS_DISABLED,
    }

    internal enum MAXBUTTONSTATES {
        MAXBUTTONStateFiller0,
        MAXBS_NORMAL,
        MAXBS_HOT,
        MAXBS_PUSHED,
        MAXBS_DISABLED,
    }

    /// <summary>
    /// RBS_NORMAL here is 1. RADIOBUTTONSTATES uses the same prefix, but members are always reached
    /// through their own type, so there is no ambiguity.
    /// </summary>
    internal enum RESTOREBUTTONSTATES {
        RESTOREBUTTONStateFiller0,
        RBS_NORMAL,
        RBS_HOT,
        RBS_PUSHED,
        RBS_DISABLED,
    }

    internal enum HELPBUTTONSTATES {
        HELPBUTTONStateFiller0,
        HBS_NORMAL,
        HBS_HOT,
        HBS_PUSHED,
        HBS_DISABLED,
    }

    internal enum HORZSCROLLSTATES {
        HORZSCROLLStateFiller0,
        HSS_NORMAL,
        HSS_HOT,
        HSS_PUSHED,
        HSS_DISABLED,
    }

    internal enum HORZTHUMBSTATES {
        HORZTHUMBStateFiller0,
        HTS_NORMAL,
        HTS_HOT,
        HTS_PUSHED,
        HTS_DISABLED,
    }

    internal enum DOWNHORZSTATES {
        DOWNHORZStateFiller0,
        DNHZS_NORMAL,
        DNHZS_HOT,
        DNHZS_PRESSED,
        DNHZS_DISABLED,
    }

    internal enum UPHORZSTATES {
        UPHORZStateFiller0,
        UPHZS_NORMAL,
        UPHZS_HOT,
        UPHZS_PRESSED,
        UPHZS_DISABLED,
    }

    internal enum UPSTATES {
        UPStateFiller0,
        UPS_NORMAL,
        UPS_HOT,
        UPS_PRESSED,
        UPS_DISABLED,
    }

    internal enum DOWNSTATES {
        DOWNStateFiller0,
        DNS_NORMAL,
        DNS_HOT,
        DNS_PRESSED,
        DNS_DISABLED,
    }

    internal enum FRAMESTATES {
        FRAMEStateFiller0,
        FS_ACTIVE,
        FS_INACTIVE,
    }

    internal enum CAPTIONSTATES {
        CAPTIONStateFiller0,
        CS_ACTIVE,
        CS_INACTIVE,
        CS_DISABLED,
    }

    internal enum SMALLCAPTIONSTATES {
        SMALLCAPTIONStateFiller0,
        SCS_ACTIVE,
        SCS_INACTIVE,
        SCS_DISABLED,
    }

    internal enum MINCAPTIONSTATES {
        MINCAPTIONStateFiller0,
        MNCS_ACTIVE,
        MNCS_INACTIVE,
        MNCS_DISABLED,
    }

    internal enum SMALLMINCAPTIONSTATES {
        SMALLMINCAPTIONStateFiller0,
        SMNCS_ACTIVE,
        SMNCS_INACTIVE,
        SMNCS_DISABLED,
    }

    internal enum MAXCAPTIONSTATES {
        MAXCAPTIONStateFiller0,
        MXCS_ACTIVE,
        MXCS_INACTIVE,
        MXCS_DISABLED,
    }

    /// <summary>
    /// SMALLCLOSESTATES and CLOSESTATES declare the same member names with the same values 1 to 3.
    /// They are still separate types, so using one where the other is expected needs a cast.
    /// </summary>
    internal enum SMALLCLOSESTATES {
        SMALLCLOSEStateFiller0,
        TTCS_NORMAL,
        TTCS_HOT,
        TTCS_PRESSED,
    }

    internal enum CLOSESTATES {
        CLOSEStateFiller0,
        TTCS_NORMAL,
        TTCS_HOT,
        TTCS_PRESSED,
    }

    internal enum BALLOONSTATES {
        BALLOONStateFiller0,
        TTBS_NORMAL,
        TTBS_LINK,
    }

    /// <summary>
    /// The four checked states repeat the first four plus 4, so STAS_CHECKED_PRESSED is 7 against
    /// STAS_PRESSED at 3.
    /// </summary>
    internal enum STANDARDSTATES {
        STANDARDStateFiller0,
        STAS_NORMAL,
        STAS_HOT,
        STAS_PRESSED,
        STAS_DISABLED,
        STAS_CHECKED_NORMAL,
        STAS_CHECKED_HOT,
        STAS_CHECKED_PRESSED,
        STAS_CHECKED_DISABLED,
    }

    internal enum CLOCKPARTS {
        CLOCKPartFiller0,
        CLP_TIME,
    }

    internal enum CLOCKSTATES {
        CLOCKStateFiller0,
        CLS_NORMAL,
    }

    internal enum HEADERSORTARROWSTATES {
        HEADERSORTARROWStateFiller0,
        HSAS_SORTEDUP,
        HSAS_SORTEDDOWN,
    }

    internal enum HEADERITEMSTATES {
        HEADERITEMStateFiller0,
        HIS_NORMAL,
        HIS_HOT,
        HIS_PRESSED,
    }

    internal enum HEADERITEMLEFTSTATES {
        HEADERITEMLEFTStateFiller0,
        HILS_NORMAL,
        HILS_HOT,
        HILS_PRESSED,
    }

    internal enum HEADERITEMRIGHTSTATES {
        HEADERITEMRIGHTStateFiller0,
        HIRS_NORMAL,
        HIRS_HOT,
        HIRS_PRESSED,
    }

    internal enum HEADERCLOSESTATES {
        HEADERCLOSEStateFiller0,
        EBHC_NORMAL,
        EBHC_HOT,
        EBHC_PRESSED,
    }

    internal enum HEADERPINSTATES {
        HEADERPINStateFiller0,
        EBHP_NORMAL,
        EBHP_HOT,
        EBHP_PRESSED,
        EBHP_SELECTEDNORMAL,
        EBHP_SELECTEDHOT,
        EBHP_SELECTEDPRESSED,
    }

    internal enum IEBARMENUSTATES {
        IEBARMENUStateFiller0,
        EBM_NORMAL,
        EBM_HOT,
        EBM_PRESSED,
    }

    internal enum MOREPROGRAMSARROWSTATES {
        MOREPROGRAMSARROWStateFiller0,
        SPS_NORMAL,
        SPS_HOT,
        SPS_PRESSED,
    }

    internal enum LOGOFFBUTTONSSTATES {
        LOGOFFBUTTONSStateFiller0,
        SPLS_NORMAL,
        SPLS_HOT,
        SPLS_PRESSED,
    }

    /// <summary>
    /// HP_HEADERITEM is 1 and HP_HEADERSORTARROW is 4, and 0 is left to the filler.
    /// </summary>
    internal enum HEADERPARTS {
        HEADERPartFiller0,
        HP_HEADERITEM,
        HP_HEADERITEMLEFT,
        HP_HEADERITEMRIGHT,
        HP_HEADERSORTARROW,
    }

    /// <summary>
    /// Parts run from PGRP_UP at 1 to PGRP_DOWNHORZ at 4.
    /// </summary>
    internal enum PAGEPARTS {
        PAGEPartFiller0,
        PGRP_UP,
        PGRP_DOWN,
        PGRP_UPHORZ,
        PGRP_DOWNHORZ,
    }

    /// <summary>
    /// The numbers match PUSHBUTTONSTATES one for one under suffixed names; for example,
    /// PBS_DEFAULTED2 and PBS_DEFAULTED are both 5, so a cast between the two types keeps each
    /// state.
    /// </summary>
    internal enum PUSHBUTTONSTATES2 {
        PUSHBUTTONStateFiller02,
        PBS_NORMAL2,
        PBS_HOT2,
        PBS_PRESSED2,
        PBS_DISABLED2,
        PBS_DEFAULTED2,
    }
}
