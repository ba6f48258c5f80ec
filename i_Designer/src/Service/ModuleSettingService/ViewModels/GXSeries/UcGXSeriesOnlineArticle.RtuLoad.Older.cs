/*
 * Reads the current settings back from a connected bus and refreshes the in-memory module tree
 * with what the device reports. RTU_ModuleSettingsLoad reads the coupler when the reload type asks
 * for it. It then walks the slave table and reads a different register set for each module family
 * (DI/DQ, analog, CM111, RT200/TC200, PL100, HC100/HC110), attaching a newly built model to the
 * matching GXSeriesBusChild entry. For a CM111 it also deletes and re-creates that module's
 * sub-module entries in _GXSeriesBusChildList and rebinds moduleTreeList. Most null reads are
 * replaced by null-filled values of the expected size and mark the module as failed; failed slot
 * numbers go into the returned message, and an empty string means no read was counted as failed.
 * The reloaded entries are then deep-copied through a JSON round trip into
 * _GXSeriesBusChildList_Backup, and IsReadCouplerSettings and IsReadSlaveSettings record which
 * parts were read.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.Models.Modules;
using Fentavex.idesigner.Models.UserInterface.ModuleSetting.GXSeries;
using i_Designer.ENUMS;
using i_Designer.Method;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.ModuleFeatureManagerService.ViewModels;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using i_Designer.Service.UIIService.ViewModels;
using i_Designer.Service.SubModuleManagerSerivce.ViewModels;
using i_Designer.Service.SubModuleManagerSerivce.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fentavex.idesigner.Models;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 從RTU讀取Settings中所有的設定值
        /// </summary>
        /// <param name="_RelodType"></param>
        /// <returns></returns>
        public string RTU_ModuleSettingsLoad(ENUM_RelodType _RelodType)
        {
            // The lead-in text of the failure message; the failed slot list and MessageInfo_43 are
            // appended to it only at the very end, and it is returned only when at least one slot
            // failed, otherwise the method returns an empty string.
            string _SettingsMessage = m_LocalMessage_Model.MessageInfo_106;
            // Going by the code, this collects slot numbers rather than GUIDs, each followed by ",
            // ": "0" for the coupler and the SlaveID for a slave, so a failed coupler plus a
            // failed slave 3 give "0, 3, ". The trailing separator is cut off before the text is
            // shown.
            string _RelodFailedModuleGUID = string.Empty; //用來存放所有及單個讀取失敗的GUID
            // These three strings are shared by the coupler block and every slave iteration, and
            // each module overwrites them. A failed product-info read sets all three to null, so a
            // module's model never carries the versions or serial number of the module read before
            // it.
            string _MCModeInfo_ProductVersion = string.Empty; //用來讀取Module ProductVersion Information
            string _MCModeInfo_FirmwareVersion = string.Empty; //用來讀取Module FirmwareVersion Information
            string _MCModeInfo_SerialNumber = string.Empty; //用來讀取Module SerialNumber Information
            // Collects the tree IDs of every entry refreshed in this call: the coupler, each
            // matched slave and the re-created CM111 children. For reloads other than All, only
            // these entries are copied into _GXSeriesBusChildList_Backup after the reads.
            List<string> _ReloadModuleGuidList = new List<string>(); //用來判斷重新讀取哪些模組，藉此判斷是否更新記錄原始資料的模組
            try
            {
                #region IF 選擇All 或 Coupler 準備讀取
                // The coupler is read for All and Coupler, and for Single only when the item
                // selected online is the first entry of _GXSeriesBusChildList, which this block
                // treats as the coupler entry. Product info is requested with slave ID 0 here,
                // while the slave block below passes each slave's SlaveID.
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Coupler || (_RelodType == ENUM_RelodType.Single && FmMain.CurrentOnlineGUID == _GXSeriesBusChildList[0].ID))
                {
                    #region GET Coupler
                    // Local to the coupler block. Any failed register read below clears it, but
                    // reading carries on, so the model is still filled with whatever did come back
                    // and the failure only shows up as "0" in the message.
                    bool _IsSuccess = true;

                    #region GET Module of Product Information
                    // The entry at index 0 is updated in place: the models built below are
                    // attached to it rather than replacing it, so its ID and position in the tree
                    // stay the same.
                    GXSeriesBusChild _TempCouplerModel = _GXSeriesBusChildList[0];
                    // A null result is treated as a failed read. The three shared strings are then
                    // set to null instead of keeping older values, and FmMain's coupler name and
                    // firmware are not updated, because those are only assigned in the success
                    // branch.
                    Fentavex.idesigner.Models.ProductInfo_Model _ProductModel = m_General.GetProductInfo(0, 0);
                    if (_ProductModel == null)
                    {
                        _IsSuccess = false;
                        _MCModeInfo_ProductVersion = null;
                        _MCModeInfo_FirmwareVersion = null;
                        _MCModeInfo_SerialNumber = null;
                    }
                    else
                    {
                        // The device's HardwareVersion is kept in the variable named
                        // ProductVersion and later written back to the model's HardwareVersion
                        // field.
                        _MCModeInfo_ProductVersion = _ProductModel.HardwareVersion;
                        _MCModeInfo_FirmwareVersion = _ProductModel.FirmwareVersion;
                        string _Name = ModuleNameConvert(_ProductModel.Type);
                        // ModuleNameConvert returns an empty string for a type code it does not
                        // know. The user is told, the device is disconnected, and reading stops.
                        if (_Name == string.Empty)
                        {
                            ShowMessageBox(m_LocalMessage_Model.MessageInfo_72, m_LocalMessage_Model.MessageInfo_8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            DeviceDisConnect(true);
                            // This early return happens before IsReadCouplerSettings is set and
                            // before any slave is read. It returns the same PrintLogInfo_5 text as
                            // the catch block at the end.
                            return m_LocalLog_Model.PrintLogInfo_5;
                        }
                        // The name and firmware are published through FmMain before the coupler
                        // feature lookup below, which reads them back from there. The slave
                        // feature lookups later in this method also pass these coupler values, so
                        // a slave read depends on this step having run now or in an earlier call.
                        i_Designer.Method.FmMain.CurrentOnlineCouplerName = _Name;
                        i_Designer.Method.FmMain.CurrentOnlineCouplerFirmwareVersion = _MCModeInfo_FirmwareVersion;

                        // The serial text has four parts: Type as four upper-case hex digits, year
                        // and week of test left-padded to two digits, and the serial number
                        // left-padded to five. For example, Type 0x1A2, year 5, week 12 and serial
                        // 345 give "GX-" + "01A2" + "05" + "12" + "00345" = "GX-01A2051200345".
                        // PadLeft never shortens, so a six-digit serial stays six digits.
                        string _TypeTemp_Str = _ProductModel.Type.ToString("X4");
                        string _YearTemp_Str = Convert.ToString(_ProductModel.YearOfTest).PadLeft(2, '0');
                        string _WeekTemp_Str = Convert.ToString(_ProductModel.WeekOfTest).PadLeft(2, '0');
                        string _SerialTemp_Str = Convert.ToString(_ProductModel.SerialNumber).PadLeft(5, '0');
                        _MCModeInfo_SerialNumber = $"GX-" + _TypeTemp_Str + _YearTemp_Str + _WeekTemp_Str + _SerialTemp_Str;
                    }
                    #endregion

                    #region GET Module of Coupler Information
                    //Coupler Module
                    ushort? _SystemStayTime = m_General.GetSystemStayTime(0);
                    // Each network value is checked on its own. A null marks the coupler as failed
                    // but is still stored in the model as null, so the model holds null for that
                    // field rather than a value from an earlier read.
                    if (_SystemStayTime == null) { _IsSuccess = false; }
                    string _IP = m_General.GetIP(0);
                    if (_IP == null) { _IsSuccess = false; }
                    string _Mask = m_General.GetMask(0);
                    if (_Mask == null) { _IsSuccess = false; }
                    string _Gateway = m_General.GetGateway(0);
                    if (_Gateway == null) { _IsSuccess = false; }
                    string _MAC = m_General.GetMAC(0);
                    if (_MAC == null) { _IsSuccess = false; }
                    //讀取Coupler支援功能
                    FeatureSupportResult_Model _CouplerSupport = ModuleFeatureManager.Instance.GetCouplerSupport(FmMain.CurrentOnlineCouplerName, FmMain.CurrentOnlineCouplerFirmwareVersion);
                    #region Confirm Coupler 110, 120, 130, 140, 150
                    // Coupler feature support has just been looked up from FmMain's name and
                    // firmware; if the product-info read failed, these still hold whatever they
                    // held before this call. The coupler kind is chosen by substring match on that
                    // name, and every matched branch builds a Coupler_Model with SlotID "0". A
                    // name matching none of the five leaves the entry's models unchanged, although
                    // its ID is still added to the reload list below.
                    if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL140"))
                    {
                        //設定
                        Fentavex.idesigner.Models.Modules.Coupler_Model _Model = new Fentavex.idesigner.Models.Modules.Coupler_Model()
                        {
                            SystemStayTime = _SystemStayTime,
                            EthernetIP = _IP,
                            EthernetMask = _Mask,
                            EthernetGateway = _Gateway,
                            EthernetMAC = _MAC,
                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = _MCModeInfo_FirmwareVersion,
                            HardwareVersion = _MCModeInfo_ProductVersion,
                            SerialNumber = _MCModeInfo_SerialNumber
                        };
                        //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                        _TempCouplerModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                        //重新讀取前先將原先畫面上存放的工作階段參數帶回
                        _TempCouplerModel.CurrentCouplerModel = _Model;
                        //將功能強項結果帶回
                        _TempCouplerModel.featureSupportResult_Model = _CouplerSupport;
                    }
                    else if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL120"))
                    {
                        //設定
                        Fentavex.idesigner.Models.Modules.Coupler_Model _Model = new Fentavex.idesigner.Models.Modules.Coupler_Model()
                        {
                            SystemStayTime = _SystemStayTime,
                            EthernetIP = _IP,
                            EthernetMask = _Mask,
                            EthernetGateway = _Gateway,
                            EthernetMAC = _MAC,
                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = _MCModeInfo_FirmwareVersion,
                            HardwareVersion = _MCModeInfo_ProductVersion,
                            SerialNumber = _MCModeInfo_SerialNumber
                        };
                        //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                        _TempCouplerModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                        //重新讀取前先將原先畫面上存放的工作階段參數帶回
                        _TempCouplerModel.CurrentCouplerModel = _Model;
                        //將功能強項結果帶回
                        _TempCouplerModel.featureSupportResult_Model = _CouplerSupport;
                    }
                    else if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL130"))
                    {
                        //設定
                        Fentavex.idesigner.Models.Modules.Coupler_Model _Model = new Fentavex.idesigner.Models.Modules.Coupler_Model()
                        {
                            SystemStayTime = _SystemStayTime,
                            EthernetIP = _IP,
                            EthernetMask = _Mask,
                            EthernetGateway = _Gateway,
                            EthernetMAC = _MAC,
                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = _MCModeInfo_FirmwareVersion,
                            HardwareVersion = _MCModeInfo_ProductVersion,
                            SerialNumber = _MCModeInfo_SerialNumber
                        };
                        //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                        _TempCouplerModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                        //重新讀取前先將原先畫面上存放的工作階段參數帶回
                        _TempCouplerModel.CurrentCouplerModel = _Model;
                        //將功能強項結果帶回
                        _TempCouplerModel.featureSupportResult_Model = _CouplerSupport;
                    }
                    else if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL110"))
                    {
                        //Coupler Device Name
                        bool _IsDeviceNameSuccess = m_General.GetDeviceName(out string _DeviceName, 0);
                        // GetDeviceName reports success through its return value and hands the
                        // name back through the out parameter. The flag also counts toward the
                        // coupler's overall result and is stored on the model as
                        // IsDeviceNameSuccess, separate from the other fields.
                        if (_IsDeviceNameSuccess == false)
                        {
                            _IsSuccess = false;
                        }
                        //設定
                        Fentavex.idesigner.Models.Modules.Coupler_Model _Model = new Fentavex.idesigner.Models.Modules.Coupler_Model()
                        {
                            IsDeviceNameSuccess = _IsDeviceNameSuccess,
                            DeviceName = _DeviceName,
                            SystemStayTime = _SystemStayTime,
                            EthernetIP = _IP,
                            EthernetMask = _Mask,
                            EthernetGateway = _Gateway,
                            EthernetMAC = _MAC,
                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = _MCModeInfo_FirmwareVersion,
                            HardwareVersion = _MCModeInfo_ProductVersion,
                            SerialNumber = _MCModeInfo_SerialNumber
                        };
                        //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                        _TempCouplerModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                        //重新讀取前先將原先畫面上存放的工作階段參數帶回
                        _TempCouplerModel.CurrentCouplerModel = _Model;
                        //將功能強項結果帶回
                        _TempCouplerModel.featureSupportResult_Model = _CouplerSupport;
                    }
                    else if (FmMain.CurrentOnlineCouplerName.Contains("GX-CL150"))
                    {
                        //設定
                        Fentavex.idesigner.Models.Modules.Coupler_Model _Model = new Fentavex.idesigner.Models.Modules.Coupler_Model()
                        {
                            SystemStayTime = _SystemStayTime,
                            EthernetIP = _IP,
                            EthernetMask = _Mask,
                            EthernetGateway = _Gateway,
                            EthernetMAC = _MAC,
                            SlotID = "0",
                            ModuleName = FmMain.CurrentOnlineCouplerName,
                            FirmwareVersion = _MCModeInfo_FirmwareVersion,
                            HardwareVersion = _MCModeInfo_ProductVersion,
                            SerialNumber = _MCModeInfo_SerialNumber
                        };
                        //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                        _TempCouplerModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                        //重新讀取前先將原先畫面上存放的工作階段參數帶回
                        _TempCouplerModel.CurrentCouplerModel = _Model;
                        //將功能強項結果帶回
                        _TempCouplerModel.featureSupportResult_Model = _CouplerSupport;
                    }
                    #endregion
                    // A coupler failure is recorded as slot "0", the same value given to its
                    // model's SlotID, so the coupler appears in the final message the same way
                    // slaves appear by SlaveID.
                    if (_IsSuccess == false)
                    {
                        _RelodFailedModuleGUID += "0" + ", ";
                    }
                    #endregion
                    //讀取完成
                    IsReadCouplerSettings = true;
                    // As with IsReadCouplerSettings just above, this happens whether or not the
                    // coupler reads succeeded, so a partial reload still refreshes the coupler's
                    // backup copy.
                    _ReloadModuleGuidList.Add(_TempCouplerModel.ID);
                    #endregion
                }
                #endregion

                #region IF 選擇Slave 或 Single 準備讀取
                // Single enters this block too. For All and Slave every entry of m_SlaveInfoList
                // is read; for Single only the slave-table entries whose SlaveID equals the
                // selected item's ModbusID are read.
                if (_RelodType == ENUM_RelodType.All || _RelodType == ENUM_RelodType.Slave || _RelodType == ENUM_RelodType.Single)
                {
                    List<SlaveModuleInfo_Model> _SlaveTempList = new List<SlaveModuleInfo_Model>();

                    if (_RelodType == ENUM_RelodType.Single) //若為讀取單個時
                    {
                        // The selected tree item is found by its ID, and its ModbusID text is
                        // parsed as a byte to filter the slave table. ModbusID must therefore hold
                        // a number from 0 to 255; otherwise byte.Parse throws, control reaches the
                        // catch at the end, and both read flags are cleared.
                        GXSeriesBusChild _GXSeriesBusChild = _GXSeriesBusChildList.Find(m => m.ID == FmMain.CurrentOnlineGUID);
                        _SlaveTempList = m_SlaveInfoList.FindAll(m => m.SlaveID == byte.Parse(_GXSeriesBusChild.ModbusID));
                    }
                    else //若為讀取全部
                    {
                        // For All and Slave the loop runs directly over m_SlaveInfoList, so slaves
                        // are read in the order of that table.
                        _SlaveTempList = m_SlaveInfoList;
                    }

                    //逐一讀取slave坐標模組
                    foreach (var slave in _SlaveTempList)
                    {
                        // Reset for each slave, so each number added to the failure text refers to
                        // exactly one slave.
                        bool _IsSuccess = true;

                        #region GET Module of Product Information
                        // The tree entry is matched by ModbusID equal to the SlaveID's text. Names
                        // containing "GX-CL" and "Sub" are skipped because the CM111 code below
                        // gives its sub-module entries ModbusID "1", "2" and so on. Without the
                        // "Sub" exclusion, slave 1 could match a sub-module entry instead of the
                        // module itself.
                        GXSeriesBusChild _TempSlaveModel = _GXSeriesBusChildList.Find(m => m.ModbusID == slave.SlaveID.ToString() && !m.Name.Contains("GX-CL") && !m.Name.Contains("Sub"));
                        // The name is derived from the type code in the slave table, not from the
                        // tree entry, so the branch chosen below follows what the device reports.
                        string _Name = ModuleNameConvert(slave.Type);
                        // Slaves whose type code has no known name, or which have no tree entry,
                        // are skipped entirely: nothing is read, no failure is recorded, and their
                        // ID is not added to the reload list.
                        if (_Name != string.Empty && _TempSlaveModel != null)
                        {
                            // Product info is read for this slave's ID. On failure the shared
                            // version strings become null, so values from the previous slave do
                            // not carry over into this module's model.
                            Fentavex.idesigner.Models.ProductInfo_Model _ProductModel = m_General.GetProductInfo(slave.SlaveID, 0);
                            if (_ProductModel == null)
                            {
                                _IsSuccess = false;
                                _MCModeInfo_ProductVersion = null;
                                _MCModeInfo_FirmwareVersion = null;
                                _MCModeInfo_SerialNumber = null;
                            }
                            else
                            {
                                _MCModeInfo_ProductVersion = _ProductModel.HardwareVersion;
                                _MCModeInfo_FirmwareVersion = _ProductModel.FirmwareVersion;

                                // Same serial layout as the coupler: Type 0x0010, year 9, week 7
                                // and serial 42 give "GX-" + "0010" + "09" + "07" + "00042" =
                                // "GX-0010090700042".
                                string _TypeTemp_Str = _ProductModel.Type.ToString("X4");
                                string _YearTemp_Str = Convert.ToString(_ProductModel.YearOfTest).PadLeft(2, '0');
                                string _WeekTemp_Str = Convert.ToString(_ProductModel.WeekOfTest).PadLeft(2, '0');
                                string _SerialTemp_Str = Convert.ToString(_ProductModel.SerialNumber).PadLeft(5, '0');
                                _MCModeInfo_SerialNumber = $"GX-" + _TypeTemp_Str + _YearTemp_Str + _WeekTemp_Str + _SerialTemp_Str;
                            }

                            //讀取Module支援功能
                            FeatureSupportResult_Model _FeatureSupport= ModuleFeatureManager.Instance.GetFeatureSupport(_Name, _MCModeInfo_FirmwareVersion, FmMain.CurrentOnlineCouplerName, FmMain.CurrentOnlineCouplerFirmwareVersion);

                            #region Confirm Module is Digital
                            // Feature support has just been looked up from this module's name and
                            // firmware together with the coupler's name and firmware; when product
                            // info failed, a null firmware is passed. Only the DQ branch consults
                            // the result while reading, but every branch stores it on the entry.
                            // Families are chosen by substring tests in a fixed order, and the
                            // first match wins.
                            if (_Name.Contains("GX-DI"))
                            {
                                // 16 when the name contains "40", otherwise 32. The value only
                                // sizes the null list used when GetDIFilterStayTime fails, because
                                // a successful read supplies its own list.
                                int _DividedNumber = _Name.Contains("40") ? 16 : 32;
                                // One call returns both the filter mode and the per-channel filter
                                // times. On failure both become null, for example 32 null times
                                // for a name without "40".
                                Fentavex.idesigner.Models.Modules.Digital_Model _TempDigital = m_General.GetDIFilterStayTime(slave.SlaveID, 0);
                                if (_TempDigital == null)
                                {
                                    _IsSuccess = false;
                                    _TempDigital = new Fentavex.idesigner.Models.Modules.Digital_Model()
                                    {
                                        DI_FilterStayTimeMode = null,
                                        DI_FilterStayTime = Enumerable.Repeat<byte?>(null, _DividedNumber).ToList()
                                    };
                                }
                                // Only the DI fields of Digital_Model are filled here; the DO
                                // fields are not set for this family.
                                Fentavex.idesigner.Models.Modules.Digital_Model _Model = new Fentavex.idesigner.Models.Modules.Digital_Model()
                                {
                                    DI_FilterStayTimeMode = _TempDigital.DI_FilterStayTimeMode,
                                    DI_FilterStayTime = _TempDigital.DI_FilterStayTime,
                                    SlotID = Convert.ToString(slave.SlaveID),
                                    ModuleName = _Name,
                                    FirmwareVersion = _MCModeInfo_FirmwareVersion,
                                    HardwareVersion = _MCModeInfo_ProductVersion,
                                    SerialNumber = _MCModeInfo_SerialNumber
                                };
                                //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                                _TempSlaveModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                                //重新讀取前先將原先畫面上存放的工作階段參數帶回
                                _TempSlaveModel.CurrentDigitalModel = _Model;
                                //將功能強項結果帶回
                                _TempSlaveModel.featureSupportResult_Model = _FeatureSupport;
                            }
                            else if (_Name.Contains("GX-DQ"))
                            {
                                // Here the test is for the single character "4" anywhere in the
                                // name, giving 16, otherwise 32. Unlike the DI branch, this count
                                // also sets how many per-channel stay times are read below.
                                int _DividedNumber = _Name.Contains("4") ? 16 : 32;
                                // Stay times are read only when the feature lookup lists
                                // "DQ_StayTime". Otherwise the list stays all null and no failure
                                // is recorded for it, so an unsupported feature is not reported as
                                // a failed read.
                                bool _DoStayTimeSupport = _FeatureSupport.SupportedFeatures.Contains("DQ_StayTime");
                                List<ushort?> _TempDO_StayTimeList = Enumerable.Repeat<ushort?>(null, _DividedNumber).ToList();
                                if (_DoStayTimeSupport)
                                {
                                    // One read per channel, with the channel index cast to byte. A
                                    // single null marks the slave as failed but the loop
                                    // continues: a miss on channel 5 of 16 leaves index 5 null and
                                    // the other 15 filled.
                                    for (int i = 0; i < _DividedNumber; i++)
                                    {
                                        var _StayTimeValue = m_General.GetDOStayTime(slave.SlaveID, (byte)i, 0);
                                        if (_StayTimeValue == null) { _IsSuccess = false; }
                                        _TempDO_StayTimeList[i] = _StayTimeValue;
                                    }
                                }
                                // The stay modes come back as one list for all channels; on
                                // failure the list becomes _DividedNumber nulls, matching the
                                // length of the stay-time list.
                                List<byte?> _TempDO_Mode = m_General.GetDOStayMode(slave.SlaveID, 0);
                                if (_TempDO_Mode == null)
                                {
                                    _IsSuccess = false;
                                    _TempDO_Mode = Enumerable.Repeat<byte?>(null, _DividedNumber).ToList();
                                }
                                Fentavex.idesigner.Models.Modules.Digital_Model _Model = new Fentavex.idesigner.Models.Modules.Digital_Model()
                                {
                                    DO_StayMode = _TempDO_Mode,
                                    DO_StayTime = _TempDO_StayTimeList,
                                    SlotID = Convert.ToString(slave.SlaveID),
                                    ModuleName = _Name,
                                    FirmwareVersion = _MCModeInfo_FirmwareVersion,
                                    HardwareVersion = _MCModeInfo_ProductVersion,
                                    SerialNumber = _MCModeInfo_SerialNumber
                                };
                                //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                                _TempSlaveModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                                //重新讀取前先將原先畫面上存放的工作階段參數帶回
                                _TempSlaveModel.CurrentDigitalModel = _Model;
                                //將功能強項結果帶回
                                _TempSlaveModel.featureSupportResult_Model = _FeatureSupport;
                            }
                            #endregion
                            #region Confirm Module is Analog
                            else if (_Name.Contains("GX-A"))
                            {
                                // Voltage or current is decided by whether the name contains "V".
                                // The channel count is 8 when the name contains "3", otherwise 4,
                                // and it is used only to size the null lists that replace failed
                                // reads.
                                bool _IsVoltageMode = _Name.Contains("V");
                                int _ChannelNumber = _Name.Contains("3") ? 8 : 4;
                                // Channel enable is read through m_General, the same call the
                                // RT200/TC200 branch uses; a failure gives _ChannelNumber nulls.
                                List<byte?> _TempAI_SlaveChannelEnabled = m_General.GetSlaveChannelEnable(slave.SlaveID, 0);
                                if (_TempAI_SlaveChannelEnabled == null)
                                {
                                    _IsSuccess = false;
                                    _TempAI_SlaveChannelEnabled = Enumerable.Repeat<byte?>(null, _ChannelNumber).ToList();
                                }
                                // Data mode and filter level arrive together in one IModule_Model;
                                // on failure both fields are null.
                                var _Mode = m_General.GetSlaveDataMode(slave.SlaveID, 0);
                                if (_Mode == null)
                                {
                                    _IsSuccess = false;
                                    _Mode = new IModule_Model()
                                    {
                                        DataMode_16bits = null,
                                        FilterLevel = null
                                    };
                                }
                                // Only one of the two mode fields is read. A voltage module gets a
                                // per-channel list in AnalogVoltageMode and leaves
                                // AnalogCurrentMode null; a current module gets a single byte in
                                // AnalogCurrentMode and leaves the voltage list null.
                                byte? _TempAI_Mode = null;
                                List<byte?> _TempAI_VoltageMode = null;
                                if (_IsVoltageMode)
                                {
                                    _TempAI_VoltageMode = m_Analog.GetAnalogVoltageMode(slave.SlaveID, 0);
                                    if (_TempAI_VoltageMode == null)
                                    {
                                        _IsSuccess = false;
                                        _TempAI_VoltageMode = Enumerable.Repeat<byte?>(null, _ChannelNumber).ToList();
                                    }
                                }
                                else
                                {
                                    // A null current mode marks failure but needs no replacement
                                    // value, since the field is a nullable scalar and is stored as
                                    // null.
                                    _TempAI_Mode = m_Analog.GetAnalogCurrentMode(slave.SlaveID, 0);
                                    if (_TempAI_Mode == null) { _IsSuccess = false; }
                                }
                                // Offsets are one list per module; on failure the list becomes
                                // _ChannelNumber nulls, so a 4-channel module still gets four
                                // entries.
                                List<short?> _TempAI_Offset = m_Analog.GetOffset(slave.SlaveID, 0);
                                if (_TempAI_Offset == null)
                                {
                                    _IsSuccess = false;
                                    _TempAI_Offset = Enumerable.Repeat<short?>(null, _ChannelNumber).ToList();
                                }
                                // Upper and lower limits come back together in one Analog_Model.
                                // On failure, a model holding two lists of _ChannelNumber nulls is
                                // used instead, and only its two lists are copied into the new
                                // model below.
                                var _TempAI_Limit = m_Analog.GetLimit(slave.SlaveID, 0);
                                if (_TempAI_Limit == null)
                                {
                                    _IsSuccess = false;
                                    _TempAI_Limit = new Analog_Model()
                                    {
                                        UpperLimit = Enumerable.Repeat<short?>(null, _ChannelNumber).ToList(),
                                        LowerLimit = Enumerable.Repeat<short?>(null, _ChannelNumber).ToList(),
                                    };
                                }
                                // The analog model gathers the results of every read above;
                                // UpperLimit and LowerLimit are split out of the temporary limit
                                // model, which is not kept.
                                Fentavex.idesigner.Models.Modules.Analog_Model _Model = new Fentavex.idesigner.Models.Modules.Analog_Model()
                                {
                                    SlaveChannelEnable = _TempAI_SlaveChannelEnabled,
                                    DataMode_16bits = _Mode.DataMode_16bits,
                                    FilterLevel = _Mode.FilterLevel,
                                    AnalogCurrentMode = _TempAI_Mode,
                                    AnalogVoltageMode = _TempAI_VoltageMode,
                                    Offset = _TempAI_Offset,
                                    UpperLimit = _TempAI_Limit.UpperLimit,
                                    LowerLimit = _TempAI_Limit.LowerLimit,
                                    SlotID = Convert.ToString(slave.SlaveID),
                                    ModuleName = _Name,
                                    FirmwareVersion = _MCModeInfo_FirmwareVersion,
                                    HardwareVersion = _MCModeInfo_ProductVersion,
                                    SerialNumber = _MCModeInfo_SerialNumber
                                };

                                //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                                _TempSlaveModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                                //重新讀取前先將原先畫面上存放的工作階段參數帶回
                                _TempSlaveModel.CurrentAnalogModel = _Model;
                                //將功能強項結果帶回
                                _TempSlaveModel.featureSupportResult_Model = _FeatureSupport;
                            }
                            #endregion
                            #region Confirm Module is CM111
                            else if (_Name.Contains("GX-CM111"))
                            {
                                //紀錄原始子設備數量
                                string _TempSubModuleParentID = _TempSlaveModel.ID;
                                // The position just after the CM111 entry. It is taken before the
                                // old sub-module entries are removed and is incremented on each
                                // insert, so the new children follow their parent in the order the
                                // device reports them.
                                int index = _GXSeriesBusChildList.FindIndex(m => m.ID == _TempSlaveModel.ID)+1;
                                //讀取現有子設備設置
                                Fentavex.idesigner.Models.Modules.ModbusRTU_Model _TempModbusRTU = m_CM111.GetModbusRTUSubModuleSize(slave.SlaveID, 0);
                                // Sub-module input/output counts and sizes come from one read; on
                                // failure all four fields are null.
                                if (_TempModbusRTU == null)
                                {
                                    _IsSuccess = false;
                                    _TempModbusRTU = new Fentavex.idesigner.Models.Modules.ModbusRTU_Model()
                                    {
                                        SubModuleInputCount = null,
                                        SubModuleOutputCount = null,
                                        SubModuleInputSize = null,
                                        SubModuleOutputSize = null
                                    };
                                }
                                // A failed mode-enable read marks the slave as failed, and the
                                // value simply stays null in the model.
                                byte? _TempModbusRTU_EnabledMode = m_CM111.GetModeEnable(slave.SlaveID, 0);
                                if (_TempModbusRTU_EnabledMode == null)
                                {
                                    _IsSuccess = false;
                                }
                                List<Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model> _TempModbusRTU_PortConfigList = new List<Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model>();
                                // Ports 1 to 3 are read in order. A failed port gets a model with
                                // only its Port number set, so the list always holds three entries
                                // for ports 1, 2 and 3, matching the three flags in
                                // IsPortSettingsCorrect below.
                                for (byte n = 1; n <= 3; n++)
                                {
                                    Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model _TempModbus = m_CM111.GetModbusRTUPortConfig(slave.SlaveID, n, 0);
                                    if (_TempModbus == null)
                                    {
                                        _IsSuccess = false;
                                        _TempModbus = new Fentavex.idesigner.Models.Modules.ModbusRTUPortConfig_Model() { Port = n };
                                    }
                                    _TempModbusRTU_PortConfigList.Add(_TempModbus);
                                }
                                // This list both drives the re-created tree children and is stored
                                // as ModbusRTUSubModuleList. A null result becomes an empty list
                                // without marking failure, and the removal that follows then
                                // leaves the CM111 with no children in the tree.
                                List<Fentavex.idesigner.Models.Modules.SubModule_Model> _TempModbusRTU_SubModuleList = m_CM111.GetSubModuleNumType(slave.SlaveID, 0);
                                if (_TempModbusRTU_SubModuleList == null)
                                {
                                    _TempModbusRTU_SubModuleList = new List<SubModule_Model>();
                                }
                                //移除Modbus RTU Module原始的子設備資訊
                                _GXSeriesBusChildList.RemoveAll((GXSeriesBusChild x) => x.ParentID == _TempSubModuleParentID);
                                //向Modbus RTU Module中添加子設備資訊
                                for (int i = 0; i < _TempModbusRTU_SubModuleList.Count; i++)
                                {
                                    // Each child's display name comes from the rules table, looked
                                    // up by the reported sub-module type, function code and
                                    // FmMain.CurrentFeature.
                                    SubModuleRules_Model subModuleRules_Model = SubModuleRules_Info.GetSubModuleRulesInfo(_TempModbusRTU_SubModuleList[i].SubModuleType, _TempModbusRTU_SubModuleList[i].SubModuleFunctionCode , FmMain.CurrentFeature);
                                    // Each child gets a new GUID in "N" format (32 hex digits, no
                                    // hyphens) and a ModbusID equal to its 1-based position, so
                                    // three reported sub-modules become "1", "2" and "3". Because
                                    // the GUIDs change on every reload, the backup step at the end
                                    // removes the old children by ParentID instead of matching
                                    // them by ID.
                                    _GXSeriesBusChildList.Insert(index++, new GXSeriesBusChild()
                                    {
                                        ID = Guid.NewGuid().ToString("N"),
                                        ParentID = _TempSubModuleParentID,
                                        Name = subModuleRules_Model.SubModuleName,
                                        ModbusID = (i + 1).ToString()
                                    });
                                }
                                // The children are fetched again from the live list, so the config
                                // loop works on the entries just inserted, in tree order.
                                List<GXSeriesBusChild> _TempSubModuleList = _GXSeriesBusChildList.FindAll(x => x.ParentID == _TempSubModuleParentID);
                                //Read Sub-Module Config
                                for (int i = 0; i < _TempSubModuleList.Count; i++)
                                {
                                    string _TempSubModuleName = _TempSubModuleList[i].Name;
                                    // Each config is requested with the child's ModbusID as the
                                    // sub-module index, which is its 1-based position from the
                                    // insert above.
                                    Fentavex.idesigner.Models.Modules.SubModule_Model _SubModuleConfig = m_CM111.GetSubModuleConfig(slave.SlaveID, Convert.ToByte(_TempSubModuleList[i].ModbusID), 0);
                                    // A null config does not mark the slave as failed. The child
                                    // instead gets a model whose null fields depend on its name
                                    // family, with SubModuleIndex set to i + 1.
                                    if (_SubModuleConfig == null)
                                    {
                                        byte _TempSubModuleIndex = (byte)(i + 1);
                                        // The exact names are tested before the generic prefixes
                                        // because they contain them: "SubMS_Status" and
                                        // "SubM_Polling_Time" also contain "SubM", and
                                        // "SubF_Control_Status" contains "SubF". Moving the "SubM"
                                        // or "SubF" test earlier would send these names to a
                                        // different set of null fields.
                                        if (_TempSubModuleName.Contains("SubMS_Status") ||_TempSubModuleName.Contains("SubM_Control_Output"))
                                        {
                                            _TempSubModuleList[i].CurrentSubModuleModel = new Fentavex.idesigner.Models.Modules.SubModule_Model
                                            {
                                                SubModuleIndex = _TempSubModuleIndex,
                                                ModuleName = _TempSubModuleName
                                            };
                                        }
                                        else if (_TempSubModuleName.Contains("SubM_Polling_Time") || _TempSubModuleName.Contains("SubMS_ErrorInfo"))
                                        {
                                            _TempSubModuleList[i].CurrentSubModuleModel = new Fentavex.idesigner.Models.Modules.SubModule_Model
                                            {
                                                SubModuleIndex = _TempSubModuleIndex,
                                                ModuleName = _TempSubModuleName,
                                                SubModuleByteSwap = null
                                            };
                                        }
                                        else if (_TempSubModuleName.Contains("SubF_Control_Status"))
                                        {
                                            _TempSubModuleList[i].CurrentSubModuleModel = new Fentavex.idesigner.Models.Modules.SubModule_Model
                                            {
                                                SubModuleIndex = _TempSubModuleIndex,
                                                ModuleName = _TempSubModuleName,
                                                SubModulePort = null,
                                                SubModuleByteSwap = null
                                            };
                                        }
                                        else if (_TempSubModuleName.Contains("SubM"))
                                        {
                                            _TempSubModuleList[i].CurrentSubModuleModel = new Fentavex.idesigner.Models.Modules.SubModule_Model
                                            {
                                                SubModuleIndex = _TempSubModuleIndex,
                                                ModuleName = _TempSubModuleName,
                                                SubModuleModbusID = null,
                                                SubModuleFunctionCode = null,
                                                SubModuleAddress = null,
                                                SubModuleSize = null,
                                                SubModulePort = null,
                                                SubModuleByteSwap = null,
                                                SubModuleDelayTime = null
                                            };
                                        }
                                        else if (_TempSubModuleName.Contains("SubS"))
                                        {
                                            _TempSubModuleList[i].CurrentSubModuleModel = new Fentavex.idesigner.Models.Modules.SubModule_Model
                                            {
                                                SubModuleIndex = _TempSubModuleIndex,
                                                ModuleName = _TempSubModuleName,
                                                SubModuleSize = null,
                                                SubModulePort = null,
                                                SubModuleByteSwap = null
                                            };
                                        }
                                        else if (_TempSubModuleName.Contains("SubF"))
                                        {
                                            _TempSubModuleList[i].CurrentSubModuleModel = new Fentavex.idesigner.Models.Modules.SubModule_Model
                                            {
                                                SubModuleIndex = _TempSubModuleIndex,
                                                ModuleName = _TempSubModuleName,
                                                SubModuleSize = null,
                                                SubModulePort = null,
                                                SubModuleByteSwap = null
                                            };
                                        }
                                        else
                                        {
                                            _TempSubModuleList[i].CurrentSubModuleModel = new Fentavex.idesigner.Models.Modules.SubModule_Model
                                            {
                                                SubModuleIndex = _TempSubModuleIndex,
                                                ModuleName = _TempSubModuleName,
                                            };
                                        }
                                    }
                                    else
                                    {
                                        ((IModule_Model)_SubModuleConfig).ModuleName = _TempSubModuleName;
                                        // On success the device's config object is used as
                                        // returned; only its ModuleName is overwritten with the
                                        // tree name.
                                        _TempSubModuleList[i].CurrentSubModuleModel = _SubModuleConfig;
                                    }
                                    // Waits 20 ms after each sub-module, so ten sub-modules add
                                    // about 200 ms to the reload.
                                    Thread.Sleep(20);
                                }
                                // The tree is rebound to the modified list and expanded so the
                                // inserted children appear. This happens once per CM111, inside
                                // the slave loop.
                                moduleTreeList.DataSource = _GXSeriesBusChildList;
                                moduleTreeList.RefreshDataSource();
                                moduleTreeList.ExpandAll();
                                //設定
                                Fentavex.idesigner.Models.Modules.ModbusRTU_Model _Model = new Fentavex.idesigner.Models.Modules.ModbusRTU_Model()
                                {
                                    IsPortSettingsCorrect = new List<bool>() { true, true, true },
                                    IsSubFSettingsCorrect = true,
                                    ModbusRTUModeEnable = _TempModbusRTU_EnabledMode,
                                    ModbusRTUPortConfigList = _TempModbusRTU_PortConfigList,
                                    ModbusRTUSubModuleList = _TempModbusRTU_SubModuleList,
                                    SubModuleInputCount = _TempModbusRTU.SubModuleInputCount,
                                    SubModuleOutputCount = _TempModbusRTU.SubModuleOutputCount,
                                    SubModuleInputSize = _TempModbusRTU.SubModuleInputSize,
                                    SubModuleOutputSize = _TempModbusRTU.SubModuleOutputSize,
                                    SlotID = Convert.ToString(slave.SlaveID),
                                    ModuleName = _Name,
                                    FirmwareVersion = _MCModeInfo_FirmwareVersion,
                                    HardwareVersion = _MCModeInfo_ProductVersion,
                                    SerialNumber = _MCModeInfo_SerialNumber
                                };
                                //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                                _TempSlaveModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                                //重新讀取前先將原先畫面上存放的工作階段參數帶回
                                _TempSlaveModel.CurrentModbusRTUModel = _Model;
                                //將功能強項結果帶回
                                _TempSlaveModel.featureSupportResult_Model = _FeatureSupport;
                            }
                            #endregion
                            #region Confirm Module is RT200
                            else if (_Name.Contains("GX-RT200") || _Name.Contains("GX-TC200"))
                            {
                                // RT200 and TC200 share this branch and one RT_Model type. The
                                // flag decides which configuration call is made and which fields
                                // are copied into the final model.
                                bool _IsRT200 = _Name.Contains("GX-RT200");
                                // Every null list in this branch has a fixed length of four
                                // channels, rather than one derived from the name as in the analog
                                // branch.
                                List<byte?> _TempRT200_ChannelEnabledList = m_General.GetSlaveChannelEnable(slave.SlaveID, 0);
                                if (_TempRT200_ChannelEnabledList == null)
                                {
                                    _IsSuccess = false;
                                    _TempRT200_ChannelEnabledList = new List<byte?>()
                                    {
                                        null,
                                        null,
                                        null,
                                        null
                                    };
                                }
                                // Data mode and filter level are read the same way as for analog
                                // modules; on failure both are null.
                                var _TempRT200_ModeList = m_General.GetSlaveDataMode(slave.SlaveID, 0);
                                if (_TempRT200_ModeList == null)
                                {
                                    _IsSuccess = false;
                                    _TempRT200_ModeList = new IModule_Model()
                                    {
                                        DataMode_16bits = null,
                                        FilterLevel = null
                                    };
                                }
                                // An RTD configuration supplies resistance modes, wiring mode and
                                // temperature unit; a TC configuration supplies sensor types and
                                // temperature unit. Each has its own all-null fallback when the
                                // read fails.
                                Fentavex.idesigner.Models.Modules.RT_Model _TempRT200 = null;
                                if (_IsRT200)
                                {
                                    _TempRT200 = m_RT.GetRTDConfig(slave.SlaveID, 0);
                                    if (_TempRT200 == null)
                                    {
                                        _IsSuccess = false;
                                        _TempRT200 = new Fentavex.idesigner.Models.Modules.RT_Model
                                        {
                                            ResistanceModeList = Enumerable.Repeat<byte?>(null, 4).ToList(),
                                            WiringMode = null,
                                            TemperatureUnit = null,
                                        };
                                    }
                                }
                                else
                                {
                                    _TempRT200 = m_RT.GetTCConfig(slave.SlaveID, 0);
                                    if (_TempRT200 == null)
                                    {
                                        _IsSuccess = false;
                                        _TempRT200 = new Fentavex.idesigner.Models.Modules.RT_Model
                                        {
                                            SensorType = Enumerable.Repeat<byte?>(null, 4).ToList(),
                                            TemperatureUnit = null,
                                        };
                                    }
                                }
                                // Offsets are read through m_Analog, the same call the analog
                                // branch uses, with four nulls on failure.
                                List<short?> _TempOffsetList = m_Analog.GetOffset(slave.SlaveID, 0);
                                if (_TempOffsetList == null)
                                {
                                    _IsSuccess = false;
                                    _TempOffsetList = Enumerable.Repeat<short?>(null, 4).ToList();
                                }
                                // Fields belonging to the other variant are forced to null, so an
                                // RT200 model never carries SensorType and a TC200 model never
                                // carries resistance or wiring values. TemperatureUnit is taken
                                // from whichever configuration was read.
                                Fentavex.idesigner.Models.Modules.RT_Model _Model = new Fentavex.idesigner.Models.Modules.RT_Model
                                {
                                    SlaveChannelEnable = _TempRT200_ChannelEnabledList,
                                    DataMode_16bits = _TempRT200_ModeList.DataMode_16bits,
                                    FilterLevel = _TempRT200_ModeList.FilterLevel,
                                    ResistanceModeList = _IsRT200 ? _TempRT200.ResistanceModeList : null,
                                    WiringMode = _IsRT200 ? _TempRT200.WiringMode : null,
                                    SensorType = _IsRT200 ? null : _TempRT200.SensorType,
                                    TemperatureUnit = _TempRT200.TemperatureUnit,
                                    Offset = _TempOffsetList
                                };
                                ((IModule_Model)_Model).SlotID = Convert.ToString(slave.SlaveID);
                                ((IModule_Model)_Model).ModuleName = _Name;
                                ((IModule_Model)_Model).FirmwareVersion = _MCModeInfo_FirmwareVersion;
                                ((IModule_Model)_Model).HardwareVersion = _MCModeInfo_ProductVersion;
                                ((IModule_Model)_Model).SerialNumber = _MCModeInfo_SerialNumber;
                                //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                                _TempSlaveModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                                //重新讀取前先將原先畫面上存放的工作階段參數帶回
                                _TempSlaveModel.CurrentRTModel = _Model;
                                //將功能強項結果帶回
                                _TempSlaveModel.featureSupportResult_Model = _FeatureSupport;
                            }
                            #endregion
                            #region Confirm Module is PL
                            else if (_Name.Contains("GX-PL100"))
                            {
                                // PL100 reads the 16-bit and 32-bit data modes instead of a filter
                                // level; on failure both are null.
                                var _TempPL_Mode = m_General.GetSlaveDataMode(slave.SlaveID, 0);
                                if (_TempPL_Mode == null)
                                {
                                    _IsSuccess = false;
                                    _TempPL_Mode = new IModule_Model()
                                    {
                                        DataMode_16bits = null,
                                        DataMode_32bits = null
                                    };
                                }
                                // Pulse mode and brake time are single values for the whole
                                // module; a null marks failure and is stored as null.
                                byte? _TempPulseMode = m_PL.GetPL_PulseMode(slave.SlaveID, 0);
                                if (_TempPulseMode == null) { _IsSuccess = false; }
                                int? _TempBrakeTime = m_PL.GetPL_BrakeTime(slave.SlaveID, 0);
                                if (_TempBrakeTime == null) { _IsSuccess = false; }
                                (int? Channel1, int? Channel2) _TempStartupSpeed = m_PL.GetPL_StartupSpeed(slave.SlaveID, 0);
                                // Each two-channel read returns a tuple, and it counts as failed
                                // only when both channels are null. A single missing channel is
                                // stored as null but does not put the slave into the failure
                                // message.
                                if (_TempStartupSpeed.Channel1 == null && _TempStartupSpeed.Channel2 == null) { _IsSuccess = false; }
                                (byte? Channel1, byte? Channel2) _TempHomingMode = m_PL.GetPL_HomingMode(slave.SlaveID, 0);
                                if (_TempHomingMode.Channel1 == null && _TempHomingMode.Channel2 == null) { _IsSuccess = false; }
                                (int? Channel1, int? Channel2) _TempHomingSpeed = m_PL.GetPL_HomingSpeed(slave.SlaveID, 0);
                                if (_TempHomingSpeed.Channel1 == null && _TempHomingSpeed.Channel2 == null) { _IsSuccess = false; }
                                (int? Channel1, int? Channel2) _TempHomingApprochSpeed = m_PL.GetPL_HomingApprochSpeed(slave.SlaveID, 0);
                                if (_TempHomingApprochSpeed.Channel1 == null && _TempHomingApprochSpeed.Channel2 == null) { _IsSuccess = false; }
                                (byte? Channel1, byte? Channel2) _TempInputLogic = m_PL.GetPL_InputLogic(slave.SlaveID, 0);
                                if (_TempInputLogic.Channel1 == null && _TempInputLogic.Channel2 == null) { _IsSuccess = false; }
                                (int? Channel1, int? Channel2) _TempScaling = m_PL.GetPL_Scaling(slave.SlaveID, 0);
                                if (_TempScaling.Channel1 == null && _TempScaling.Channel2 == null) { _IsSuccess = false; }
                                // Channel1 values of every tuple go into the first
                                // PL_ChannelSetting_Model and Channel2 values into the second, so
                                // ChannelSetting always has exactly two entries.
                                Fentavex.idesigner.Models.Modules.PL_Model _Model = new Fentavex.idesigner.Models.Modules.PL_Model
                                {
                                    DataMode_16bits = _TempPL_Mode.DataMode_16bits,
                                    DataMode_32bits = _TempPL_Mode.DataMode_32bits,
                                    PulseMode = _TempPulseMode,
                                    BrakeTime = _TempBrakeTime,
                                    ChannelSetting = new List<PL_ChannelSetting_Model>()
                                    {
                                        new PL_ChannelSetting_Model()
                                        {
                                            StartupSpeed = _TempStartupSpeed.Channel1,
                                            HomingMode = _TempHomingMode.Channel1,
                                            HomingSpeed = _TempHomingSpeed.Channel1,
                                            HomingApprochSpeed = _TempHomingApprochSpeed.Channel1,
                                            InputLogic = _TempInputLogic.Channel1,
                                            Scaling = _TempScaling.Channel1
                                        },
                                        new PL_ChannelSetting_Model()
                                        {
                                            StartupSpeed = _TempStartupSpeed.Channel2,
                                            HomingMode = _TempHomingMode.Channel2,
                                            HomingSpeed = _TempHomingSpeed.Channel2,
                                            HomingApprochSpeed = _TempHomingApprochSpeed.Channel2,
                                            InputLogic = _TempInputLogic.Channel2,
                                            Scaling = _TempScaling.Channel2
                                        }
                                    },
                                    SlotID = Convert.ToString(slave.SlaveID),
                                    ModuleName = _Name,
                                    FirmwareVersion= _MCModeInfo_FirmwareVersion,
                                    HardwareVersion= _MCModeInfo_ProductVersion,
                                    SerialNumber= _MCModeInfo_SerialNumber,
                                };
                                //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                                _TempSlaveModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                                //重新讀取前先將原先畫面上存放的工作階段參數帶回
                                _TempSlaveModel.CurrentPLModel = _Model;
                                //將功能強項結果帶回
                                _TempSlaveModel.featureSupportResult_Model = _FeatureSupport;
                            }
                            #endregion
                            #region Confirm Module is HC
                            else if (_Name.Contains("GX-HC100"))
                            {
                                // HC100 reads the 32-bit data mode plus filter level; on failure
                                // both are null.
                                var _TempHC_Mode = m_General.GetSlaveDataMode(slave.SlaveID, 0);
                                if (_TempHC_Mode == null)
                                {
                                    _IsSuccess = false;
                                    _TempHC_Mode = new IModule_Model()
                                    {
                                        DataMode_32bits = null,
                                        FilterLevel = null
                                    };
                                }
                                List<Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model> _TempHC_ChannelSettingList = new List<Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model>();
                                // Channels 0 and 1 are read one after the other, and each produces
                                // one HC_ChannelSetting_Model, so ChannelSetting always holds two
                                // entries in channel order.
                                for (int channel = 0; channel < 2; channel++)
                                {
                                    byte? _TempCountMode = m_HC.GetHC_CountMode(slave.SlaveID, (byte)channel, 0);
                                    if (_TempCountMode == null) { _IsSuccess = false; }
                                    int? _TempDefaultCount = m_HC.GetHC_DefaultCount(slave.SlaveID, (byte)channel, 0);
                                    if (_TempDefaultCount == null) { _IsSuccess = false; }
                                    byte? _TempEncoderMul = m_HC.GetHC_EncoderMul(slave.SlaveID, (byte)channel, 0);
                                    if (_TempEncoderMul == null) { _IsSuccess = false; }
                                    (ushort? EncoderResolution, byte? EncoderFilterLevel) _TempEncoderProty = m_HC.GetHC_EncoderProty(slave.SlaveID, (byte)channel, 0);
                                    // The encoder tuple counts as failed only when both resolution
                                    // and filter level are null; one missing part is stored as
                                    // null without marking failure.
                                    if (_TempEncoderProty.EncoderResolution == null && _TempEncoderProty.EncoderFilterLevel == null) { _IsSuccess = false; }
                                    // On failure the measurement settings become a model with
                                    // every field null, so MeasureProty on the channel is never
                                    // itself null.
                                    var _TempMeasureProty = m_HC.GetHC_MeasureProty(slave.SlaveID, (byte)channel, 0);
                                    if (_TempMeasureProty == null)
                                    {
                                        _IsSuccess = false;
                                        _TempMeasureProty = new HC_MeasureProty_Model()
                                        {
                                            Measurement1Type = null,
                                            Measurement2Type = null,
                                            SpeedMeasureUpdateInterval = null,
                                            Radius = null,
                                            Velocity = null,
                                            SinglePulseDistance = null,
                                            Measure1FloatingPointPrecision = null,
                                            Measure2FloatingPointPrecision = null
                                        };
                                    }
                                    byte? _TempDICaptureMode = m_HC.GetHC_DI_CaptureMode(slave.SlaveID, (byte)channel, 0);
                                    if (_TempDICaptureMode == null) { _IsSuccess = false; }
                                    _TempHC_ChannelSettingList.Add(new HC_ChannelSetting_Model()
                                    {
                                        CountMode = _TempCountMode,
                                        DefaultCount = _TempDefaultCount,
                                        EncoderMul = _TempEncoderMul,
                                        EncoderResolution = _TempEncoderProty.EncoderResolution,
                                        EncoderFilterLevel = _TempEncoderProty.EncoderFilterLevel,
                                        MeasureProty = _TempMeasureProty,
                                        DICaptureMode = _TempDICaptureMode,
                                    });
                                }
                                // Input signal type and DI function are read once per module, not
                                // per channel, and fill the single-value fields of the model.
                                byte? _TempSingalSignType = m_HC.GetHC_InputSignType(slave.SlaveID, 0);
                                if (_TempSingalSignType == null) { _IsSuccess = false; }
                                byte? _TempDiFunc = m_HC.GetHC_DIFunc(slave.SlaveID, 0);
                                if (_TempDiFunc == null) { _IsSuccess = false; }
                                // DIFuncList, DOMode and DOCompare are set to null here; these are
                                // the fields the HC110 branch fills, so an HC100 model carries
                                // only the single DIFunc value.
                                Fentavex.idesigner.Models.Modules.HC_Model _Model = new Fentavex.idesigner.Models.Modules.HC_Model
                                {
                                    DataMode_32bits = _TempHC_Mode.DataMode_32bits,
                                    FilterLevel = _TempHC_Mode.FilterLevel,
                                    ChannelSetting = _TempHC_ChannelSettingList,
                                    InputSignType = _TempSingalSignType,
                                    DIFunc = _TempDiFunc,
                                    DIFuncList = null,
                                    DOMode = null,
                                    DOCompare = null,
                                    SlotID = Convert.ToString(slave.SlaveID),
                                    ModuleName = _Name,
                                    SerialNumber = _MCModeInfo_SerialNumber,
                                    FirmwareVersion =_MCModeInfo_FirmwareVersion,
                                    HardwareVersion=_MCModeInfo_ProductVersion
                                };

                                //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                                _TempSlaveModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                                //重新讀取前先將原先畫面上存放的工作階段參數帶回
                                _TempSlaveModel.CurrentHCModel = _Model;
                                //將功能強項結果帶回
                                _TempSlaveModel.featureSupportResult_Model = _FeatureSupport;
                            }
                            else if (_Name.Contains("GX-HC110"))
                            {
                                // Same data-mode read and null fallback as for HC100.
                                var _TempHC_Mode = m_General.GetSlaveDataMode(slave.SlaveID, 0);
                                if (_TempHC_Mode == null)
                                {
                                    _IsSuccess = false;
                                    _TempHC_Mode = new IModule_Model()
                                    {
                                        DataMode_32bits = null,
                                        FilterLevel = null
                                    };
                                }
                                // HC110 reads its counter settings from channel 0 only and has no
                                // count-mode or DI-capture-mode read; the result is a
                                // ChannelSetting list with a single entry.
                                int? _TempDefaultCount = m_HC.GetHC_DefaultCount(slave.SlaveID, 0, 0);
                                if (_TempDefaultCount == null) { _IsSuccess = false; }
                                byte? _TempEncoderMul = m_HC.GetHC_EncoderMul(slave.SlaveID, 0, 0);
                                if (_TempEncoderMul == null) { _IsSuccess = false; }
                                (ushort? EncoderResolution, byte? EncoderFilterLevel) _TempEncoderProty = m_HC.GetHC_EncoderProty(slave.SlaveID, 0, 0);
                                if (_TempEncoderProty.EncoderResolution == null && _TempEncoderProty.EncoderFilterLevel == null) { _IsSuccess = false; }
                                var _TempMeasureProty = m_HC.GetHC_MeasureProty(slave.SlaveID, 0, 0);
                                if (_TempMeasureProty == null)
                                {
                                    _IsSuccess = false;
                                    _TempMeasureProty = new HC_MeasureProty_Model()
                                    {
                                        Measurement1Type = null,
                                        Measurement2Type = null,
                                        SpeedMeasureUpdateInterval = null,
                                        Radius = null,
                                        Velocity = null,
                                        SinglePulseDistance = null,
                                        Measure1FloatingPointPrecision = null,
                                        Measure2FloatingPointPrecision = null
                                    };
                                }
                                List<Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model> _TempHC_ChannelSettingList = new List<Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model>() {
                                      new Fentavex.idesigner.Models.Modules.HC_ChannelSetting_Model() {
                                               DefaultCount = _TempDefaultCount,
                                                EncoderMul = _TempEncoderMul,
                                                EncoderResolution = _TempEncoderProty.EncoderResolution,
                                                EncoderFilterLevel = _TempEncoderProty.EncoderFilterLevel,
                                                MeasureProty = _TempMeasureProty,
                                    }
                                };

                                //讀取數位通道資訊
                                List<byte?> _TempDiFunc = new List<byte?>(); //<---DIFunc暫存變數
                                // DI functions are read for four channels into DIFuncList. The
                                // single DIFunc and InputSignType fields used by HC100 are not set
                                // for this module.
                                for (int channel = 0; channel < 4; channel++)
                                {
                                    byte? _DIFunc = m_HC.GetHC_DIFunc(slave.SlaveID, (byte)channel, 0);
                                    if (_DIFunc == null) { _IsSuccess = false; }
                                    _TempDiFunc.Add(_DIFunc);
                                }

                                //讀取DO模式和比較表組
                                List<Fentavex.idesigner.Models.Modules.HC_DOMode_Model> _TempHC_DOModeList = new List<Fentavex.idesigner.Models.Modules.HC_DOMode_Model>(); //<---DO模式暫存變數
                                // DO modes for four channels. A failed channel gets an
                                // HC_DOMode_Model with all three fields null, so index n of the
                                // list always belongs to channel n.
                                for (int channel = 0; channel < 4; channel++)
                                {
                                    var _DOMode = m_HC.GetHC_DO_Mode(slave.SlaveID, (byte)channel, 0);
                                    if (_DOMode == null)
                                    {
                                        _IsSuccess = false;
                                        _DOMode= new HC_DOMode_Model
                                        {
                                            ControlMode = null,
                                            DOIntSrc = null,
                                            DOIntStatus = null
                                        };
                                    }
                                    _TempHC_DOModeList.Add(_DOMode);
                                }
                                // The compare table is read as 4 channels × 10 entries, which is
                                // 40 separate calls. Each miss is filled with an entry whose four
                                // fields are null, so DOCompare[c][t] always exists for c from 0
                                // to 3 and t from 0 to 9.
                                List<List<Fentavex.idesigner.Models.Modules.HC_DOCompare_Model>> _TempHC_DOCompareList = new List<List<Fentavex.idesigner.Models.Modules.HC_DOCompare_Model>>(); //<---DO比較暫存變數
                                for (int channel = 0; channel < 4; channel++)
                                {
                                    List<Fentavex.idesigner.Models.Modules.HC_DOCompare_Model> _TempHC_DOCompareList_Child = new List<Fentavex.idesigner.Models.Modules.HC_DOCompare_Model>(); //<---DO比較暫存child變數
                                    for (int tableIndex = 0; tableIndex < 10; tableIndex++)
                                    {
                                        var _Data = m_HC.GetHC_DO_Compare(slave.SlaveID, (byte)channel, (byte)tableIndex, 0);
                                        if (_Data == null)
                                        {
                                            _IsSuccess = false;
                                            _Data = new HC_DOCompare_Model
                                            {
                                                CompareValue=null,
                                                CompareCondition=null,
                                                OutputState=null,
                                                HoldingTime=null
                                            };
                                        }
                                        _TempHC_DOCompareList_Child.Add(_Data);
                                    }
                                    _TempHC_DOCompareList.Add(_TempHC_DOCompareList_Child);
                                }

                                Fentavex.idesigner.Models.Modules.HC_Model _Model = new Fentavex.idesigner.Models.Modules.HC_Model
                                {
                                    DataMode_32bits = _TempHC_Mode.DataMode_32bits,
                                    FilterLevel = _TempHC_Mode.FilterLevel,
                                    ChannelSetting = _TempHC_ChannelSettingList,
                                    DIFuncList = _TempDiFunc,
                                    DOMode = _TempHC_DOModeList,
                                    DOCompare = _TempHC_DOCompareList,
                                    SlotID = Convert.ToString(slave.SlaveID),
                                    ModuleName = _Name,
                                    SerialNumber = _MCModeInfo_SerialNumber,
                                    FirmwareVersion = _MCModeInfo_FirmwareVersion,
                                    HardwareVersion = _MCModeInfo_ProductVersion
                                };

                                //重新讀取前先將原先畫面上存放的工作階段資料版本號帶回
                                _TempSlaveModel.CurrentFirmVer = _MCModeInfo_FirmwareVersion;
                                //重新讀取前先將原先畫面上存放的工作階段參數帶回
                                _TempSlaveModel.CurrentHCModel = _Model;
                                //將功能強項結果帶回
                                _TempSlaveModel.featureSupportResult_Model = _FeatureSupport;
                            }
                            #endregion
                            // The slave's ID goes into the reload list. For a CM111, the IDs of
                            // the children just created are added as well, so that they reach the
                            // backup copy below.
                            if (_TempSlaveModel != null)
                            {
                                _ReloadModuleGuidList.Add(_TempSlaveModel.ID);
                                #region 如果是CM111則一併記錄其子模組
                                if (_Name.Contains("GX-CM111"))
                                {
                                    List<GXSeriesBusChild> _TempSlaveModelList_ChildList = _GXSeriesBusChildList.FindAll(x => x.ParentID == _TempSlaveModel.ID);
                                    _ReloadModuleGuidList.AddRange(_TempSlaveModelList_ChildList.Select(m => m.ID));
                                }
                                #endregion
                            }
                            // The SlaveID is appended when some read failed.
                            if (_IsSuccess == false)
                            {
                                // Only slaves that got past the name and tree-entry check can be
                                // listed; skipped slaves never appear in the message.
                                _RelodFailedModuleGUID += slave.SlaveID.ToString() + ", ";
                            }
                        }
                        #endregion
                    }

                    // Set after the loop even when some slaves failed; only the catch block below
                    // clears it.
                    IsReadSlaveSettings = true;
                }
                #endregion
                // With ObjectCreationHandling.Replace, Json.NET builds new objects and collections
                // while deserializing instead of adding into ones a constructor may already have
                // created, so lists are not doubled in the copy. ReferenceLoopHandling.Ignore
                // skips a reference that loops back during serialization instead of throwing.
                var deserializeSettings = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,  //--讀取時，把列表中屬性狀態皆新建
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore//--讀取時，若有循環參考則將其忽略
                };

                //若讀取所有，則保留設備最原始的模組資訊，用於檔案存檔用
                if (_RelodType == ENUM_RelodType.All)
                {
                    // For All, the whole live list is serialized and read back. The result is a
                    // deep copy that later edits to the live entries do not change.
                    var _TempGXSeriesBusChild_Str = JsonConvert.SerializeObject(_GXSeriesBusChildList, deserializeSettings);
                    _GXSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(_TempGXSeriesBusChild_Str, deserializeSettings);
                }
                else if(_ReloadModuleGuidList.Count > 0)
                {
                    //移除原始CM111原始資料
                    var cm111Modules = _ReloadModuleGuidList
                  .Where(guid => _GXSeriesBusChildList.FirstOrDefault(m => m.ID == guid) is GXSeriesBusChild model
                                 && model.Name.Contains("GX-CM111"))
                  .ToList();

                    // The CM111 entries among the reloaded IDs are picked out first, and their old
                    // children are removed from the backup by ParentID. The re-created children
                    // carry new GUIDs, so they would otherwise sit in the backup beside the
                    // previous ones.
                    foreach (var cm111Id in cm111Modules)
                    {
                        // When no backup exists yet, nothing is removed here; the loop below then
                        // builds the backup from the whole live list.
                        _GXSeriesBusChildList_Backup?
                            .RemoveAll(x => x.ParentID == cm111Id);
                    }
                    //用迴圈逐步將指定模組重新賦值
                    foreach (string guid in _ReloadModuleGuidList.Distinct())
                    {
                        // IDs are deduplicated so each entry is copied once. An ID that is no
                        // longer in the live list is skipped.
                        GXSeriesBusChild _GXSeriesBusChild = _GXSeriesBusChildList.FirstOrDefault(m => m.ID == guid);
                        if(_GXSeriesBusChild!= null)
                        {
                            // FindIndex gives -1 when the ID is absent, and the ?? also gives -1
                            // when there is no backup at all. The two cases are then told apart by
                            // the null check below.
                            int _TempGXSeriesBusChild_BackupIndex = _GXSeriesBusChildList_Backup?.FindIndex(m => m.ID == guid) ?? -1;
                            var _TempGXSeriesBusChild_Str = JsonConvert.SerializeObject(_GXSeriesBusChild, deserializeSettings);
                            // Existing entries are replaced at their old position, while new ones
                            // are appended to the end of the backup, not next to their parent. For
                            // example, reloading a CM111 with children A and B replaces the CM111
                            // in place and adds A then B at the end.
                            if (_TempGXSeriesBusChild_BackupIndex >= 0)
                            {
                                _GXSeriesBusChildList_Backup[_TempGXSeriesBusChild_BackupIndex] = JsonConvert.DeserializeObject<GXSeriesBusChild>(_TempGXSeriesBusChild_Str, deserializeSettings);
                            }
                            else if(_GXSeriesBusChildList_Backup != null)
                            {
                                _GXSeriesBusChildList_Backup.Add(JsonConvert.DeserializeObject<GXSeriesBusChild>(_TempGXSeriesBusChild_Str, deserializeSettings));
                            }
                            else
                            {
                                //_GXSeriesBusChildList_Backup為空時把全部模組的原始資料重新載入
                                var _TempGXSeriesBusChild = JsonConvert.SerializeObject(_GXSeriesBusChildList, deserializeSettings);
                                // With no backup at all, the whole live list is copied. Later IDs
                                // in this loop then find their entries and are copied again one by
                                // one.
                                _GXSeriesBusChildList_Backup = JsonConvert.DeserializeObject<List<GXSeriesBusChild>>(_TempGXSeriesBusChild, deserializeSettings);
                            }
                        }
                    }
                }

                //畫面顯示讀取失敗的相關訊息
                if (_RelodFailedModuleGUID != string.Empty)
                {
                    // Removes the trailing ", ", so "0, 3, " becomes "0, 3" and the returned text
                    // is MessageInfo_106 + "0, 3" + MessageInfo_43.
                    _RelodFailedModuleGUID = _RelodFailedModuleGUID.Remove(_RelodFailedModuleGUID.Length - 2, 2);
                    _SettingsMessage = _SettingsMessage + _RelodFailedModuleGUID + m_LocalMessage_Model.MessageInfo_43;
                    return _SettingsMessage;
                }
                // An empty string means no read was counted as failed. This includes the cases
                // above that are not counted, such as a single-channel null in a tuple or a
                // missing sub-module config.
                return string.Empty;
            }
            catch (Exception)
            {
                //讀取失敗清除綁定參數
                IsReadCouplerSettings = false;
                // Any exception in the reads, the tree update or the backup copy clears both
                // flags, even when the coupler had been read before the failure. Changes already
                // made to tree entries are not undone, and the same PrintLogInfo_5 text is
                // returned as for an unknown coupler name.
                IsReadSlaveSettings = false;
                return m_LocalLog_Model.PrintLogInfo_5;
            }
        }
    }
}
