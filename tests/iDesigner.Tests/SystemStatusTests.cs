using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.ENUMS.Module;
using i_Designer.Service.ModuleSettingService.Models.General;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>The system status (0x63) as the program writes and reads it, against a device stand-in whose system is stopped (or running, for the C connect's question).</summary>
    public class SystemStatusTests {

        /// <summary>Runs the action on the series' page, the device stand-in started from a copy of its data with the system stopped (0x63 = 00).</summary>
        static void Stopped(string series, Action<FmMain> action) {
            var json = Path.Combine(Path.GetTempPath(), "status_" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(json, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, series.ToLowerInvariant() + ".json")).Replace("\"63\": \"01\"", "\"63\": \"00\""));
            using (new DeviceProcess("--series " + series + " --serial " + SerialPeer.PeerEnd + " --json " + json)) {
                var main = App.Start(series + "系列");
                try { action(main); } finally { App.Close(main); File.Delete(json); }
            }
        }

        [Fact]
        public void Nemo_ConnectedStopped_ShowsTheSettingsGrid_AnEditThereUploadsAndReadsBack() => Stopped("Nemo", main => {
            var ws = App.Get<object>(main, "m_NemoSeriesOnlineArticle");
            App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.No, until: App.Says(ws, "PrintLogInfo_22"));
            var control = App.Get<object>(ws, "ucNemoSeries_Digital");
            Assert.False(App.Get<bool>(App.Get<LayoutControlItem>(ws, "lyDetailNemoDigital"), "IsHidden"));
            var rows = App.Get<List<ModuleGridView_Model<CouplerIndex>>>(control, "m_OnlineGridData");
            int row = rows.FindIndex(r => r.Index == CouplerIndex.TimeLock && r.ChannelIndex == 0);
            Assert.Equal("300", rows[row].Value);
            App.Get<GridView>(control, "ModuleProductInfoGridView").SetRowCellValue(row, "Value", "500");
            Assert.True(App.Get<BarItem>(main, "btn_OnlineUpload").Enabled);
            App.Do(() => App.Click(main, "btn_OnlineUpload"), DialogResult.OK, until: App.Says(ws, "PrintLogInfo_13"));
            rows[row].Value = "1";
            App.Click(main, "btn_OnlineReload");
            Assert.Equal("500", rows[row].Value);
            Assert.Equal(SystemStatus.STOP, App.Get<SystemStatus>(ws, "CurSystemStatus"));
        });

        [Fact]
        public void GX_CouplerUploadOnAStoppedSystem_LeavesItStopped() => Stopped("GX", main => {
            var ws = App.Get<object>(main, "m_GXSeriesOnlineArticle");
            App.Do(() => App.Click(main, "btn_OnlineConnect"), DialogResult.OK);
            Func<object> coupler = () => App.Get<object>(App.Get<IList>(ws, "_GXSeriesBusChildList")[0], "CurrentCouplerModel");
            coupler().GetType().GetProperty("SystemStayTime").SetValue(coupler(), 700);
            Assert.True(App.Get<BarItem>(main, "btn_OnlineUpload").Enabled);
            App.Do(() => App.Click(main, "btn_OnlineUpload"), DialogResult.Yes, until: App.Says(ws, "PrintLogInfo_13"));
            Assert.Equal(700, App.Get<int?>(coupler(), "SystemStayTime"));
            Assert.Equal(SystemStatus.STOP, App.Get<GX_General>(ws, "m_General").GetSystemStatus(3));
            Assert.True(App.Get<BarItem>(main, "btn_OnlineSystemON").Enabled);
            Assert.False(App.Get<BarItem>(main, "btn_OnlineSystemOFF").Enabled);
        });

        [Fact]
        public void C_ConnectAsksARunningCouplerToStop_YesStopsItWithItsSettingsShown_AStoppedOneIsNotAsked() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    var ws = CSeriesTests.Online(main);
                    Assert.Contains(CSeriesTests.Question(main), CSeriesTests.ConnectRtu(main, until: "PrintLogInfo_7"));
                    Assert.Equal(SystemStatus.STOP, App.Get<C_General>(ws, "m_General").GetSystemStatus(3));
                    Assert.True(App.Get<BarItem>(main, "btn_OnlineSystemON").Enabled);
                    Assert.False(App.Get<bool>(App.Get<LayoutControlItem>(ws, "lyCoupler"), "IsHidden"));
                    Assert.Contains(App.Get<List<ModuleGridView_Model<CouplerIndex>>>(App.Get<object>(ws, "ucCoupler_Plus"), "m_OnlineGridData"), r => r.Index == CouplerIndex.SystemStayTime && r.Value == "300");
                } finally { App.Close(main); }
            }
            Stopped("C", main => {
                Assert.DoesNotContain(CSeriesTests.Question(main), CSeriesTests.ConnectRtu(main));
                Assert.Equal(SystemStatus.STOP, App.Get<C_General>(CSeriesTests.Online(main), "m_General").GetSystemStatus(3));
            });
        }
    }
}
