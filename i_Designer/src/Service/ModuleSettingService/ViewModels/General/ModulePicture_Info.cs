/*
 * Turns a module name, or an optional block of identification text, into a locked DevExpress
 * diagram shape showing that module's picture, and builds a grey label shape that sits under a
 * module shape. CreateModulePic picks an embedded picture, a width and a height in one of two
 * ways. If asciiInfo is given, it searches that text for a few known model strings and falls back
 * on the product series. If not, it matches moduleName exactly against a long switch. The chosen
 * ModulePictureInfo_Model is then read as an SVG shape and attached to the returned shape's Tag.
 * CreateModuleID takes a shape that already exists, such as one returned by CreateModulePic, and
 * places a fixed, non-selectable text label a little below it.
 */
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.General;
using System;
using System.IO;
using System.Linq;

namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    /// <summary>
    /// 產生模組圖檔訊息
    /// </summary>
    public class ModulePicture_Info
    {
        /// <summary>
        /// Returns a DiagramShape for the module, or null when no picture is known for moduleName
        /// or when building the shape throws. The method works in two stages. The first stage only
        /// fills moduleInfoModel. The second stage, in the try block at the end, is the only place
        /// where diagram objects are created. To support a new module, add a branch or case that
        /// builds a model; the shape code needs no change. In every branch the model gets ID = guid
        /// and a ModuleName equal to moduleName, so callers can find the shape again by the guid
        /// they passed in.
        /// </summary>
        public static DevExpress.XtraDiagram.DiagramItem CreateModulePic(Feature_ENUM series, string guid, string moduleName, string asciiInfo = null)
        {
            // Starts as null so that the switch's default case, and any name the switch does not
            // list, reaches the null check in the try block and makes the method return null.
            ModulePictureInfo_Model moduleInfoModel = null;

            // A non-null asciiInfo takes priority. In that case moduleName is never used to choose
            // the picture, only to name the shape. Example: moduleName "GX-DI40N" with asciiInfo
            // containing "GX-CL120" gives the GX_CL120 picture at width 45, with the shape still
            // named "GX-DI40N".
            if (asciiInfo != null)
            {
                // String.Contains is an ordinal, case-sensitive substring test, and the branches
                // are tried from top to bottom. If the text holds both "GF2-C002T" and "GX-CL120",
                // the earlier GF2-C002T branch wins. A lowercase "gf2-c002t" matches nothing here
                // and drops to the series fallback.
                if (asciiInfo.Contains("GF2-C002T"))
                {
                    // Uses the same resource and the same 45 by 225 size as the "GF2-C002T" case
                    // in the name switch below. Keep the two in step so a module shows the same
                    // picture whichever path builds it.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_C002T), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GX-CL120"))
                {
                    // Matches the "GX-CL120" case of the name switch, with the same resource and
                    // size.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL120), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-1A3AD"))
                {
                    // The D-suffixed GFNC names must be tested before the plain ones, because each
                    // plain name is a prefix of its D form. Example: for text containing
                    // "GFNC-1A3AD", the plain test Contains("GFNC-1A3A") would also be true. If
                    // that test came first, the GFNC_1A3A picture would be shown instead of
                    // GFNC_1A3AD.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_1A3AD), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-2A4AD"))
                {
                    // The same ordering rule holds for every D variant up to GFNC-4A4AD. Add any
                    // new D-suffixed name above the block of plain names.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_2A4AD), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-1A1AD"))
                {
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_1A1AD), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-2A2AD"))
                {
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_2A2AD), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-3A3AD"))
                {
                    // Note that "GFNC-3A3AD" cannot be caught by the earlier "GFNC-1A3AD" test,
                    // since neither string contains the other. The order only matters between each
                    // plain name and its own D form.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_3A3AD), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-4A4AD"))
                {
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_4A4AD), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-1A3A"))
                {
                    // The plain GFNC names are reached only once no D form has matched. The text
                    // "GFNC-1A3A" alone fails Contains("GFNC-1A3AD") because it is one character
                    // short, so it arrives here.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_1A3A), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-2A4A"))
                {
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_2A4A), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-1A1A"))
                {
                    // As with the D forms, each plain GFNC name here is the same literal that the
                    // name switch uses for its GFNC case, with the same resource.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_1A1A), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-2A2A"))
                {
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_2A2A), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-3A3A"))
                {
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_3A3A), Width = 45, Height = 225 };
                }
                else if (asciiInfo.Contains("GFNC-4A4A"))
                {
                    // This is the last model-specific test. Any asciiInfo that matches none of the
                    // strings above is resolved by the series argument alone in the next three
                    // branches.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_4A4A), Width = 45, Height = 225 };
                }
                else if (series == Feature_ENUM.CSeriesOnlineSetting || series == Feature_ENUM.CSeriesProjectSetting)
                {
                    // Fallback for the two C-series settings values: GF2_UK is shown whenever the
                    // text names none of the models listed above.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_UK), Width = 45, Height = 225 };
                }
                else if (series == Feature_ENUM.NemoSeriesOnlineSetting || series == Feature_ENUM.NemoSeriesProjectSetting)
                {
                    // Fallback for the two Nemo-series settings values, using the NEMO_UK
                    // resource.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.NEMO_UK), Width = 45, Height = 225 };
                }
                else
                {
                    // Any other Feature_ENUM value lands here, including series not listed above,
                    // so this path always ends with a non-null model and never returns null at the
                    // model check.
                    moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_UK), Width = 45, Height = 225 };
                }
            }
            else
            {
                // A C# switch on a string compares the whole value exactly and is case-sensitive.
                // A trailing space or lowercase letter falls to default, and a null moduleName
                // also goes to default, so such input makes the method return null. Widths in this
                // switch take only the values 45, 30, 57, 150 and 300, and Height is 225 in every
                // case.
                switch (moduleName)
                {
                    //GFM
                    case "GFMS-RM01N":
                        // The two GFMS cases use width 45, the same width as the GF2 C-models, the
                        // GFN families and the GX-CL models further down.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFMS_RM01N), Width = 45, Height = 225 };
                        break;

                    //GFM
                    case "GFMS-RM01S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFMS_RM01S), Width = 45, Height = 225 };
                        break;

                    //GFGW
                    case "GFGW-RM01N":
                        // The two GFGW cases also use width 45.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFGW_RM01N), Width = 45, Height = 225 };
                        break;

                    //GFGW
                    case "GFGW-RM02N":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFGW_RM02N), Width = 45, Height = 225 };
                        break;

                    //GFDI 16PORT
                    case "GFDI-RM01N":
                        // From here the GFDI and GFDO cases use width 30. On the diagram they are
                        // two thirds as wide as the width-45 shapes: 30 / 45 = 2/3.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFDI_RM01N), Width = 30, Height = 225 };
                        break;

                    //GFDI 32PORT
                    case "GFDI-RM02N":
                        // Each case has its own resource, named after the literal with the hyphen
                        // replaced by an underscore. A name missing from the Resources class
                        // breaks the build, not the run.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFDI_RM02N), Width = 30, Height = 225 };
                        break;

                    //GFDO 16PORT
                    case "GFDO-RM01N":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFDO_RM01N), Width = 30, Height = 225 };
                        break;
                    //GFDO 32PORT
                    case "GFDO-RM02N":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFDO_RM02N), Width = 30, Height = 225 };
                        break;

                    //GFA I
                    case "GFAI-RM10":
                        // The GFAI, GFAO and GFAX cases with RM10, RM11, RM20 and RM21, including
                        // the N-suffixed GFAI ones, all use width 30.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAI_RM10), Width = 30, Height = 225 };
                        break;

                    //GFA O
                    case "GFAO-RM10":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAO_RM10), Width = 30, Height = 225 };
                        break;

                    //GFA X
                    case "GFAX-RM10":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAX_RM10), Width = 30, Height = 225 };
                        break;

                    //GFA I
                    case "GFAI-RM10N":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAI_RM10N), Width = 30, Height = 225 };
                        break;

                    //GFA I
                    case "GFAI-RM11":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAI_RM11), Width = 30, Height = 225 };
                        break;

                    //GFA O
                    case "GFAO-RM11":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAO_RM11), Width = 30, Height = 225 };
                        break;

                    //GFA X
                    case "GFAX-RM11":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAX_RM11), Width = 30, Height = 225 };
                        break;

                    //GFA I
                    case "GFAI-RM11N":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAI_RM11N), Width = 30, Height = 225 };
                        break;

                    //GFA I
                    case "GFAI-RM20":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAI_RM20), Width = 30, Height = 225 };
                        break;

                    //GFA O
                    case "GFAO-RM20":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAO_RM20), Width = 30, Height = 225 };
                        break;

                    //GFA X
                    case "GFAX-RM20":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAX_RM20), Width = 30, Height = 225 };
                        break;

                    //GFA I
                    case "GFAI-RM20N":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAI_RM20N), Width = 30, Height = 225 };
                        break;

                    //GFA I
                    case "GFAI-RM21":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAI_RM21), Width = 30, Height = 225 };
                        break;

                    //GFA O
                    case "GFAO-RM21":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAO_RM21), Width = 30, Height = 225 };
                        break;

                    //GFA X
                    case "GFAX-RM21":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAX_RM21), Width = 30, Height = 225 };
                        break;

                    //GFA I
                    case "GFAI-RM21N":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAI_RM21N), Width = 30, Height = 225 };
                        break;

                    //GFR
                    case "GFRT-RM01":
                        // GFRT-RM01 follows the same width-30 pattern.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFRT_RM01), Width = 30, Height = 225 };
                        break;

                    //GFA GFARRM1
                    case "GFAR-RM10":
                    // Stacked case labels: "GFAR-RM10" and "GFAR-RM11" run the same statement, so
                    // both get the GFAR_RM11 picture. The shape's name still keeps the literal
                    // that was actually passed.
                    case "GFAR-RM11":
                        // At 300 this is the widest shape in the switch, ten times a width-30
                        // module. Code that lines shapes up side by side has to allow for this
                        // width.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAR_RM11), Width = 300, Height = 225 };
                        break;

                    //GFA GFARRM2
                    case "GFAR-RM20":
                    // "GFAR-RM20" and "GFAR-RM21" likewise share one statement and the GFAR_RM21
                    // picture.
                    case "GFAR-RM21":
                        // Width 150 is half of the 300 used for the RM10/RM11 pair.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFAR_RM21), Width = 150, Height = 225 };
                        break;

                    //GF2
                    case "GF2-C001T":
                        // The four GF2-C models use width 45. "GF2-C002T" is also reachable from
                        // the asciiInfo path above.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_C001T), Width = 45, Height = 225 };
                        break;

                    //GF2
                    case "GF2-C002T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_C002T), Width = 45, Height = 225 };
                        break;

                    //GF2
                    case "GF2-C003T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_C003T), Width = 45, Height = 225 };
                        break;

                    //GF2
                    case "GF2-C004T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_C004T), Width = 45, Height = 225 };
                        break;

                    //GF2-DI01T
                    case "GF2-DI01T":
                        // The GF2 I/O cases use resources without the trailing "T" of the literal,
                        // for example "GF2-DI01T" maps to GF2_DI01. Copy that pattern when adding
                        // a similar case.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_DI01), Width = 30, Height = 225 };
                        break;

                    //GF2-DI02T
                    case "GF2-DI02T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_DI02), Width = 30, Height = 225 };
                        break;

                    //GF2-DQ01T
                    case "GF2-DQ01T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_DQ01), Width = 30, Height = 225 };
                        break;

                    //GF2-DQ02T
                    case "GF2-DQ02T":
                        // ModuleName is written as a literal here, but this case is only reached
                        // when moduleName equals "GF2-DQ02T", so the value is the same as in the
                        // other cases.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = "GF2-DQ02T", ModulePic = (byte[])(Resources.GF2_DQ02), Width = 30, Height = 225 };
                        break;

                    //GF2-AI01T
                    case "GF2-AI01T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_AI01), Width = 30, Height = 225 };
                        break;

                    //GF2-AI02T
                    case "GF2-AI02T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_AI02), Width = 30, Height = 225 };
                        break;

                    //GF2-AQ01T
                    case "GF2-AQ01T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_AQ01), Width = 30, Height = 225 };
                        break;

                    //GF2-AQ02T
                    case "GF2-AQ02T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_AQ02), Width = 30, Height = 225 };
                        break;

                    //GF2-SP01T
                    case "GF2-SP01T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_SP01), Width = 30, Height = 225 };
                        break;

                    //GF2-RT01T
                    case "GF2-RT01T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_RT01), Width = 30, Height = 225 };
                        break;

                    //GF2-TC01T
                    case "GF2-TC01T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_TC01), Width = 30, Height = 225 };
                        break;

                    //GF2-HC01T
                    case "GF2-HC01T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_HC01), Width = 30, Height = 225 };
                        break;

                    //GF2-HC02T
                    case "GF2-HC02T":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GF2_HC02), Width = 30, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-1A3A":
                        // Each GFN-prefixed family uses the same six suffixes, 1A3A, 2A4A, 1A1A,
                        // 2A2A, 3A3A and 4A4A, all at width 45. Because matching here is exact,
                        // the order of these cases does not matter, unlike the Contains chain
                        // above.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_1A3A), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-2A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_2A4A), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-1A1A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_1A1A), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-2A2A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_2A2A), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-3A3A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_3A3A), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-4A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_4A4A), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-1A3A":
                        // These plain GFNC cases duplicate the mapping of the Contains chain.
                        // Exact matching means "GFNC-1A3AD" will not reach this case.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_1A3A), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-2A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_2A4A), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-1A1A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_1A1A), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-2A2A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_2A2A), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-3A3A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_3A3A), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-4A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_4A4A), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-1A3A":
                        // The GFNF family repeats the six-suffix pattern with its own GFNF_
                        // resources.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_1A3A), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-2A4A":
                        // This is the same initializer written across several lines. Its values
                        // follow the one-line cases.
                        moduleInfoModel = new ModulePictureInfo_Model
                        {
                            ID = guid,
                            ModuleName = moduleName,
                            ModulePic = (byte[])(Resources.GFNF_2A4A),
                            Width = 45,
                            Height = 225
                        };
                        break;

                    //GFNF
                    case "GFNF-1A1A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_1A1A), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-2A2A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_2A2A), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-3A3A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_3A3A), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-4A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_4A4A), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-1A3A":
                        // The GFND family repeats the six-suffix pattern with GFND_ resources.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_1A3A), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-2A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_2A4A), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-1A1A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_1A1A), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-2A2A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_2A2A), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-3A3A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_3A3A), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-4A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_4A4A), Width = 45, Height = 225 };
                        break;

                    //------後綴D------
                    //GFNB
                    case "GFNB-1A3AD":
                        // The D-suffixed cases from here on are separate switch labels with their
                        // own D resources. A name such as "GFNB-1A3AD" is never treated as
                        // "GFNB-1A3A".
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_1A3AD), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-2A4AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_2A4AD), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-1A1AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_1A1AD), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-2A2AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_2A2AD), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-3A3AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_3A3AD), Width = 45, Height = 225 };
                        break;

                    //GFNB
                    case "GFNB-4A4AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNB_4A4AD), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-1A3AD":
                        // These GFNC D cases match the resources used by the D-suffixed Contains
                        // tests near the top of the method.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_1A3AD), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-2A4AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_2A4AD), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-1A1AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_1A1AD), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-2A2AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_2A2AD), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-3A3AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_3A3AD), Width = 45, Height = 225 };
                        break;

                    //GFNC
                    case "GFNC-4A4AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNC_4A4AD), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-1A3AD":
                        // The GFNF D family uses the GFNF_...AD resources at width 45.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_1A3AD), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-2A4AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_2A4AD), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-1A1AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_1A1AD), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-2A2AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_2A2AD), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-3A3AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_3A3AD), Width = 45, Height = 225 };
                        break;

                    //GFNF
                    case "GFNF-4A4AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNF_4A4AD), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-1A3AD":
                        // The GFND D family completes the D-suffixed block with GFND_...AD
                        // resources.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_1A3AD), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-2A4AD":
                        // Another multi-line initializer, with the same values as the neighbouring
                        // one-line cases.
                        moduleInfoModel = new ModulePictureInfo_Model
                        {
                            ID = guid,
                            ModuleName = moduleName,
                            ModulePic = (byte[])(Resources.GFND_2A4AD),
                            Width = 45,
                            Height = 225
                        };
                        break;

                    //GFND
                    case "GFND-1A1AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_1A1AD), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-2A2AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_2A2AD), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-3A3AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_3A3AD), Width = 45, Height = 225 };
                        break;

                    //GFND
                    case "GFND-4A4AD":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_4A4AD), Width = 45, Height = 225 };
                        break;

                    //GFNH
                    case "GFNH-1A3A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_1A3A), Width = 45, Height = 225 };
                        break;

                    //GFNH
                    case "GFNH-2A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_2A4A), Width = 45, Height = 225 };
                        break;

                    //GFNH
                    case "GFNH-1A1A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_1A1A), Width = 45, Height = 225 };
                        break;

                    //GFNH
                    case "GFNH-2A2A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_2A2A), Width = 45, Height = 225 };
                        break;

                    //GFNH
                    case "GFNH-3A3A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_3A3A), Width = 45, Height = 225 };
                        break;

                    //GFNH
                    case "GFNH-4A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFND_4A4A), Width = 45, Height = 225 };
                        break;

                    //GFNK
                    case "GFNK-1A3A":
                        // The GFNK family has the six usual suffixes plus two more names further
                        // down, all at width 45.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNK_1A3A), Width = 45, Height = 225 };
                        break;
                    //GFNK
                    case "GFNK-2A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNK_2A4A), Width = 45, Height = 225 };
                        break;
                    //GFNK
                    case "GFNK-1A1A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNK_1A1A), Width = 45, Height = 225 };
                        break;
                    //GFNK
                    case "GFNK-2A2A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNK_2A2A), Width = 45, Height = 225 };
                        break;

                    //GFNK
                    case "GFNK-3A3A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNK_3A3A), Width = 45, Height = 225 };
                        break;

                    //GFNK
                    case "GFNK-4A4A":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNK_4A4A), Width = 45, Height = 225 };
                        break;

                    //GFNK
                    case "GFNK-183C":
                        // "GFNK-183C" and "GFNK-1C38" break the letter-number pattern of the other
                        // suffixes. Exact matching means each needs its literal spelled out
                        // precisely.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNK_183C), Width = 45, Height = 225 };
                        break;

                    //GFNK
                    case "GFNK-1C38":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GFNK_1C38), Width = 45, Height = 225 };
                        break;

                    //--------------------------------------------------IO-MX系列--------------------------------------------------
                    //-------------IO-MX主機-------------
                    //GX-CL110
                    case "GX-CL110":
                        // The GX-CL models, plain and with the -S suffix, use width 45. Each -S
                        // literal has its own _S resource.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL110), Width = 45, Height = 225 };
                        break;

                    //GX-CL120
                    case "GX-CL120":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL120), Width = 45, Height = 225 };
                        break;

                    //GX-CL130
                    case "GX-CL130":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL130), Width = 45, Height = 225 };
                        break;

                    //GX-CL140
                    case "GX-CL140":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL140), Width = 45, Height = 225 };
                        break;

                    //GX-CL150
                    case "GX-CL150":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL150), Width = 45, Height = 225 };
                        break;

                    //GX-CL110-S
                    case "GX-CL110-S":
                        // The -S literals are separate cases, so "GX-CL110-S" never falls back to
                        // the GX_CL110 picture.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL110_S), Width = 45, Height = 225 };
                        break;

                    //GX-CL120-S
                    case "GX-CL120-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL120_S), Width = 45, Height = 225 };
                        break;

                    //GX-CL130-S
                    case "GX-CL130-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL130_S), Width = 45, Height = 225 };
                        break;

                    //GX-CL140-S
                    case "GX-CL140-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL140_S), Width = 45, Height = 225 };
                        break;

                    //GX-CL150-S
                    case "GX-CL150-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CL150_S), Width = 45, Height = 225 };
                        break;

                    //-------------IO-MX-DI-------------
                    //GX-DI40N
                    case "GX-DI40N":
                        // Widths in the GX-DI group differ by model number. The 40 and 51 models
                        // use 30 and the 50 models use 57.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI40N), Width = 30, Height = 225 };
                        break;

                    //GX-DI40P
                    case "GX-DI40P":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI40P), Width = 30, Height = 225 };
                        break;

                    //GX-DI50N
                    case "GX-DI50N":
                        // Width 57 is 27 wider than the usual 30 for an I/O module, so a row that
                        // mixes these models has uneven spacing.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI50N), Width = 57, Height = 225 };
                        break;

                    //GX-DI50P
                    case "GX-DI50P":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI50P), Width = 57, Height = 225 };
                        break;

                    //GX-DI51N
                    case "GX-DI51N":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI51N), Width = 30, Height = 225 };
                        break;

                    //GX-DI51P
                    case "GX-DI51P":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI51P), Width = 30, Height = 225 };
                        break;

                    //GX-DI40N-S
                    case "GX-DI40N-S":
                        // The -S versions of the DI models keep the widths of their plain forms:
                        // 30 for 40 and 51, 57 for 50.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI40N_S), Width = 30, Height = 225 };
                        break;

                    //GX-DI40P-S
                    case "GX-DI40P-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI40P_S), Width = 30, Height = 225 };
                        break;

                    //GX-DI50N-S
                    case "GX-DI50N-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI50N_S), Width = 57, Height = 225 };
                        break;

                    //GX-DI50P-S
                    case "GX-DI50P-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI50P_S), Width = 57, Height = 225 };
                        break;

                    //GX-DI51N-S
                    case "GX-DI51N-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI51N_S), Width = 30, Height = 225 };
                        break;

                    //GX-DI51P-S
                    case "GX-DI51P-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DI51P_S), Width = 30, Height = 225 };
                        break;

                    //-------------IO-MX-DQ-------------
                    //GX-DQ40N
                    case "GX-DQ40N":
                        // The GX-DQ group follows the same widths as GX-DI: 30, 30, 57, 57, 30, 30
                        // in case order.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ40N), Width = 30, Height = 225 };
                        break;

                    //GX-DQ40P
                    case "GX-DQ40P":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ40P), Width = 30, Height = 225 };
                        break;

                    //GX-DQ50N
                    case "GX-DQ50N":
                        // As with GX-DI50N/P, the DQ50 models and their -S forms are 57 wide.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ50N), Width = 57, Height = 225 };
                        break;

                    //GX-DQ50P
                    case "GX-DQ50P":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ50P), Width = 57, Height = 225 };
                        break;

                    //GX-DQ51N
                    case "GX-DQ51N":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ51N), Width = 30, Height = 225 };
                        break;

                    //GX-DQ51P
                    case "GX-DQ51P":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ51P), Width = 30, Height = 225 };
                        break;

                    //GX-DQ40N-S
                    case "GX-DQ40N-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ40N_S), Width = 30, Height = 225 };
                        break;

                    //GX-DQ40P-S
                    case "GX-DQ40P-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ40P_S), Width = 30, Height = 225 };
                        break;

                    //GX-DQ50N-S
                    case "GX-DQ50N-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ50N_S), Width = 57, Height = 225 };
                        break;

                    //GX-DQ50P-S
                    case "GX-DQ50P-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ50P_S), Width = 57, Height = 225 };
                        break;

                    //GX-DQ51N-S
                    case "GX-DQ51N-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ51N_S), Width = 30, Height = 225 };
                        break;

                    //GX-DQ51P-S
                    case "GX-DQ51P-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_DQ51P_S), Width = 30, Height = 225 };
                        break;

                    //-------------IO-MX-AI-------------
                    //GX-AI21V
                    case "GX-AI21V":
                        // The GX-AI and GX-AQ groups list the V and C forms, plain and -S, all at
                        // width 30.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI21V), Width = 30, Height = 225 };
                        break;

                    //GX-AI22V
                    case "GX-AI22V":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI22V), Width = 30, Height = 225 };
                        break;

                    //GX-AI31V
                    case "GX-AI31V":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI31V), Width = 30, Height = 225 };
                        break;

                    //GX-AI32V
                    case "GX-AI32V":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI32V), Width = 30, Height = 225 };
                        break;

                    //GX-AI21V-S
                    case "GX-AI21V-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI21V_S), Width = 30, Height = 225 };
                        break;

                    //GX-AI22V-S
                    case "GX-AI22V-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI22V_S), Width = 30, Height = 225 };
                        break;

                    //GX-AI31V-S
                    case "GX-AI31V-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI31V_S), Width = 30, Height = 225 };
                        break;

                    //GX-AI32V-S
                    case "GX-AI32V-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI32V_S), Width = 30, Height = 225 };
                        break;

                    //GX-AI21C
                    case "GX-AI21C":
                        // The C-lettered GX-AI cases mirror the V-lettered ones above, each with
                        // its own resource.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI21C), Width = 30, Height = 225 };
                        break;

                    //GX-AI22C
                    case "GX-AI22C":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI22C), Width = 30, Height = 225 };
                        break;

                    //GX-AI31C
                    case "GX-AI31C":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI31C), Width = 30, Height = 225 };
                        break;

                    //GX-AI32C
                    case "GX-AI32C":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI32C), Width = 30, Height = 225 };
                        break;

                    //GX-AI21C-S
                    case "GX-AI21C-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI21C_S), Width = 30, Height = 225 };
                        break;

                    //GX-AI22C-S
                    case "GX-AI22C-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI22C_S), Width = 30, Height = 225 };
                        break;

                    //GX-AI31C-S
                    case "GX-AI31C-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI31C_S), Width = 30, Height = 225 };
                        break;

                    //GX-AI32C-S
                    case "GX-AI32C-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AI32C_S), Width = 30, Height = 225 };
                        break;

                    //-------------IO-MX-AQ-------------
                    //GX-AQ21V
                    case "GX-AQ21V":
                        // The GX-AQ group mirrors the layout of GX-AI: four V models, their -S
                        // forms, then the same for C.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ21V), Width = 30, Height = 225 };
                        break;

                    //GX-AQ22V
                    case "GX-AQ22V":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ22V), Width = 30, Height = 225 };
                        break;

                    //GX-AQ31V
                    case "GX-AQ31V":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ31V), Width = 30, Height = 225 };
                        break;

                    //GX-AQ32V
                    case "GX-AQ32V":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ32V), Width = 30, Height = 225 };
                        break;

                    //GX-AQ21V-S
                    case "GX-AQ21V-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ21V_S), Width = 30, Height = 225 };
                        break;

                    //GX-AQ22V-S
                    case "GX-AQ22V-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ22V_S), Width = 30, Height = 225 };
                        break;

                    //GX-AQ31V-S
                    case "GX-AQ31V-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ31V_S), Width = 30, Height = 225 };
                        break;

                    //GX-AQ32V-S
                    case "GX-AQ32V-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ32V_S), Width = 30, Height = 225 };
                        break;

                    //GX-AQ21C
                    case "GX-AQ21C":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ21C), Width = 30, Height = 225 };
                        break;

                    //GX-AQ22C
                    case "GX-AQ22C":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ22C), Width = 30, Height = 225 };
                        break;

                    //GX-AQ31C
                    case "GX-AQ31C":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ31C), Width = 30, Height = 225 };
                        break;

                    //GX-AQ32C
                    case "GX-AQ32C":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ32C), Width = 30, Height = 225 };
                        break;

                    //GX-AQ21C-S
                    case "GX-AQ21C-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ21C_S), Width = 30, Height = 225 };
                        break;

                    //GX-AQ22C-S
                    case "GX-AQ22C-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ22C_S), Width = 30, Height = 225 };
                        break;

                    //GX-AQ31C-S
                    case "GX-AQ31C-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ31C_S), Width = 30, Height = 225 };
                        break;

                    //GX-AQ32C-S
                    case "GX-AQ32C-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_AQ32C_S), Width = 30, Height = 225 };
                        break;

                    //-------------IO-MX-RT-------------
                    //GX-RT200
                    case "GX-RT200":
                        // Each remaining GX group (RT, TC, PL, HC, CM) has a plain model and its
                        // -S form, all at width 30.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_RT200), Width = 30, Height = 225 };
                        break;

                    //GX-RT200-S
                    case "GX-RT200-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_RT200_S), Width = 30, Height = 225 };
                        break;

                    //-------------IO-MX-TC-------------
                    //GX-TC200
                    case "GX-TC200":
                        // GX-TC200 and GX-TC200-S follow the same pair pattern.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_TC200), Width = 30, Height = 225 };
                        break;

                    //GX-TC200-S
                    case "GX-TC200-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_TC200_S), Width = 30, Height = 225 };
                        break;

                    //-------------IO-MX-PL-------------
                    //GX-PL100
                    case "GX-PL100":
                        // GX-PL100 and GX-PL100-S follow the same pair pattern.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_PL100), Width = 30, Height = 225 };
                        break;

                    //GX-PL100-S
                    case "GX-PL100-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_PL100_S), Width = 30, Height = 225 };
                        break;

                    //-------------IO-MX-HC-------------
                    //GX-HC100
                    case "GX-HC100":
                        // GX-HC100 and GX-HC110 each have their own pair of cases under repeated
                        // HC headings.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_HC100), Width = 30, Height = 225 };
                        break;

                    //GX-HC100-S
                    case "GX-HC100-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_HC100_S), Width = 30, Height = 225 };
                        break;

                    //-------------IO-MX-HC-------------
                    //GX-HC110
                    case "GX-HC110":
                        // GX-HC110 is a separate literal from GX-HC100, with its own resource.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_HC110), Width = 30, Height = 225 };
                        break;

                    //GX-HC110-S
                    case "GX-HC110-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_HC110_S), Width = 30, Height = 225 };
                        break;

                    //-------------IO-MX-CM-------------
                    //GX-CM111
                    case "GX-CM111":
                        // GX-CM111 and its -S form are the last listed models before the default.
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CM111), Width = 30, Height = 225 };
                        break;

                    //GX-CM111-S
                    case "GX-CM111-S":
                        moduleInfoModel = new ModulePictureInfo_Model { ID = guid, ModuleName = moduleName, ModulePic = (byte[])(Resources.GX_CM111_S), Width = 30, Height = 225 };
                        break;

                    // Any name not listed above, including null, ends here.
                    default:
                        // This assignment keeps the variable null. That null is the signal the try
                        // block checks to return null without building anything.
                        moduleInfoModel = null;
                        break;
                }
            }

            // Covers both the null-model exit and the SVG parsing. An exception while reading the
            // picture or building the shape is swallowed and shows up to the caller only as a null
            // return.
            try
            {
                // Only the name switch can leave the model null. The asciiInfo path always sets it
                // through its final else.
                if (moduleInfoModel == null) return null;

                // MemoryStream(byte[]) wraps the resource array without copying it, and the using
                // block disposes the stream when the method returns or throws.
                using (MemoryStream ms = new MemoryStream(moduleInfoModel.ModulePic))
                {
                    // The module name is passed as both the shape id and the display name. Two
                    // modules of the same model therefore get shape descriptions with the same id,
                    // and only ID and the Tag tell them apart. The bytes are read as SVG, so a
                    // resource that is not valid SVG leads to the catch block.
                    ShapeDescription sd = ShapeDescription.CreateSvgShape(moduleInfoModel.ModuleName, moduleInfoModel.ModuleName, ms, false);

                    // A DiagramShape is created and returned as the base DiagramItem type. Callers
                    // that need shape members have to cast.
                    DevExpress.XtraDiagram.DiagramShape shape = new DevExpress.XtraDiagram.DiagramShape();
                    shape.Shape = sd;
                    // Size comes from the model chosen above. For example, "GX-DI50N" gives a 57
                    // by 225 shape and "GFAR-RM10" a 300 by 225 one.
                    shape.Width = moduleInfoModel.Width;
                    shape.Height = moduleInfoModel.Height;
                    // Copying, text editing, resizing and rotating are turned off. CanMove and
                    // CanDelete are not changed here, so they keep whatever the DiagramShape
                    // constructor sets.
                    shape.CanCopy = false;
                    shape.CanEdit = false;
                    shape.CanResize = false;
                    shape.CanRotate = false;
                    // The whole model, including ID, ModuleName and the picture bytes, is stored
                    // in Tag. Code that reads the diagram later can get the guid back by casting
                    // Tag to ModulePictureInfo_Model.
                    shape.Tag = moduleInfoModel;

                    // The return inside the using block still runs Dispose on the stream before
                    // the caller gets the shape.
                    return shape;
                }
            }
            catch (Exception)
            {
                // Exception details are dropped. A null return from this method can mean either an
                // unknown name or a failure while building the shape.
                return null;
            }

        }


        /// <summary>
        /// Builds a label shape showing ModbusId under diagramItem. The item's current X, Y, Width
        /// and Height are read once, and diagramItem must not be null or the first property access
        /// throws. The label is not added to any diagram here, so the caller has to add it.
        /// moduleGuid defaults to an empty string and is only stored in Tag.
        /// </summary>
        public static DevExpress.XtraDiagram.DiagramItem CreateModuleID(DevExpress.XtraDiagram.DiagramItem diagramItem, string ModbusId, string moduleGuid = "")
        {
            // A new shape is created on each call, so calling this twice for the same item makes
            // two separate labels.
            DevExpress.XtraDiagram.DiagramShape diagramShape = new DevExpress.XtraDiagram.DiagramShape();
            diagramShape.Width = diagramItem.Width;
            // Fixed height of 20, whatever the item's height.
            diagramShape.Height = 20;
            // The label's visible text is the Modbus id string, shown exactly as passed.
            diagramShape.Content = ModbusId;
            // Placed 15 units right of the item's left edge and 20 units below its bottom edge.
            // Example: an item at (100, 50) with Height 225 puts the label at (115, 295). Since
            // the label is as wide as the item, a 45-wide item at X=100 spans 100 to 145, and its
            // label spans 115 to 160.
            diagramShape.Position = new DevExpress.Utils.PointFloat(diagramItem.X + 15, diagramItem.Y + diagramItem.Height + 20);
            // Every interaction is turned off, including moving and selecting. The label stays
            // where it was placed unless code changes its Position.
            diagramShape.CanCopy = false;
            diagramShape.CanDelete = false;
            diagramShape.CanEdit = false;
            diagramShape.CanMove = false;
            diagramShape.CanResize = false;
            diagramShape.CanRotate = false;
            // With selection off, the user cannot pick this label on the diagram. Any link back to
            // the module has to go through Tag.
            diagramShape.CanSelect = false;
            // Tag holds the guid string passed in. CreateModulePic stores the guid inside a model
            // object, so code reading Tag has to handle a string for labels and a
            // ModulePictureInfo_Model for module shapes.
            diagramShape.Tag = moduleGuid;
            // Only the background colour is set. Text colour and font are left as they are.
            diagramShape.Appearance.BackColor = System.Drawing.Color.DimGray;

            // Returned as a DiagramItem, like CreateModulePic's result, so both kinds of shape can
            // be handled through the same base type.
            return diagramShape;
        }
    }
}
