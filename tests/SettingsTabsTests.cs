/*
 * Exercises each tab of the settings window against the PosServerFixture server and a fresh sample
 * database. Values are edited in private controls, the save handler is invoked, and the results
 * are checked in the database or in a reopened window. Open sets the product code and port, shows
 * the window and pumps messages so Load runs. Save wraps btnSave_Click in Modal.Run and returns
 * the texts of the message boxes it raised. Folder-based tests use GUID service names, or clean up
 * in finally, because BaseDirectory is shared by every test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ServerAdmin;
using Xunit;
using static Tests.PosServerTests;

namespace Tests
{
    /// <summary>
    /// The settings window's tabs on the sample data, with the POS server stand-in running: the
    /// devices shown are MP-0001 (branch 00101, POS 1001) for DeviceType "0" and SP-0001
    /// (branch 00102, POS 2001) for DeviceType "1".
    /// </summary>
    public class SettingsTabsTests : IClassFixture<PosServerFixture>
    {
        /// <summary>
        /// This is the folder the window copies files under, and the folder the tests check.
        /// </summary>
        private static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string _port;

        public SettingsTabsTests(PosServerFixture server)
        {
            _port = server.Port;
        }

        /// <summary>
        /// Sets AppCode and WcfPort on the caller's info before the window reads them. The service
        /// name defaults to "MicrPOS_" plus the port.
        /// </summary>
        private FormSetting Open(WcfServerInfo info, string appCode, string service = null)
        {
            info.AppCode = appCode;
            info.WcfPort = _port;
            FormSetting form = new FormSetting(service ?? "MicrPOS_" + _port, _port, info, new AppConfig());
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void SelectTab(FormSetting form, string page)
        {
            Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, page);
        }

        /// <summary>
        /// An empty list means the save raised no message box. A success gives the single 保存成功!
        /// text.
        /// </summary>
        private static List<string> Save(FormSetting form)
        {
            return Modal.Run(() => Invoke(form, "btnSave_Click"));
        }

        /// <summary>
        /// Saves the basic settings of MP-0001 under eshop5, then checks them in the database and
        /// in a new window.
        /// </summary>
        [Fact]
        public void BasicSettingsAreSavedAndReadBack()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("0", sample: true);
            using (FormSetting form = Open(info, "eshop5"))
            {
                Field<TextBox>(form, "tbxDeviceCheckCode").Text = "4321";
                Field<ComboBox>(form, "combOddment").SelectedValue = "2";
                Field<CheckBox>(form, "cbx_salemanuselast").Checked = true;
                Field<TextBox>(form, "eshopIp").Text = "http://shop.example";
                Field<ComboBox>(form, "combServHost").Text = "127.0.0.1";
                Field<NumericUpDown>(form, "numSrvPort").Value = 18002;
                // Each message box is read and closed by Modal, so the save does not block the
                // test.
                Assert.Equal(new[] { "保存成功!" }, Save(form));
            }
            Assert.Equal("2", MicrPOS.GetSetParmByPosId(info, "00101", "PadOddmentRound", "0"));
            Assert.Equal("http://127.0.0.1:18002/pos/call/PosPrint/PrintSheet", MicrPOS.GetSystem(info, "PosPrintServiceAddr"));
            using (FormSetting form = Open(info, "eshop5"))
            {
                // MP-0002 has no branch, so it shows the defaults; MP-0001 shows what was saved.
                DataGridView devices = Field<DataGridView>(form, "dgvDevice");
                SelectTab(form, "tpgSet");
                // Changing the current device switches the window back to tabMain, as the next
                // assert checks.
                devices.CurrentCell = devices.Rows[1].Cells["col_deviceId"];
                Assert.Equal("tabMain", Field<TabControl>(form, "tabControl1").SelectedTab.Name);
                Assert.Equal("0", Field<ComboBox>(form, "combOddment").SelectedValue);
                devices.CurrentCell = devices.Rows[0].Cells["col_deviceId"];
                Assert.Equal("4321", Field<TextBox>(form, "tbxDeviceCheckCode").Text);
                Assert.Equal("2", Field<ComboBox>(form, "combOddment").SelectedValue);
                Assert.True(Field<CheckBox>(form, "cbx_salemanuselast").Checked);
                Assert.Equal("http://shop.example", Field<TextBox>(form, "eshopIp").Text);
                Assert.Equal(18002m, Field<NumericUpDown>(form, "numSrvPort").Value);
            }
        }

        /// <summary>
        /// Saves the receipt print fields for branch 00101 and reads them back by leaving the tab
        /// and returning to it. It then adds a QR image through the file dialog and removes it
        /// again.
        /// </summary>
        [Fact]
        public void ReceiptPrintFootersAndQrImage()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("0", sample: true);
            // An 8×8 JPEG written to a GUID-named temp file serves as the image the file dialog
            // picks.
            string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            using (Bitmap bitmap = new Bitmap(8, 8))
                bitmap.Save(image, ImageFormat.Jpeg);
            using (FormSetting form = Open(info, "hbposev9"))
            {
                SelectTab(form, "tpgSet");
                Field<TextBox>(form, "tbxPrintBranchName").Text = "总店小票";
                Field<TextBox>(form, "tbxPrtFooter1").Text = "谢谢惠顾";
                Field<TextBox>(form, "tbxPrtFooter6").Text = "欢迎再来";
                Assert.Equal(new[] { "保存成功!" }, Save(form));
                // Leaving the tab and returning reloads the fields from the database instead of
                // keeping the typed text.
                SelectTab(form, "tabMain");
                SelectTab(form, "tpgSet");
                Assert.Equal("总店小票", Field<TextBox>(form, "tbxPrintBranchName").Text);
                Assert.Equal("谢谢惠顾", Field<TextBox>(form, "tbxPrtFooter1").Text);
                Assert.Equal("欢迎再来", Field<TextBox>(form, "tbxPrtFooter6").Text);

                // Modal types the image path into the file dialog and opens it, and no message box
                // follows.
                Assert.Empty(Modal.Run(() => Invoke(form, "btnSelectJpg_Click"), image));
                // The copy is named after branch 00101 of MP-0001 and placed under Output/QRcode.
                Assert.True(File.Exists(Path.Combine(Output, "QRcode", "QRcode00101.jpg")));
                // The image is kept so the test can check that it was disposed when the tab was
                // shown again.
                Image shown = Field<PictureBox>(form, "pictureBox1").Image;
                SelectTab(form, "tabMain");
                SelectTab(form, "tpgSet");
                Assert.NotNull(Field<PictureBox>(form, "pictureBox1").Image);
                // Reopening the tab releases the image shown before, and with it its file.
                Assert.Throws<ArgumentException>(() => shown.Width);
                // Removal deletes the copied file and clears the picture box.
                Invoke(form, "btnRemoveJpg_Click");
                Assert.False(File.Exists(Path.Combine(Output, "QRcode", "QRcode00101.jpg")));
                Assert.Null(Field<PictureBox>(form, "pictureBox1").Image);
            }
        }

        [Fact]
        public void SheetPrintFootersAreSavedAndReadBack()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("0", sample: true);
            using (FormSetting form = Open(info, "hbposev9"))
            {
                // The sheet print tab is saved by the same btnSave_Click and reloads on return
                // just as the receipt tab does.
                SelectTab(form, "tpgSheetPrint");
                Field<TextBox>(form, "tbx_branchNameSheet").Text = "总店单据";
                Field<TextBox>(form, "tbx_oneSheet").Text = "第一行";
                Assert.Equal(new[] { "保存成功!" }, Save(form));
                SelectTab(form, "tabMain");
                SelectTab(form, "tpgSheetPrint");
                Assert.Equal("总店单据", Field<TextBox>(form, "tbx_branchNameSheet").Text);
                Assert.Equal("第一行", Field<TextBox>(form, "tbx_oneSheet").Text);
            }
        }

        [Fact]
        public void FooterKeyScopeFollowsTheProduct()
        {
            // Product, then the key of the receipt footers and of the sheet footers for MP-0001.
            string[][] cases =
            {
                new[] { "hbposev9", "00101", "00101" },
                new[] { "okdhv15", "00101", "1001" },
                new[] { "issbakev10", "001", "001" },
                new[] { "isszmv9", "1001", "1001" },
            };
            // Each product gets a fresh database, so a footer saved for one product cannot satisfy
            // the check for the next.
            foreach (string[] c in cases)
            {
                WcfServerInfo info = DatabaseTests.FreshDb("0", sample: true);
                using (FormSetting form = Open(info, c[0]))
                {
                    SelectTab(form, "tpgSet");
                    Field<TextBox>(form, "tbxPrtFooter1").Text = "R " + c[0];
                    Save(form);
                    SelectTab(form, "tpgSheetPrint");
                    Field<TextBox>(form, "tbx_oneSheet").Text = "S " + c[0];
                    Save(form);
                    // c[1] is the key of the receipt footer. For okdhv15, for example, it is the
                    // branch 00101 while the sheet footer is keyed by the POS 1001.
                    Assert.Equal("R " + c[0], MicrPOS.GetSetParmByPosId(info, c[1], "PadPrtFooter1", ""));
                    Assert.Equal("S " + c[0], MicrPOS.GetSetParmByPosId(info, c[2], "SheetPrtFooter1", ""));
                }
            }
        }

        [Fact]
        public void TabsFollowDeviceTypeAndProduct()
        {
            // The window is never shown and port 1 has no server, so only the constructor decides
            // the tabs from DeviceType and AppCode.
            Func<string, string, string> tabs = (type, app) =>
            {
                WcfServerInfo info = new WcfServerInfo { DeviceType = type, AppCode = app, WcfPort = "1" };
                using (FormSetting form = new FormSetting("MicrPOS_1", "1", info, new AppConfig()))
                    return string.Join(",", Field<TabControl>(form, "tabControl1").TabPages.Cast<TabPage>().Select(p => p.Name));
            };
            // DeviceType "0" gets tabLabelPrint. DeviceType "1" gets tabSetdraw instead, plus
            // tpgPluItem for hbposev9 alone.
            Assert.Equal("tabMain,tpgSet,tpgSheetPrint,tabQRCode,tabReg,tabLabelPrint", tabs("0", "hbposev9"));
            Assert.Equal("tabMain,tpgSet,tpgSheetPrint,tpgPluItem,tabQRCode,tabReg,tabSetdraw", tabs("1", "hbposev9"));
            Assert.Equal("tabMain,tpgSet,tpgSheetPrint,tabQRCode,tabReg,tabSetdraw", tabs("1", "eshop5"));
            // DeviceType "2" under okdhv15 gets neither extra tab.
            Assert.Equal("tabMain,tpgSet,tpgSheetPrint,tabQRCode,tabReg", tabs("2", "okdhv15"));
        }

        [Fact]
        public void PresetItemsAreAddedThroughThePickerDeletedAndSaved()
        {
            // Device type "1" shows SP-0001, so the preset items belong to branch 00102 and POS
            // 2001.
            WcfServerInfo info = DatabaseTests.FreshDb("1", sample: true);
            using (FormSetting form = Open(info, "hbposev9"))
            {
                SelectTab(form, "tpgPluItem");
                DataGridViewEx keys = Field<DataGridViewEx>(form, "dgvItem");
                Assert.Equal(new[] { "6901001", "6902001" }, Cells(keys, "item_no"));

                // The picker opens modally from the key-select button. The callback waits for a
                // loaded grid of at least three rows, picks the first three, chooses them and
                // confirms.
                List<string> said = Modal.Run(() => Invoke(form, "btnKeySelect_Click"), other: picker =>
                {
                    DataGridViewEx items = Field<DataGridViewEx>(picker, "dgvItem");
                    if (items.IsDataLoading || items.Rows.Count < 3)
                        return false;
                    items.ClearSelection();
                    for (int i = 0; i < 3; i++)
                        items.Rows[i].Selected = true;
                    Invoke(picker, "btnChoose_Click");
                    Invoke(picker, "btnConfirm_Click");
                    return true;
                });
                Assert.Empty(said);
                // Two existing items and three picked ones give four rows, so a picked item
                // already in the list is not added twice.
                Assert.Equal(new[] { "6901001", "6901002", "6901003", "6902001" }, Cells(keys, "item_no").OrderBy(s => s));

                // Deleting the first row leaves three, and the save writes exactly those, in the
                // grid's order, to the database for 00102/2001.
                keys.CurrentCell = keys.Rows[0].Cells["item_no"];
                Invoke(form, "btnKeyDelete_Click");
                string[] kept = Cells(keys, "item_no");
                Assert.Equal(3, kept.Length);
                Assert.Equal(new[] { "保存成功!" }, Modal.Run(() => Invoke(form, "btnSavePluitem_Click")));
                Assert.Equal(kept, ItemNos(MicrPOS.GetPluItemInfo(info, "00102", "2001").Tables[0]));
            }
        }

        [Fact]
        public void MoreThanTwentyPresetRowsAreRefusedBlankRowsIncluded()
        {
            // The limit is checked on the rows as shown in the grid, blank ones included, and
            // blank rows are not written.
            WcfServerInfo info = DatabaseTests.FreshDb("1", sample: true);
            using (FormSetting form = Open(info, "hbposev9"))
            {
                SelectTab(form, "tpgPluItem");
                DataGridViewEx keys = Field<DataGridViewEx>(form, "dgvItem");
                // The loop adds 18 rows, numbered "6900003" to "6900020", to the two existing
                // ones.
                for (int i = 3; i <= 20; i++)
                    keys.DtSource.Rows.Add("69" + i.ToString("00000"), "", "");
                // One blank row makes 21 rows in all, one over the limit.
                keys.DtSource.Rows.Add("", "", "");
                keys.DataBind();
                // The save is refused with the limit message, and the database keeps its two rows.
                Assert.Equal(new[] { "预设商品设置不能超过20个，请重新设置！" }, Modal.Run(() => Invoke(form, "btnSave_Click")));
                Assert.Equal(2, MicrPOS.GetPluItemInfo(info, "00102", "2001").Tables[0].Rows.Count);

                // With 20 rows the save succeeds, and 19 are stored because the blank row is left
                // out.
                keys.DtSource.Rows.RemoveAt(0);
                keys.DataBind();
                Assert.Equal(new[] { "保存成功!" }, Modal.Run(() => Invoke(form, "btnSave_Click")));
                Assert.Equal(19, MicrPOS.GetPluItemInfo(info, "00102", "2001").Tables[0].Rows.Count);
            }
        }

        private static string[] Cells(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        private static string[] ItemNos(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString()).ToArray();
        }

        [Fact]
        public void SecondScreenAdsAreCopiedReorderedAndSaved()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("1", sample: true);
            // A GUID service name keeps the playlist folder apart from other runs and tests.
            string service = "MicrPOS_ad" + Guid.NewGuid().ToString("N");
            // The playlist is read and written under BaseDirectory/<service>/ViderOrPic, the
            // files are copied under BaseDirectory + <service> (see the QR code test).
            Directory.CreateDirectory(Path.Combine(Output, service, "ViderOrPic"));
            string source = Path.Combine(Path.GetTempPath(), service);
            Directory.CreateDirectory(source);
            using (FormSetting form = Open(info, "hbposev9", service))
            {
                SelectTab(form, "tabSetdraw");
                DataGridViewEx play = Field<DataGridViewEx>(form, "dgvPlay");
                Assert.Equal(0, play.Rows.Count);
                foreach (string name in new[] { "a.jpg", "b.mp4", "c.png" })
                {
                    File.WriteAllText(Path.Combine(source, name), name);
                    // Modal types each file's path into the add dialog. The file is copied under
                    // Output + service + "/ViderOrPic/", with no separator after the service name.
                    Modal.Run(() => Invoke(form, "btnAdd_Click"), Path.Combine(source, name));
                    Assert.True(File.Exists(Output + service + "/ViderOrPic/" + name));
                }
                // The indexer is [column, row]. Moving row 0 down turns a,b,c into b,a,c, and
                // moving row 2 up then gives b,c,a.
                play.CurrentCell = play[0, 0];
                Invoke(form, "btnDown_Click");
                play.CurrentCell = play[0, 2];
                Invoke(form, "btnUp_Click");
                Assert.Equal(new[] { "b.mp4", "c.png", "a.jpg" }, Cells(play, "filePath"));
                play.CurrentCell = play[0, 0];
                Invoke(form, "btnDel_Click");
                // Deleting b.mp4 renumbers the index column of the remaining rows from 1.
                Assert.Equal("1,2", string.Join(",", play.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["index"].Value)));
                Field<TextBox>(form, "txtVideoOrPIctext").Text = "15";
                Assert.Equal(new[] { "保存成功!" }, Save(form));
            }
            // The save writes one file name per line, each ended by CRLF, in grid order.
            Assert.Equal("c.png\r\na.jpg\r\n", File.ReadAllText(Path.Combine(Output, service, "ViderOrPic", "ViderOrPic.txt")));
            using (FormSetting form = Open(info, "hbposev9", service))
            {
                SelectTab(form, "tabSetdraw");
                Assert.Equal(new[] { "c.png", "a.jpg" }, Cells(Field<DataGridViewEx>(form, "dgvPlay"), "filePath"));
                Assert.Equal("15", Field<TextBox>(form, "txtVideoOrPIctext").Text);

                // A blank line is put between the two names. Reloading the tab shows only c.png,
                // so reading stops at the first empty line.
                File.WriteAllText(Path.Combine(Output, service, "ViderOrPic", "ViderOrPic.txt"), "c.png\r\n\r\na.jpg\r\n");
                SelectTab(form, "tabMain");
                SelectTab(form, "tabSetdraw");
                Assert.Equal(new[] { "c.png" }, Cells(Field<DataGridViewEx>(form, "dgvPlay"), "filePath"));
            }
        }

        [Fact]
        public void LabelPrintStartsWithTheDatabaseAndDevice()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("0", sample: true);
            // The window looks for the program under its own start folder, here the test host's;
            // the test puts the stand-in there and removes it after.
            string folder = Path.Combine(Application.StartupPath, "MicrPOS_" + _port);
            using (FormSetting form = Open(info, "hbposev9"))
            {
                // Before the program exists, the click only reports the missing path, relative to
                // the service folder.
                Assert.Equal(new[] { "没有找到价签程序：MicrPOS_" + _port + "\\LabelPrint\\issLabelPrintPOS.exe" },
                    Modal.Run(() => Invoke(form, "btn_LabelPrint_Click")));
                try
                {
                    // The program is put under Application.StartupPath, where the window looks,
                    // and not under BaseDirectory.
                    Directory.CreateDirectory(Path.Combine(folder, "LabelPrint"));
                    File.Copy(Path.Combine(Output, "issLabelPrintPOS.exe"), Path.Combine(folder, "LabelPrint", "issLabelPrintPOS.exe"));
                    Assert.Empty(Modal.Run(() => Invoke(form, "btn_LabelPrint_Click")));
                    string args = Path.Combine(folder, "LabelPrint", "issLabelPrintPOS.args.txt");
                    // The launched program writes its arguments to a file beside itself. WaitFor
                    // pumps messages for up to 10 s until the file appears.
                    Modal.WaitFor(() => File.Exists(args));
                    // Arguments #1 to #6 carry the host and port, the database name, the user, an
                    // empty #4, branch 00101 and POS 1001.
                    Assert.Equal("[#1]127.0.0.1,1433[#2]" + info.DbName + "[#3]sa[#4][#5]00101[#6]1001", File.ReadAllText(args).Trim());
                }
                finally
                {
                    // The folder is removed even on failure, so a later run starts without the
                    // program again.
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
