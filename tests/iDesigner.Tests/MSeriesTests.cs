/*
 * Runs the program's M-series screens end to end against an M device process reached over the
 * serial pair and local TCP. It drives ribbon items, forms and grids by name through App and
 * checks the static bus lists held in FmMain. Connected starts the device (optionally from an
 * edited copy of m.json), starts the program, sets the communication mode and connects; each test
 * then acts inside the callback, and the main form is closed in a finally block. A write is proven
 * by changing a value, uploading it, spoiling the local copy and reloading from the device.
 * Temporary files get unique names and are deleted at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using i_Designer;
using i_Designer.ENUMS;
using i_Designer.Properties;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries;
using Xunit;

namespace iDesigner.Tests {

    public class MSeriesTests {

        /// <summary>
        /// Reads the first online bus on each access, so it reflects whatever the last connect or
        /// search put there.
        /// </summary>
        static List<MSeriesBusChild> Online => FmMain.m_MSeriesOnlineBus[0].MSeriesBusChildList;

        /// <summary>
        /// A GUID without dashes keeps each call's file name distinct.
        /// </summary>
        static string Temp(string ext) => Path.Combine(Path.GetTempPath(), "ftxm_" + Guid.NewGuid().ToString("N") + ext);

        /// <summary>
        /// Clicks the ribbon item and passes answer as the reply to the dialog it raises (OK unless
        /// another answer is given).
        /// </summary>
        static void Answer(FmMain main, string item, DialogResult answer = DialogResult.OK) => App.Within("", null, () => App.Click(main, item), null, answer);

        /// <summary>Starts the M device stand-in and the program in custom mode, then connects from the ribbon.</summary>
        static void Connected(string mode, Action<FmMain, UcMSeriesOnlineArticle> test, DialogResult answer = DialogResult.No, string json = null) {
            // The device process lives for the whole using block, so the program is started,
            // exercised and closed while the device still answers. When json is given, the device
            // is pointed at that edited m.json copy.
            using (new DeviceProcess("--series M --serial " + SerialPeer.PeerEnd + " --tcp 127.0.0.1" + (json == null ? "" : " --json " + json))) {
                var main = App.Start("M系列");
                try {
                    // Set before the connect click; the mode asserts in the callbacks (MS, GW,
                    // slave) depend on it.
                    Settings.Default.MSeriesCommMode = mode;
                    Answer(main, "btn_OnlineConnect", answer);
                    test(main, App.Get<UcMSeriesOnlineArticle>(main, "m_MSeriesOnlineArticle"));
                } finally { App.Close(main); }
            }
        }

        /// <summary>Clicks an item whose job runs on the worker, until the log line (key of the log model) it ends in.</summary>
        static void Worker(FmMain main, UcMSeriesOnlineArticle art, string item, string until, DialogResult answer = DialogResult.OK) =>
            App.Do(() => App.Click(main, item), answer, until: App.Says(art, until));

        /// <summary>The AI's input words 0xA000.. (m.json, id 3) as the online I/O form shows them.</summary>
        static List<string> StoredAI(int count) {
            var words = ((string)Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "m.json")))["units"][3]["regs"]["A000"]).Split(' ');
            // Each word is read as unsigned hex, reinterpreted as a signed short, and shown as
            // value plus hex; for example FFFF becomes -1(0xFFFF) and 0010 becomes 16(0x0010).
            return words.Take(count).Select(w => (short)Convert.ToUInt16(w, 16)).Select(v => v + "(0x" + v.ToString("X4") + ")").ToList();
        }

        /// <summary>Opens the online I/O form, chooses a module and gives the values its timer reads.</summary>
        static List<string> Io(FmMain main, int module) {
            List<string> values = null;
            Assert.True(App.Within("FmOnlineDebug", f => {
                var tags = App.Get<System.Collections.IList>(f, "m_ModuleTags");
                App.Get<ComboBoxEdit>(f, "cbx_ModuleSelect").SelectedIndex = module;
                // Waits up to 5000 for every tag's Value to be non-empty, so the list is not read
                // before the form's timer has filled it.
                App.WaitFor(() => tags.Cast<object>().All(t => !string.IsNullOrEmpty(App.Get<string>(t, "Value"))), 5000);
                values = tags.Cast<object>().Select(t => App.Get<string>(t, "Value")).ToList();
            }, () => App.Click(main, "btn_OnlineIO")));
            return values;
        }

        [Fact]
        public void ModeAndConnectionSettings() {
            var main = App.Start("M系列");
            try {
                // The auto and custom check items each flip the same MSeriesCommAutoMode setting.
                App.Click(main, "chx_ConnectAuto");
                Assert.True(Settings.Default.MSeriesCommAutoMode);
                App.Click(main, "chx_ConnectCustom");
                Assert.False(Settings.Default.MSeriesCommAutoMode);
                Settings.Default.MSeriesCommMode = "GW_MODE";
                Assert.True(App.Within("FmMSeriesOnlineCommInfo", f => {
                    // Starting from GW_MODE, choosing entry 1 in the mode box and saving must
                    // store MS_MODE.
                    App.Get<ComboBoxEdit>(f, "cbx_CommMode").SelectedIndex = 1;
                    App.Get<ComboBoxEdit>(f, "cbx_DeviceIPAddress").Text = "127.0.0.1";
                    App.Get<SimpleButton>(f, "btn_SaveSettings").PerformClick();
                }, () => App.Click(main, "btn_OnlineCommInfo")));
                Assert.Equal("MS_MODE", Settings.Default.MSeriesCommMode);
            } finally { App.Close(main); }
        }

        [Fact]
        public void MasterRunStopWriteReload() {
            // Connect dialogs in this test are answered Yes (the argument after the callback).
            Connected("MS_MODE", (main, art) => {
                Assert.Equal(OnlineMode.MS_MODE, FmMain.currentOnlineMode);
                // The device reports a master, a DI and an AI module, in bus order.
                Assert.Equal(new[] { "GFMS-RM01N", "GFDI-RM01N", "GFAI-RM10" }, Online.Select(m => m.Name));
                Answer(main, "btn_OnlineSystemON");
                Assert.Equal(SystemStatus.Run, App.Get<SystemStatus>(art, "CurSystemStatus"));
                Answer(main, "btn_OnlineSystemOFF");
                Assert.Equal(SystemStatus.Stop, App.Get<SystemStatus>(art, "CurSystemStatus"));
                Assert.Equal(StoredAI(4), Io(main, 1));
                FmMain.CurrentOnlineGUID = Online[0].ID;
                FmMain.CurrentOnlineModuleName = Online[0].Name;
                // 500 is uploaded, then the local copy is set to 1, and the reload must bring 500
                // back. This shows the write reached the device and not only the model.
                Online[0].CurrentMasterModel.Port1TimeOut = 500;
                Worker(main, art, "btn_OnlineUpload", "PrintLogInfo_13");
                Online[0].CurrentMasterModel.Port1TimeOut = 1;
                Answer(main, "btn_OnlineReload");
                Assert.Equal((ushort)500, Online[0].CurrentMasterModel.Port1TimeOut);
                var tree = App.Get<DevExpress.XtraTreeList.TreeList>(art, "moduleTreeList");
                // Focusing tree node 2 makes the AI the module being worked on; its offset of 25
                // goes through the same upload, spoil and reload cycle.
                tree.FocusedNode = tree.GetNodeList().First(n => n.Id == 2);
                Online[2].CurrentAnalogModel.Offset[1] = 25;
                Worker(main, art, "btn_OnlineUpload", "PrintLogInfo_13");
                Online[2].CurrentAnalogModel.Offset[1] = 0;
                Answer(main, "btn_OnlineReload");
                Assert.Equal((short)25, Online[2].CurrentAnalogModel.Offset[1]);
            }, DialogResult.Yes);
        }

        [Fact]
        public void GatewayRM02N_SearchIoTagsDisconnect() {
            string json = Temp(".json");
            // Changing the gateway's type from 0104 to 0101 and its name to RM02N makes the device
            // present the other gateway, which must put the program in GWRM02N_MODE.
            File.WriteAllText(json, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "m.json")).Replace("\"type\": \"0104\"", "\"type\": \"0101\"").Replace("GFGW-RM01N", "GFGW-RM02N"));
            Connected("GW_MODE", (main, art) => {
                Assert.Equal(OnlineMode.GWRM02N_MODE, FmMain.currentOnlineMode);
                Worker(main, art, "btn_OnlineSearch", "PrintLogInfo_28");
                // the AI's 8 input words: CH1-4 and Max/MinLimit CH1-4
                Assert.Equal(StoredAI(8), Io(main, 1));
                // The tag list may sit on the static online bus or on the article's private
                // _MSeriesBus, so the first non-null one is checked to be non-empty.
                Assert.True(App.Within("FmTagInfo", f => Assert.NotEmpty(FmMain.m_MSeriesOnlineBus[0].TagInfo ?? App.Get<MSeriesBus>(art, "_MSeriesBus").TagInfo), () => App.Click(main, "btn_OnlineTagInformation")));
                Answer(main, "btn_OnlineDisConnect", DialogResult.Yes);
                Assert.Equal(OnlineMode.NONE, FmMain.currentOnlineMode);
            }, DialogResult.No, json);
            File.Delete(json);
        }

        [Fact]
        public void ExportAndImportSettings() {
            string one = Temp(".proj"), all = Temp(".proj");
            Connected("MS_MODE", (main, art) => {
                FmMain.CurrentOnlineGUID = Online[0].ID;
                FmMain.CurrentOnlineModuleName = Online[0].Name;
                // Each export is handed a file path as the save answer; the single export holds
                // the current master, and the full export also holds the AI.
                App.Within("", null, () => App.Click(main, "btn_OnlineSingleModuleSettingExport"), one);
                App.Within("", null, () => App.Click(main, "btn_OnlineAllModuleSettingExport"), all);
                Assert.Contains("GFMS-RM01N", File.ReadAllText(one));
                Assert.Contains("GFAI-RM10", File.ReadAllText(all));
                // Only the single-module file is edited, from 300 to 700. Importing it and
                // reloading gives 700, and importing the unedited full export afterwards must put
                // 300 back.
                File.WriteAllText(one, File.ReadAllText(one).Replace("\"Port1TimeOut\":300", "\"Port1TimeOut\":700"));
                // The returned text must contain FmModuleImport, the form this import goes
                // through.
                Assert.Contains("FmModuleImport", App.Do(() => App.Click(main, "btn_OnlineSingleModuleSettingImport"), DialogResult.OK, one, until: App.Says(art, "PrintLogInfo_13")));
                Answer(main, "btn_OnlineReload");
                Assert.Equal((ushort)700, Online[0].CurrentMasterModel.Port1TimeOut);
                Assert.Contains("FmModuleImport", App.Do(() => App.Click(main, "btn_OnlineAllModuleSettingImport"), DialogResult.OK, all, until: App.Says(art, "PrintLogInfo_13")));
                Answer(main, "btn_OnlineReload");
                Assert.Equal((ushort)300, Online[0].CurrentMasterModel.Port1TimeOut);
            }, DialogResult.Yes);
            File.Delete(one); File.Delete(all);
        }

        [Fact]
        public void GatewayOverTcp_ChannelTimeoutWrittenInTheGridReadsBack() {
            // Connect dialogs get the default No here, and the device presents the RM01N gateway
            // over TCP.
            Connected("GW_MODE", (main, art) => {
                Assert.Equal(OnlineMode.GWRM01N_MODE, FmMain.currentOnlineMode);
                Assert.Equal("GFGW-RM01N", Online[0].Name);
                var control = App.Get<object>(art, "ucMSeries_Gateway");
                var view = App.Get<DevExpress.XtraGrid.Views.Grid.GridView>(control, "ModuleProductInfoGridView");
                // Focuses the value cell of the channel 0 TimeOut row, then opens, fills and
                // closes the editor as a user would, so the grid's own edit path stores 310.
                view.FocusedRowHandle = App.Get<List<i_Designer.Service.ModuleSettingService.Models.General.ModuleGridView_Model<i_Designer.ENUMS.Module.GatewayIndex>>>(control, "m_OnlineGridData")
                    .FindIndex(r => r.Index == i_Designer.ENUMS.Module.GatewayIndex.TimeOut && r.ChannelIndex == 0);
                view.FocusedColumn = view.Columns["Value"];
                App.Call(view, "ShowEditor");
                ((SpinEdit)view.ActiveEditor).EditValue = 310;
                App.Call(view, "CloseEditor");
                // the upload ends in its reload of the gateway
                Worker(main, art, "btn_OnlineUpload", "PrintLogInfo_42");
                // Zeroing the local value first means that only a reload from the device can show
                // 310.
                Online[0].CurrentGatewayModel.RS485Timeout[0] = 0;
                Answer(main, "btn_OnlineReload");
                Assert.Equal((ushort)310, Online[0].CurrentGatewayModel.RS485Timeout[0]);
            });
        }

        [Fact]
        public void GatewayFirmwareUpdate_TheImageListsVersionReloads() {
            Connected("GW_MODE", (main, art) => {
                Assert.Equal("1.0.3.0", Online[0].CurrentGatewayModel.FirmwareVersion);
                // The update may take up to 180000 before the success text appears; afterwards the
                // device reports 2.1.2.r instead of 1.0.3.0.
                Assert.Contains("Update successfully", App.Do(() => App.Click(main, "btn_OnlineFirmwareUpdate"), DialogResult.OK, until: "Update successfully", ms: 180000));
                Answer(main, "btn_OnlineReload");
                Assert.Equal("2.1.2.r", Online[0].CurrentGatewayModel.FirmwareVersion);
            });
        }

        [Fact]
        public void SlaveIo_FirmwareFromBin() {
            string json = Temp(".json"), bin = Temp(".bin");
            // The swap gives id 9 to the unit that had id 1, and id 1 to the unit that had id 2,
            // so a different module answers at id 1.
            File.WriteAllText(json, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "m.json")).Replace("\"id\": 1,", "\"id\": 9,").Replace("\"id\": 2,", "\"id\": 1,"));
            // the image the program checks: 'h' 'x' 0A, [5] 'I' (major 1), [6..9] slot size 23552 XOR 0x78, [10..17] slot CRCs, two slots
            var slot = new byte[23552];
            // The slot starts with the ASCII text 1300; after the update the module is expected to
            // report 1.3.0.0.
            System.Text.Encoding.ASCII.GetBytes("1300").CopyTo(slot, 0);
            uint crc = 0xFFFFFFFF;
            // A bitwise reflected CRC-32 (polynomial 0xEDB88320, start 0xFFFFFFFF); its complement
            // is written once for each of the two slots.
            foreach (byte x in slot) { crc ^= x; for (int b = 0; b < 8; b++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1; }
            var head = new byte[] { 104, 120, 10, 0, 0, 73 }.Concat(BitConverter.GetBytes(23552).Select(b => (byte)(b ^ 0x78))).Concat(BitConverter.GetBytes(~crc)).Concat(BitConverter.GetBytes(~crc));
            // The file is the 18-byte header (6 + 4 + 4 + 4) followed by the same slot twice.
            File.WriteAllBytes(bin, head.Concat(slot).Concat(slot).ToArray());
            Connected("SLAVE_IO_MODE", (main, art) => {
                Assert.Equal(OnlineMode.SLAVES_IO_MODE, FmMain.currentOnlineMode);
                Assert.Equal("1.2.0.0", Online[0].CurrentFirmVer);
                // The file dialog is answered with the image path, and the wait of up to 60000
                // ends as soon as the module reports 1.3.0.0.
                App.Within("", null, () => { App.Click(main, "btn_OnlineFirmwareUpdate"); App.WaitFor(() => Online[0].CurrentFirmVer == "1.3.0.0", 60000); }, bin);
                Assert.Equal("1.3.0.0", Online[0].CurrentFirmVer);
            }, DialogResult.No, json);
            File.Delete(json); File.Delete(bin);
        }

        [Fact]
        public void SlaveBus_Searches() {
            // The bus-mode line settings are pinned before connecting, so the test does not depend
            // on previously saved values.
            Settings.Default.MSeriesBusModeBaudrate = 115200;
            Settings.Default.MSeriesBusModeStopBits = System.IO.Ports.StopBits.One;
            Settings.Default.MSeriesBusModeParity = System.IO.Ports.Parity.None;
            Connected("SLAVE_BUS_MODE", (main, art) => {
                Assert.Equal(OnlineMode.SLAVES_BUS_MODE, FmMain.currentOnlineMode);
                // The slave bus list fills over time, so the test waits up to 15000 for at least
                // two modules.
                App.WaitFor(() => Online.Count >= 2, 15000);
                Assert.Contains("GFAI-RM10", Online.Select(m => m.Name));
                // Removing the AI locally means that only a fresh search can bring it back.
                Online.RemoveAll(m => m.Name == "GFAI-RM10");
                Worker(main, art, "btn_OnlineSearch", "PrintLogInfo_28");
                Assert.Contains("GFAI-RM10", Online.Select(m => m.Name));
            });
        }

        static void Menu(UcMSeriesProjectArticle art, string caption) {
            // Builds the module popup menu at the origin, then clicks the first item whose caption
            // matches exactly; First throws if none matches.
            App.Call(art, "CreatePopMenu", Point.Empty);
            App.Get<BarManager>(art, "OfflineModuleBarManager").Items.First(i => i.Caption == caption).PerformClick();
            App.Pump(100);
        }

        [Fact]
        public void ProjectEditSaveOpen() {
            string path = Temp(".proj"), path2 = Temp(".proj");
            var main = App.Start("M系列");
            try {
                App.Get<DevExpress.XtraBars.Ribbon.RibbonControl>(main, "ribbonControl").SelectedPage = App.Get<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "rp_OfflineProject");
                App.Pump();
                var art = App.Get<UcMSeriesProjectArticle>(main, "m_MSeriesProjectArticle");
                var list = (Func<List<MSeriesBusChild>>)(() => FmMain.m_MSeriesProjectBus[0].MSeriesBusChildList);
                Answer(main, "btn_NewProject", DialogResult.No);
                Menu(art, "GFMS-RM01N");
                Menu(art, "GFDI-RM01N");
                Menu(art, "GFAI-RM10");
                Assert.Equal(new[] { "GFMS-RM01N", "GFDI-RM01N", "GFAI-RM10" }, list().Select(m => m.Name));
                // Adding the modules must fill at least one current figure: the master's output
                // current or the DI's system current.
                Assert.True(list()[0].OutputSystemCurrent > 0 || list()[1].SystemCurrent > 0);
                var tree = App.Get<DevExpress.XtraTreeList.TreeList>(art, "moduleTreeList");
                tree.ClearSelection();
                // Tree node 2 is the AI; copying and pasting it must append a fourth module with
                // the same name and Modbus ID 3.
                tree.SelectNode(tree.GetNodeList().First(n => n.Id == 2));
                Menu(art, "Copy");
                Menu(art, "Paste");
                Assert.Equal(new[] { "GFAI-RM10", "3" }, new[] { list()[3].Name, list()[3].ModbusID });
                tree.ClearSelection();
                // Node 3 is the pasted copy, so deleting it brings the list back to three modules.
                tree.SelectNode(tree.GetNodeList().First(n => n.Id == 3));
                Menu(art, "Delete");
                Assert.Equal(3, list().Count);
                App.Within("", null, () => App.Click(main, "btn_SaveProject"), path);
                Assert.Contains("GFAI-RM10", File.ReadAllText(path));
                App.Within("", null, () => App.Click(main, "btn_SaveAsProject"), path2);
                Assert.True(File.Exists(path2));
                Answer(main, "btn_NewProject", DialogResult.No);
                Assert.Empty(list());
                // The file dialog is answered with path and the following prompt with No, and the
                // open must restore the three saved modules.
                App.Within("", null, () => App.Click(main, "btn_OpenProject"), path, DialogResult.No);
                Assert.Equal(3, list().Count);
                Answer(main, "btn_NewProject", DialogResult.No);
            } finally { App.Close(main); File.Delete(path); File.Delete(path2); }
        }
    }
}
