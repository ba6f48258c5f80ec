using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.ENUMS.Module;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using Xunit;

namespace iDesigner.Tests {

    /// <summary>Jobs whose end is a value the device computed from what the program wrote: the M gateway's firmware update and
    /// channel timeout, the C device's connect and reload.</summary>
    public class StandInJobsTests {

        static List<MSeriesBusChild> Online => FmMain.m_MSeriesOnlineBus[0].MSeriesBusChildList;

        /// <summary>Runs the action answering every dialog; gives the message boxes' texts (other forms by type) as they come.</summary>
        static List<string> Texts(DialogResult answer, Action<List<string>> action) {
            var seen = new List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().Name != "DialogForm").ToList()) {
                    seen.Add(f.GetType().Name == "MessageBoxForm" ? App.Get<string>(f, "msgbox_text") : f.GetType().Name);
                    f.BeginInvoke((Action)(() => f.DialogResult = answer));
                }
            };
            timer.Start();
            try { action(seen); } finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Connects to the M device stand-in's gateway over Modbus TCP.</summary>
        static void Gateway(Action<FmMain> test) {
            using (new DeviceProcess("--series M --serial " + SerialPeer.PeerEnd + " --tcp 127.0.0.1")) {
                var main = App.Start("M系列");
                try {
                    Settings.Default.MSeriesCommMode = "GW_MODE";
                    Texts(DialogResult.No, s => { App.Click(main, "btn_OnlineConnect"); App.WaitFor(() => FmMain.currentOnlineMode == OnlineMode.GWRM01N_MODE && Online.Count > 0); });
                    test(main);
                } finally {
                    Texts(DialogResult.No, s => App.Click(main, "btn_OnlineDisConnect"));
                    main.Close();
                }
            }
        }

        [Fact]
        public void J18_GatewayFirmwareUpdate_TheImageListsVersionReloads() {
            Gateway(main => {
                Assert.Equal("1.0.3.0", Online[0].CurrentGatewayModel.FirmwareVersion);
                Assert.Contains("Update successfully", Texts(DialogResult.OK, s => { App.Click(main, "btn_OnlineFirmwareUpdate"); App.WaitFor(() => s.Count > 0, 90000); }));
                Texts(DialogResult.OK, s => App.Click(main, "btn_OnlineReload"));
                Assert.Equal("2.1.2.r", Online[0].CurrentGatewayModel.FirmwareVersion);
            });
        }

        [Fact]
        public void J12_J14_GatewayChannelTimeout_WrittenInTheGrid_ReadsBack() {
            Gateway(main => {
                var art = App.Get<object>(main, "m_MSeriesOnlineArticle");
                var control = App.Get<object>(art, "ucMSeries_Gateway");
                var view = App.Get<GridView>(control, "ModuleProductInfoGridView");
                view.FocusedRowHandle = App.Get<List<ModuleGridView_Model<GatewayIndex>>>(control, "m_OnlineGridData").FindIndex(r => r.Index == GatewayIndex.TimeOut && r.ChannelIndex == 0);
                view.FocusedColumn = view.Columns["Value"];
                App.Call(view, "ShowEditor");
                ((DevExpress.XtraEditors.SpinEdit)view.ActiveEditor).EditValue = 310;
                App.Call(view, "CloseEditor");
                Assert.Equal((ushort)310, Online[0].CurrentGatewayModel.RS485Timeout[0]);
                // the upload ends in its reload of the gateway
                string reloaded = App.Get<string>(App.Get<object>(art, "m_LocalLog_Model"), "PrintLogInfo_42");
                Func<int> reloads = () => App.Get<IEnumerable>(art, "m_Log").Cast<object>().Count(l => App.Get<string>(l, "Content") == reloaded);
                int before = reloads();
                Texts(DialogResult.OK, s => { App.Click(main, "btn_OnlineUpload"); App.WaitFor(() => reloads() > before, 30000); });
                Online[0].CurrentGatewayModel.RS485Timeout[0] = 0;
                Texts(DialogResult.OK, s => App.Click(main, "btn_OnlineReload"));
                Assert.Equal((ushort)310, Online[0].CurrentGatewayModel.RS485Timeout[0]);
            });
        }

        [Fact]
        public void J7_J14_CConnectAndReload_LogNoIncompleteModule() {
            using (new DeviceProcess("--series C --serial " + SerialPeer.PeerEnd)) {
                var main = App.Start("C系列");
                try {
                    var log = App.Get<IEnumerable>(App.Get<object>(main, "m_CSeriesOnlineArticle"), "m_Log");
                    Func<string, bool> logged = text => log.Cast<object>().Any(l => App.Get<string>(l, "Content").Contains(text));
                    Texts(DialogResult.OK, s => { App.Click(main, "btn_OnlineConnect"); App.WaitFor(() => logged("Connect successfully")); });
                    Texts(DialogResult.Yes, s => { App.Click(main, "btn_OnlineReload"); App.WaitFor(() => logged("Reloaded module information")); });
                    Assert.True(logged("Reloaded module information successfully"));
                    Assert.False(logged("incomplete") || logged("not supported"));
                } finally { main.Close(); }
            }
        }
    }
}
