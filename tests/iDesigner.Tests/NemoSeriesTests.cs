using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Linq;
using System.Windows.Forms;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.ViewModels.OnlineModuleSetting;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>Nemo series jobs from the ribbon against the device stand-in.</summary>
    public class NemoSeriesTests {

        static UcNemoSeriesOnlineArticle Online(FmMain main) => App.Get<UcNemoSeriesOnlineArticle>(main, "m_NemoSeriesOnlineArticle");
        static List<NemoSeriesBusChild> Modules(FmMain main) => App.Get<List<NemoSeriesBusChild>>(Online(main), "_NemoSeriesBusChildList");
        static Fentavex.idesigner.FENTAVEXLib.NemoSeries.Nemo_General General(FmMain main) => App.Get<Fentavex.idesigner.FENTAVEXLib.NemoSeries.Nemo_General>(Online(main), "m_General");
        static string Says(FmMain main, string key) => App.Says(Online(main), key);

        /// <summary>Clicks a ribbon item answering its dialogs (a file dialog gets the file, the version list its Download) until what the job ends in.</summary>
        static List<string> Dialogs(FmMain main, string item, DialogResult answer, string file = null, string until = null) =>
            App.Do(() => App.Click(main, item), answer, file, "FmConfigurationFileSelect", f => { App.Get<IButtonControl>(f, "btn_Download").PerformClick(); return true; }, until);

        static FmMain Connect() {
            var main = App.Start("Nemo系列");
            Dialogs(main, "btn_OnlineConnect", DialogResult.No, until: Says(main, "PrintLogInfo_22"));
            App.Click(main, "btn_OnlineSystemOFF");
            return main;
        }

        [Fact]
        public void ConnectOverRtuRunStopAndDisconnect() {
            using (new DeviceProcess("--series Nemo --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("Nemo系列");
                try {
                    App.Click(main, "chx_ConnectAuto");
                    Assert.True(Settings.Default.NemoSeriesCommAutoMode);
                    App.Click(main, "chx_ConnectCustom");
                    Assert.False(Settings.Default.NemoSeriesCommAutoMode);
                    Assert.Contains("FmOnlineCommInfo", Dialogs(main, "btn_OnlineCommInfo", DialogResult.Cancel));
                    Assert.Contains("XtraForm", Dialogs(main, "btn_OnlineConnect", DialogResult.No, until: Says(main, "PrintLogInfo_22")));
                    Assert.Equal(OnlineMode.COUPLER_RTU_MODE, FmMain.currentOnlineMode);
                    Assert.Equal("GFNB-1A3AD", Modules(main).Single().Name);
                    Assert.Equal("1.1.0.r", Modules(main)[0].CurrentFirmVer);
                    App.Click(main, "btn_OnlineSystemOFF");
                    Assert.Equal(SystemStatus.STOP, Online(main).CurSystemStatus);
                    Dialogs(main, "btn_OnlineFirmwareDetect", DialogResult.No, until: "fmFirmwareUpdate");
                    App.Click(main, "btn_OnlineSystemON");
                    Assert.Equal(SystemStatus.START, Online(main).CurSystemStatus);
                    App.Click(main, "btn_OnlineDisConnect");
                    Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
                    Assert.Empty(Modules(main));
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void UploadThenReloadAgree() {
            using (new DeviceProcess("--series Nemo --serial " + SerialPeer.PeerEnd)) {
                var main = Connect();
                try {
                    var stay = Modules(main)[0].CurrentNemoModel.SystemStayTimeList;
                    Assert.Equal((ushort?)300, stay[0]);
                    stay[0] = 500;
                    Dialogs(main, "btn_OnlineUpload", DialogResult.OK, until: Says(main, "PrintLogInfo_13"));
                    Modules(main)[0].CurrentNemoModel.SystemStayTimeList[0] = 1;
                    Dialogs(main, "btn_OnlineReload", DialogResult.OK);
                    Assert.Equal((ushort?)500, Modules(main)[0].CurrentNemoModel.SystemStayTimeList[0]);
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void ExportThenImportWritesTheFileBack() {
            using (new DeviceProcess("--series Nemo --serial " + SerialPeer.PeerEnd)) {
                var main = Connect();
                try {
                    string export = Path.Combine(Path.GetTempPath(), "nemo_export.proj");
                    File.Delete(export);
                    Dialogs(main, "btn_OnlineSingleModuleSettingExport", DialogResult.OK, export);
                    Assert.Contains("GFNB-1A3AD", File.ReadAllText(export));
                    Assert.True(General(main).SetSystemStayTime(1, 500));
                    Assert.Contains("FmModuleImport", Dialogs(main, "btn_OnlineSingleModuleSettingImport", DialogResult.OK, export, Says(main, "PrintLogInfo_13")));
                    Assert.Equal((ushort?)300, General(main).GetSystemStayTime(1));
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void FirmwareUpdateFromFile() {
            using (new DeviceProcess("--series Nemo --serial " + SerialPeer.PeerEnd)) {
                var main = Connect();
                try {
                    string bin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firm", "localupdatefile", "NemoSeries", "GFNB-1A3AD_1.1.1.r.bin");
                    Dialogs(main, "btn_OnlineFirmwareUpdate", DialogResult.OK, bin, Says(main, "PrintLogInfo_12"));
                    Assert.Equal("1.1.1.r", Modules(main)[0].CurrentFirmVer);
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void OnlineIOAndFactoryReset() {
            using (new DeviceProcess("--series Nemo --serial " + SerialPeer.PeerEnd)) {
                var main = Connect();
                try {
                    Assert.Contains("FmOnlineDebug", Dialogs(main, "btn_OnlineIO", DialogResult.Cancel));
                    Assert.True(General(main).SetSystemStayTime(1, 500));
                    Dialogs(main, "btn_OnlineFactoryReset", DialogResult.Yes);
                    Assert.Equal((ushort?)300, Modules(main)[0].CurrentNemoModel.SystemStayTimeList[0]);
                } finally { App.Close(main); }
            }
        }

        [Fact]
        public void ConnectOverEtherCATAndUploadAll() {
            var main = App.Start("Nemo系列");
            try {
                Settings.Default.NemoSeriesCommMode = "EtherCAT";
                Settings.Default.NemoSeriesNetworkAdapter = @"\Device\NPF_{5A1C0B2E-0000-4000-8000-000000000001}";
                Dialogs(main, "btn_OnlineConnect", DialogResult.No, until: Says(main, "PrintLogInfo_22"));
                Assert.Equal(OnlineMode.ETHERCAT_MODE, FmMain.currentOnlineMode);
                Assert.Contains(Modules(main), m => m.Name == "GFNC-1A3AD");
                for (int i = 0; i < Modules(main).Count; i++) Modules(main)[i].CurrentNemoModel.AliasAddress = (ushort)(20 + i);
                Dialogs(main, "btn_OnlineUploadAll", DialogResult.OK, until: Says(main, "PrintLogInfo_13"));
                App.Click(main, "btn_OnlineDisConnect");
                Dialogs(main, "btn_OnlineConnect", DialogResult.No, until: Says(main, "PrintLogInfo_22"));
                Assert.Equal(new ushort?[] { 20, 21, 22 }, Modules(main).Select(m => m.CurrentNemoModel.AliasAddress));
                App.Click(main, "btn_OnlineDisConnect");
                Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
            } finally { App.Close(main); Settings.Default.NemoSeriesCommMode = "ModbusRTU"; }
        }
    
        [Fact]
        public void ProjectNewAddSaveSaveAsOpenAndConfigurationFile() {
            var main = App.Start("Nemo系列");
            try {
                App.Get<RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                Assert.Equal(Feature_ENUM.NemoSeriesProjectSetting, FmMain.CurrentFeature);
                Dialogs(main, "btn_NewProject", DialogResult.No);
                var proj = App.Get<object>(main, "m_NemoSeriesProjectArticle");
                App.Call(proj, "OfflineAddModule", null, new ItemClickEventArgs(new BarButtonItem { Caption = "GFNC-1A3A" }, null));
                Assert.Single(App.Get<List<NemoSeriesBusChild>>(proj, "_NemoSeriesBusChildList"));
                string file = Path.Combine(Path.GetTempPath(), "nemo_project.proj");
                File.Delete(file);
                typeof(FmMain).GetField("CurrentProjectFilePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, file);
                Dialogs(main, "btn_SaveProject", DialogResult.OK);
                Assert.Contains("GFNC-1A3A", File.ReadAllText(file));
                string copy = Path.Combine(Path.GetTempPath(), "nemo_project_copy.proj");
                File.Delete(copy);
                Dialogs(main, "btn_SaveAsProject", DialogResult.OK, copy);
                Assert.Equal(File.ReadAllText(file), File.ReadAllText(copy));
                Dialogs(main, "btn_NewProject", DialogResult.No);
                Assert.Empty(App.Get<List<NemoSeriesBusChild>>(proj, "_NemoSeriesBusChildList"));
                App.Call(proj, "IniModuleList", File.ReadAllText(file));
                Assert.Equal("GFNC-1A3A", App.Get<List<NemoSeriesBusChild>>(proj, "_NemoSeriesBusChildList").Single().Name);
                string zip = Path.Combine(Path.GetTempPath(), "nemo_config.zip");
                File.Delete(zip);
                Dialogs(main, "btn_ProjectConfigurationFileDownload", DialogResult.OK, zip);
                Assert.True(File.Exists(zip));
            } finally { App.Close(main); }
        }
    }
}
