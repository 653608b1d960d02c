/*
 * Lets an administrator list the terminals of one service instance and edit their store, POS and
 * system settings through a set of tabs. The constructor hides tabs and controls by device type
 * and by a product version taken from the server info's app code. It stores that version in
 * AdminContext.CurrentProductVer, which the print and sheet-print Init and Save methods read to
 * choose their storage key. Load fills the branch list, the terminal grid, the dongle numbers and
 * the print-server address. Changing the row or tab calls an Init method that reads the selected
 * row through GetCurrentBranchPosInfo, and the shared Save button sends that same branch and POS
 * id to the Save method matching the tab's name.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ServerAdmin.Model;
using System.Data;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Net.Http;
using System.Linq;
using System.Collections.Generic;
using ThoughtWorks.QRCode.Codec;
using System.Threading;
using System.ServiceProcess;
using System.Drawing;
using System.Drawing.Imaging;
using Server.Common;

namespace ServerAdmin
{
    public partial class FormSetting : Form
    {

        /// <summary>
        /// Service name. It is used in the window title, in message box captions, as the folder
        /// under the base directory for the playlist and the configuration QR image, and in the
        /// exists/running check before a device is removed.
        /// </summary>
        private String m_strSvcName = "";
        /// <summary>
        /// Port string shown on the QR tab and placed in the configuration QR payload.
        /// </summary>
        private String m_strWcfPort = "";
        /// <summary>
        /// Passed to every MicrPOS call. Its WcfPort builds the HTTP URLs, and its DeviceType and
        /// AppCode decide which tabs and controls are shown.
        /// </summary>
        private WcfServerInfo _wcfServerInfo;
        private AppConfig _appConfig;
        #region 初始化
        /// <summary>
        /// Everything after InitializeComponent changes controls it creates, so the order must
        /// stay: controls first, then tab removal, then visibility rules. Later visibility blocks
        /// can override earlier ones, so their order matters too.
        /// </summary>
        public FormSetting(String svcName, String wcfPort, WcfServerInfo wcfServerInfo,AppConfig appConfig)
        {
            InitializeComponent();
            //在程序初始化的时候将参数传递过来
            m_strWcfPort = wcfPort;
            m_strSvcName = svcName;

            //预设所支持的设备类型
            string devicetypename = string.Empty;
            // DeviceType is compared as a string. "0", "1" and "2" each remove a different set of
            // tabs. Any other value removes no tab here and leaves the title suffix as "--[]".
            switch (wcfServerInfo.DeviceType)
            {
                // Device type "0" has no customer-display ad tab and no preset item tab.
                case "0":
                    devicetypename = "微POS";
                    tabControl1.TabPages.Remove(tabSetdraw);
                    tabControl1.TabPages.Remove(tpgPluItem);
                    break;
                // Device type "1" keeps the ad and preset item tabs but loses the price-label tab.
                case "1":  //海狮立卧式触屏
                    devicetypename = "海狮[立卧式触屏]";
                    tabControl1.TabPages.Remove(tabLabelPrint);
                    break;
                // Device type "2" loses the same two tabs as type "0".
                case "2":
                    devicetypename = "店e宝";
                    tabControl1.TabPages.Remove(tpgPluItem);
                    tabControl1.TabPages.Remove(tabSetdraw);
                    break;
            }
            //处理窗体标题
            Text += " [" + m_strSvcName + "]--["+devicetypename+"]";

            // Kept for the form's lifetime; every later handler reads the server and database
            // details from here.
            _wcfServerInfo = wcfServerInfo;
            _appConfig = appConfig;

            // Shows the service port next to the QR image; the same port is encoded by
            // btnUrl_Click.
            labelQRinfo.Text = "端口号：" + m_strWcfPort;
            // With auto-generation off, only the five designer columns show. Each binds by
            // DataPropertyName to deviceId, deviceName, branchNo, posId and memo of the table that
            // btnRefresh_Click assigns.
            dgvDevice.AutoGenerateColumns = false;

            // Rounding choices for a transaction amount: exact amount, drop below jiao, drop below
            // yuan, round to yuan, round to jiao. The ids "0" to "4" are the values stored as
            // PadOddmentRound, and the text is what the user sees.
            string[][] items = new string[][] {
                    new string[] { "0", "实款实收(默认)" },
                    new string[] { "1", "抹掉角以下的金额"},
                    new string[] {"2", "抹掉元以下的金额"},
                    new string[] {"3","元以下的金额四舍五入"},
                    new string[] {"4","角以下的金额四舍五入"}
                };
            // A two-column id/name table lets the combo return the id through SelectedValue.
            // InitMainSetting sets a stored string such as "2" to pick the third option.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("id", typeof(string)));
            dt.Columns.Add(new DataColumn("name", typeof(string)));

            // Adds one row per option in array order, so list position 0 is id "0".
            for (int i = 0; i < items.Length; i++)
            {
                DataRow row = dt.NewRow();

                row["id"] = items[i][0];
                row["name"] = items[i][1];
                dt.Rows.Add(row);

            }
            // ValueMember and DisplayMember are set before DataSource, so the first binding
            // already uses them.
            combOddment.ValueMember = "id";
            combOddment.DisplayMember = "name";
            combOddment.DataSource = dt;
            //end

            #region 获取门店仓库和POS信息
            if (_wcfServerInfo.AppCode.ToLower() == "estore10")
            { AdminContext.CurrentProductVer = enumProductVersion.estorev10; }
            else if (_wcfServerInfo.AppCode.ToLower() == "isszmv10")
            { AdminContext.CurrentProductVer = enumProductVersion.isszmv10; }
            else if (_wcfServerInfo.AppCode.ToLower() == "isszmv9")
            { AdminContext.CurrentProductVer = enumProductVersion.isszmv9; }
            else if (_wcfServerInfo.AppCode.ToLower() == "hbposv10")
            { AdminContext.CurrentProductVer = enumProductVersion.hbposv10; }
            else if (_wcfServerInfo.AppCode.ToLower() == "okdhv15")
            { AdminContext.CurrentProductVer = enumProductVersion.okdhv15;tabControl1.TabPages.Remove(tabLabelPrint); }
            else if (_wcfServerInfo.AppCode.ToLower() == "hbposev9")
            { AdminContext.CurrentProductVer = enumProductVersion.hbposev9; }
            else if (_wcfServerInfo.AppCode.ToLower() == "hbposepro")
            { AdminContext.CurrentProductVer = enumProductVersion.hbposepro; }
            else if (_wcfServerInfo.AppCode.ToLower() == "eshop5")
            { AdminContext.CurrentProductVer = enumProductVersion.eshop5; }
            else if (_wcfServerInfo.AppCode.ToLower() == "eshopfs5")
            { AdminContext.CurrentProductVer = enumProductVersion.eshopfs5; }
            else if (_wcfServerInfo.AppCode.ToLower() == "eweight5")
            { AdminContext.CurrentProductVer = enumProductVersion.eweight5; }
            else if (_wcfServerInfo.AppCode.ToLower() == "issbakev10")
            { AdminContext.CurrentProductVer = enumProductVersion.issbakev10; }
            else if (_wcfServerInfo.AppCode.ToLower() == "hbfsv10")
            { AdminContext.CurrentProductVer = enumProductVersion.hbfsv10; }
            else if (_wcfServerInfo.AppCode.ToLower() == "eybaby6")
            { AdminContext.CurrentProductVer = enumProductVersion.eybaby6; }
            else if (_wcfServerInfo.AppCode.ToLower() == "isszmbalv8")
            { AdminContext.CurrentProductVer = enumProductVersion.isszmbalv8; }
            else if (_wcfServerInfo.AppCode.ToLower() == "issyytv3")
            { AdminContext.CurrentProductVer = enumProductVersion.issyytv3; tabControl1.TabPages.Remove(tabLabelPrint); }
            else if (_wcfServerInfo.AppCode.ToLower() == "eStore10")
            { AdminContext.CurrentProductVer = enumProductVersion.estorev10; }
            else if (_wcfServerInfo.AppCode.ToLower() == "okbh10")
            { AdminContext.CurrentProductVer = enumProductVersion.okbh10; tabControl1.TabPages.Remove(tabLabelPrint); }
            else if (_wcfServerInfo.AppCode.ToLower() == "issyytprov3")
            { AdminContext.CurrentProductVer = enumProductVersion.issyytprov3; tabControl1.TabPages.Remove(tabLabelPrint); }
            else if (_wcfServerInfo.AppCode.ToLower() == "issabmyv7")
            { AdminContext.CurrentProductVer = enumProductVersion.issabmyv7; tabControl1.TabPages.Remove(tabLabelPrint); }
            //end
            //批发单票尾打印公司地址电话，仅部分产品显示
            if (AdminContext.CurrentProductVer == enumProductVersion.isszmv10 ||
                AdminContext.CurrentProductVer == enumProductVersion.isszmv9||
                AdminContext.CurrentProductVer == enumProductVersion.issbakev10)
            { chx_soprintaddrtel.Visible = true; }
            else { chx_soprintaddrtel.Visible = false; }
            //end

            if (AdminContext.CurrentProductVer == enumProductVersion.eshop5 ||
                AdminContext.CurrentProductVer == enumProductVersion.estore5 ||
                AdminContext.CurrentProductVer == enumProductVersion.eweight5 ||
                AdminContext.CurrentProductVer == enumProductVersion.eybaby6 ||
                AdminContext.CurrentProductVer == enumProductVersion.isszmv10 ||
                AdminContext.CurrentProductVer == enumProductVersion.isszmv9 ||
                AdminContext.CurrentProductVer == enumProductVersion.eshopfs5)
            {
                // Shown for the listed versions, but the device-type block below hides it again
                // for any device that is not a WeiPOS.
                cbx_salemanuselast.Visible = true;
            }
            else { cbx_salemanuselast.Visible = false; }

            // The receipt branch-name field appears only for these versions. InitPrintSetting and
            // SavePrintSetting still read and write PadPrtBranchName when it is hidden.
            if (AdminContext.CurrentProductVer == enumProductVersion.hbposev9 ||
                AdminContext.CurrentProductVer == enumProductVersion.estore5 ||
                AdminContext.CurrentProductVer == enumProductVersion.eweight5 ||
                AdminContext.CurrentProductVer == enumProductVersion.hbposepro ||
                AdminContext.CurrentProductVer == enumProductVersion.eshop5 ||
                AdminContext.CurrentProductVer == enumProductVersion.isszmv10 ||
                AdminContext.CurrentProductVer == enumProductVersion.isszmv9 ||
                AdminContext.CurrentProductVer == enumProductVersion.estorev10 ||
                AdminContext.CurrentProductVer == enumProductVersion.eshopfs5 ||
                AdminContext.CurrentProductVer == enumProductVersion.issbakev10)
            {
                // Label and text box are toggled together so the field never shows without its
                // caption.
                lbPrintBranchName.Visible = true;
                tbxPrintBranchName.Visible = true;
            }
            else
            {
                lbPrintBranchName.Visible = false;
                tbxPrintBranchName.Visible = false;
            }

            //预设商品仅部分产品的触屏设备支持
            if ((AdminContext.CurrentProductVer != enumProductVersion.hbposev9 &&
                 AdminContext.CurrentProductVer != enumProductVersion.hbposepro &&
                AdminContext.CurrentProductVer != enumProductVersion.isszmv10 &&
                AdminContext.CurrentProductVer != enumProductVersion.estorev10 &&
                AdminContext.CurrentProductVer != enumProductVersion.isszmbalv8 &&
                AdminContext.CurrentProductVer != enumProductVersion.issbakev10) ||
                _wcfServerInfo.DeviceType != "1"
                )
            {
               // The preset item tab stays only when the device type is "1" and the version is one
               // of the six listed. For example, hbposev9 with device type "0" loses the tab.
               tabControl1.TabPages.Remove(tpgPluItem);
            }

            // For any device type other than WeiPOS, this hides the receipt QR image controls. It
            // also overrides the earlier visibility of chx_soprintaddrtel and cbx_salemanuselast,
            // so this block must run after those version checks.
            if (_wcfServerInfo.DeviceType != ((int)DeviceType.WeiPOS).ToString())
            {
                // Caption of the receipt QR image; hidden together with the buttons and preview
                // below.
                label14.Visible = false;
                chx_soprintaddrtel.Visible = false;
                cbx_salemanuselast.Visible = false;
                btnSelectJpg.Visible = false;
                btnRemoveJpg.Visible = false;
                pictureBox1.Visible = false;
                label10.Visible = false;
            }
            // The stored-value card input option shows for three versions. InitMainSetting reads
            // its value only while it is visible.
            if (AdminContext.CurrentProductVer == enumProductVersion.isszmv10 ||
                AdminContext.CurrentProductVer == enumProductVersion.isszmv9||
                AdminContext.CurrentProductVer==enumProductVersion.issbakev10)
            {
                // The designer starts this checkbox hidden, so only this line can show it.
                cbx_scdinput.Visible = true;
            }
            else
            {
                cbx_scdinput.Visible = false;
            }

            // The real-time stock option is offered for two versions; InitMainSetting loads
            // wpos_qryonstock only when it is visible.
            if (AdminContext.CurrentProductVer == enumProductVersion.hbposev9||
                AdminContext.CurrentProductVer == enumProductVersion.hbposepro)
            {
                // Also hidden by default in the designer.
                cbx_onstock.Visible = true;
            }
            else
            {
                cbx_onstock.Visible = false;
            }
            //电子秤等产品添加后台地址配置
            if (AdminContext.CurrentProductVer == enumProductVersion.eshop5 ||
                AdminContext.CurrentProductVer == enumProductVersion.estore5 ||
                AdminContext.CurrentProductVer == enumProductVersion.eweight5 ||
                AdminContext.CurrentProductVer == enumProductVersion.eybaby6 ||
                AdminContext.CurrentProductVer == enumProductVersion.eshopfs5)
            {
                // The back-office address field appears for these versions; InitMainSetting fills
                // it from sheetManageAddress only when it is visible.
                lb_eshop.Visible = true;
                eshopIp.Visible = true;
            }
            else
            {
                // Hidden here, but SaveMainSetting still writes the box's text to
                // sheetManageAddress.
                lb_eshop.Visible = false;
                eshopIp.Visible = false;
            }
            //获取设备类型对应的产品名称，显示注册提示
            int iIndex = AdminContext.ListDeviceInfo.FindIndex(a => a.DeviceType == _wcfServerInfo.DeviceType);
            // FindIndex returns -1 when no device info matches DeviceType. The tip label then
            // keeps its designer text.
            if (iIndex >= 0)
            {
                // Builds a two-line tip that names the product of the matching device type.
                lbltips.Text = "  请您将加密狗号及数据库名，报给代理商或者" +
                    "我公司以索取\r\n产品《" + AdminContext.ListDeviceInfo[iIndex].DeviceName + "》的注册文件";
                // Device type DianEBao gets an added note that its dedicated hardware needs no
                // registration.
                if (wcfServerInfo.DeviceType == ((int)(DeviceType.DianEBao)).ToString())
                {
                    lbltips.Text += "，使用《店e宝》专用设备 免注册。";
                }
            }

            //判断是否开启打印服务
            if (AdminContext.CurrentProductVer == enumProductVersion.hbposev9 ||
                AdminContext.CurrentProductVer == enumProductVersion.estorev10)
            {
                // The print-server group is shown only when both the version and the device type
                // match. Nothing here hides it again, and the designer starts it hidden.
                if (_wcfServerInfo.DeviceType == ((int)(DeviceType.WeiPOS)).ToString() ||
                    _wcfServerInfo.DeviceType == ((int)(DeviceType.DianEBao)).ToString())
                {
                    // The host and port typed in this group are saved by SaveMainSetting whether
                    // or not the group is visible.
                    gpPosPrintServer.Visible = true;
                }
            }
            #region 新增加基本设置小票打印二维码图片功能
            // Creates the receipt QR folder up front so the File.Copy in btnSelectJpg_Click has a
            // target directory.
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\QRcode"))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\QRcode");
            }
            #endregion

            #region 新增加副屏广告图片视频
            // Per-service folder for ad media and the playlist file. btnAdd_Click copies files
            // into it and SaveVideoOrPic writes ViderOrPic.txt there.
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + m_strSvcName + "\\ViderOrPic"))
            {
                // Created here so btnAdd_Click and SaveVideoOrPic can assume the folder exists.
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + m_strSvcName + "\\ViderOrPic");
            }
            #endregion
            #endregion
        }
        #endregion
        /// <summary>
        /// InitBranchNO runs first so combBranchNo has its blank first row before btnRefresh_Click
        /// can set SelectedIndex 0. Selection changes raised while the grid binds can also call
        /// InitMainSetting, which sets combBranchNo.SelectedValue.
        /// </summary>
        private void FormSetting_Load(object sender, EventArgs e)
        {
            try
            {
                // Also loads the device check code shown on the basic settings tab.
                InitBranchNO();
                // Loads the terminal grid; the row selected after binding drives every Init
                // method.
                btnRefresh_Click(null, null);
                // Fills the dongle and serial number boxes that btnReg_Click needs.
                InitLockInfo();   //显示锁号
                // The inner try keeps a failure in the print-server lookup or the local address
                // lookup from reaching the outer message box. The form still opens and the rest of
                // Load has already run.
                try
                {
                    // Reads the saved print-server host and port as strings from storage.
                    string hostip = MicrPOS.GetPrintServerIP(_wcfServerInfo);
                    string hostport = MicrPOS.GetPrintServerPort(_wcfServerInfo);

                    // An empty or missing host falls back to the loopback address.
                    if (!String.IsNullOrEmpty(hostip))
                    {
                        this.combServHost.Text = hostip.Trim();
                    }
                    else
                    {
                        // Loopback is used when no host is stored.
                        this.combServHost.Text = "127.0.0.1";
                    }

                    if (!String.IsNullOrEmpty(hostport))
                    {
                        // NumericUpDown accepts only 5000 to 100000. A stored value such as "80"
                        // throws, the empty catch swallows it, the designer default 18001 stays,
                        // and the local-address loop below is skipped.
                        this.numSrvPort.Value = SIString.TryInt(hostport);
                    }
                    else
                    {
                        // Default port when none is stored; it equals the designer's initial
                        // value.
                        this.numSrvPort.Value = 18001;

                    }

                    //绑定本机IP到下拉配置菜单里去
                    IPAddress[] ipv4Addresses = Array.FindAll(Dns.GetHostAddresses(Dns.GetHostName()), a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                    // Adds each local IPv4 address as a dropdown choice. The host already typed
                    // into Text stays as the current value.
                    for (int i = 0; i < ipv4Addresses.Length; i++)
                    {
                        // Adds entries to Items only; Text is not changed, so the saved host stays
                        // shown.
                        combServHost.Items.Add(ipv4Addresses[i].ToString());
                    }
                }
                catch { }
            }
            catch (Exception ex)
            {
                // Only exceptions from the three Init calls reach here; the form stays open with
                // whatever was loaded.
                MessageBox.Show("设置初始化异常：" + ex.Message);
            }
        }
        private void dgvDevice_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Image.FromFile keeps its source file open until the image is disposed. Releasing both
        /// previews on close frees the QR files for later copy or delete.
        /// </summary>
        private void FormSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checked first because no image is loaded when the file did not exist or the tab was
            // never opened.
            if (this.pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
            }
            if (this.picboxUrl.Image != null)
            {
                picboxUrl.Image.Dispose();
                picboxUrl.Image = null;
            }
        }
        /// <summary>
        /// 获取当前选中设备的门店仓库和POS机号
        /// </summary>
        /// <param name="deviceid"></param>
        /// <param name="branch_no"></param>
        /// <param name="pos_id"></param>
        public void GetCurrentBranchPosInfo(ref String deviceid, ref String branch_no, ref String pos_id)
        {
            // Outputs are cleared first, so callers get three empty strings when the grid has no
            // rows. Callers test for this before reading or saving.
            deviceid = string.Empty; branch_no = string.Empty; pos_id = string.Empty;
            // An empty grid skips the lookup and keeps the three empty strings set above.
            if (dgvDevice.RowCount > 0)
            {
                // Uses the grid's current row, which FullRowSelect and MultiSelect=false keep to a
                // single selected terminal.
                int row_index = dgvDevice.CurrentRow.Index;
                if (row_index >= 0)
                {
                    // The row is taken from the current row's index in the grid.
                    DataGridViewRow row = dgvDevice.Rows[row_index];
                    // Cells are looked up by column Name (col_…), not by the bound field names.
                    deviceid = SIString.TryStr(row.Cells["col_deviceId"].Value);
                    branch_no = SIString.TryStr(row.Cells["col_branchNo"].Value);
                    pos_id = SIString.TryStr(row.Cells["col_posId"].Value);
                }
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Branch and POS come from the grid row at the moment of saving.
            // dgvDevice_SelectionChanged forces the basic tab on any row change, so other tabs
            // always save for the row they were loaded with.
            string deviceid = string.Empty;
            string pos_id = string.Empty;
            string branch_no = string.Empty;

            GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);
            // Dispatches on the tab's Name. The QR, registration and price-label tabs have no
            // case, and Save is hidden on them.
            switch (this.tabControl1.SelectedTab.Name)
            {
                case "tabMain":
                    // Basic settings store per-branch options and system keys; pos_id is passed
                    // but only branch_no is used there.
                    this.SaveMainSetting(branch_no, pos_id);
                    break;
                case "tpgSet":
                    // Receipt settings use a branch or POS key chosen by product version inside
                    // SavePrintSetting.
                    this.SavePrintSetting(branch_no, pos_id);
                    break;
                case "tpgSheetPrint":
                    // Sheet settings use their own key rule inside SaveSheetPrintSetting.
                    this.SaveSheetPrintSetting(branch_no, pos_id);
                    break;
                case "tpgPluItem":
                    // Preset items are stored per branch and POS pair.
                    this.SavePluKey(branch_no, pos_id);
                    break;
                case "tabSetdraw":
                    // The playlist file is per service; only the dwell time is stored per branch.
                    this.SaveVideoOrPic(branch_no);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 刷新DataGridView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Posts an empty body to the service's DeviceList endpoint. Data.Temp holds a JSON
            // array of the service's terminals, which is matched against the database's device
            // rows by trimmed deviceId. Only terminals found in both appear in the grid.
            try
            {
                // Builds the URL from the service port and the endpoint name.
                string url = Gfunc.GetUrl(_wcfServerInfo.WcfPort, "DeviceList");
                // The response body is read as UTF-8 bytes.
                byte[] response = Gfunc.Post_Http(url, "");
                string strJson = System.Text.Encoding.UTF8.GetString(response);
                // An empty reply changes nothing but the Enabled sync of the preset save button
                // below.
                if (!string.IsNullOrEmpty(strJson) && strJson != "")
                {
                    // The outer envelope is parsed first; its Data.Temp is itself a JSON string
                    // parsed a second time below.
                    var ser = new DataContractJsonSerializer(typeof(Response<DefaultResponse>));
                    var ms = new MemoryStream(Encoding.UTF8.GetBytes(strJson));
                    var obj = ser.ReadObject(ms);
                    var item = (Response<DefaultResponse>)obj;
                    string lstTerminals = string.Empty;
                    // A non-success code leaves the grid and Save button as they were.
                    if (item.Code == Codes.SUCCESS)
                    {
                        // Data.Temp carries the terminal list as JSON text.
                        lstTerminals = item.Data.Temp.ToString();//服务器端返回的数据集合
                        // Only the exact text "[]" counts as empty. A reply such as "[ ]" is
                        // parsed, yields Count 0 and leaves the grid unchanged.
                        if (lstTerminals != "[]")
                        {
                            //将Json序列化为List
                            ser = new DataContractJsonSerializer(typeof(List<ServerAdmin.Model.PosDeviceInfo>));
                            ms = new MemoryStream(Encoding.UTF8.GetBytes(lstTerminals));
                            obj = ser.ReadObject(ms);
                            // Each item must carry deviceId, since the match below calls Trim on
                            // it.
                            List<ServerAdmin.Model.PosDeviceInfo> listTerminalInit = (List<ServerAdmin.Model.PosDeviceInfo>)obj;
                            if (listTerminalInit.Count > 0)
                            {

                                #region   当服务器注册设备与数据库设备匹配时，显示当前设备信息列表
                                // Reused for each database row's lookup.
                                int iIndex = 0;
                                // Database side of the match; the first table holds the device
                                // columns the grid binds to.
                                DataSet ds = MicrPOS.GetDevicePosInfo(_wcfServerInfo);
                                DataTable dt = ds.Tables[0];
                                // Clone copies the schema without rows, so dtShow has the column
                                // names the grid's DataPropertyName settings expect.
                                DataTable dtShow = dt.Clone();
                                string deviceId = string.Empty;
                                foreach (DataRow dr in dt.Rows)
                                {
                                    // Trimmed on both sides. A database id "A01 " matches a
                                    // service id " A01".
                                    deviceId = dr["deviceId"].ToString().Trim();
                                    // Searches the service list for this database row's id.
                                    iIndex = listTerminalInit.FindIndex(a => a.deviceId.Trim() == deviceId);
                                    // Database devices the service does not report are left out of
                                    // the grid.
                                    if (iIndex >= 0)
                                    {
                                        // Each shown row gets trimmed copies of the five bound
                                        // fields.
                                        DataRow drNew = dtShow.NewRow();
                                        {
                                            drNew["deviceId"] = dr["deviceId"].ToString().Trim();
                                            drNew["deviceName"] = dr["deviceName"].ToString().Trim();
                                            drNew["branchNo"] = dr["branchNo"].ToString().Trim();
                                            drNew["posId"] = dr["posId"].ToString().Trim();
                                            drNew["memo"] = dr["memo"].ToString().Trim();
                                        }
                                        // Rows keep database order, not service order.
                                        dtShow.Rows.Add(drNew);
                                    }
                                }
                                // A new table replaces the old source on every refresh, so earlier
                                // rows are dropped.
                                dgvDevice.DataSource = dtShow;
                                // Redraws the grid after the new source is set.
                                dgvDevice.Refresh();
                                // Save is enabled only after a non-empty terminal list was
                                // matched.
                                btnSave.Enabled = true;
                                #endregion

                            }
                        }
                        else
                        {
                            // An empty list clears the bound table in place and resets the branch
                            // combo to the blank row that InitBranchNO inserted at index 0.
                            if (dgvDevice.DataSource != null)
                            {
                                // The current source is reused so the grid's binding stays on the
                                // same table.
                                DataTable dtReset = (DataTable)dgvDevice.DataSource;
                                // Removes all rows while keeping the columns.
                                dtReset.Rows.Clear();
                                // Reassigns the cleared table so the grid redraws it.
                                dgvDevice.DataSource = dtReset;
                                // Index 0 is the blank entry InitBranchNO inserted, so it shows no
                                // branch.
                                combBranchNo.SelectedIndex = 0;

                            }
                            // No terminals means nothing to save settings for.
                            btnSave.Enabled = false;
                        }
                    }
                }
                // The preset item save button follows the main Save button, including its earlier
                // state when the reply was empty or failed.
                this.btnSavePluitem.Enabled = btnSave.Enabled;
            }
            catch (Exception ex)
            {
                // Parse or HTTP failures land here and the grid keeps its previous content.
                MessageBox.Show("终端列表获取异常：" + ex.Message);
            }
        }

        private string HttpGet(string url)
        {
            using (var client = new HttpClient())
            {
                var httpResponseMessage = client.GetAsync(url).Result;

                if (httpResponseMessage.StatusCode != HttpStatusCode.OK)
                {
                    throw new HttpRequestException(httpResponseMessage.Content.ReadAsStringAsync().Result);
                }
                return httpResponseMessage.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// 删除设备信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes the selected terminal from the service first. Only when the service reports
            // success is its database row deleted and the grid reloaded, so a rejected removal
            // leaves both stores unchanged.
            try
            {
                // No rows means nothing is selected to delete.
                if (dgvDevice.RowCount <= 0)
                { return; }
                // Removal goes through the service's HTTP endpoint, so the Windows service named
                // m_strSvcName must exist and be running.
                if (!AdminContext.ServiceIsExisted(m_strSvcName) || !AdminContext.ServiceIsRunning(m_strSvcName))
                {
                    MessageBox.Show("当前服务不存在或者当前服务状态异常,请检查！");
                    return;
                }

                string deviceid = string.Empty;
                string pos_id = string.Empty;
                string branch_no = string.Empty;

                // Takes the device, branch and POS of the current row; all three are needed for
                // the database delete.
                GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);
                // Endpoint for removing the device on the service side.
                string url = Gfunc.GetUrl(_wcfServerInfo.WcfPort, "RemoveDevice");
                Request<DefaultRequest> request = new Request<DefaultRequest>();
                // The identity fields are sent blank; the device id travels in Data.Temp.
                request.BranchNo = "";
                request.DeviceId = "";
                request.DeviceName = "";
                request.PosId = "";
                DefaultRequest data = new DefaultRequest();
                // Only the selected device id is sent to the service.
                data.Temp = deviceid;
                request.Data = data;
                // The request is serialized to JSON and posted as the body.
                var jsonData = Gfunc.ObjectToJsonString(request);
                var response = Gfunc.Post_Http(url, jsonData);
                string strJson = System.Text.Encoding.UTF8.GetString(response);
                var ser = new DataContractJsonSerializer(typeof(Response<DefaultResponse>));
                var ms = new MemoryStream(Encoding.UTF8.GetBytes(strJson));
                var obj = ser.ReadObject(ms);
                var item = (Response<DefaultResponse>)obj;
                // Only a success code continues to the database delete.
                if (item.Code == Codes.SUCCESS)
                {
                    // Deletes the local record by the device, branch and POS triple.
                    MicrPOS.DeleteDevicePosInfo(_wcfServerInfo, deviceid, branch_no, pos_id);
                    // Reloads the grid so the removed terminal disappears.
                    btnRefresh_Click(null, null);
                }
                else
                { MessageBox.Show("操作失败：" + item.Message); }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace.
                MessageBox.Show(ex.ToString());
            }
        }
        #region   门店仓库
        /// <summary>
        /// Runs once from Load. Fills the check code box and binds combBranchNo to the branch table
        /// with a blank first entry.
        /// </summary>
        private void InitBranchNO()
        {
            //显示验证码
            tbxDeviceCheckCode.Text = MicrPOS.GetSystem(_wcfServerInfo, "wpos_devicechkcode");

            // The first table supplies branch_no and branch_name, which the combo binds to.
            DataSet ds = MicrPOS.GetBranchInfo(_wcfServerInfo);

            // The blank row at index 0 gives the combo a "no branch" choice. It also keeps
            // SelectedIndex 0 valid when the table has no branches.
            DataRow emptyRow = ds.Tables[0].NewRow();
            // branch_no "" is also the value a row with no branch selects through SelectedValue.
            emptyRow["branch_no"] = "";
            emptyRow["branch_name"] = "";
            // InsertAt 0 puts the blank first, ahead of the database order.
            ds.Tables[0].Rows.InsertAt(emptyRow, 0);

            // Binding the DefaultView shows the inserted row at the top.
            combBranchNo.DataSource = ds.Tables[0].DefaultView;
            // ValueMember and DisplayMember are set after the source here. The combo is disabled,
            // so it only shows the branch of the selected row.
            combBranchNo.ValueMember = "branch_no";
            combBranchNo.DisplayMember = "branch_name";
        }
        #endregion

        #region 基本设置界面

        /// <summary>
        /// Called on entry to the basic tab and on every grid row change. It loads per-branch
        /// options with defaults and system keys only for visible controls, so unsaved edits on
        /// this tab are replaced.
        /// </summary>
        private void InitMainSetting()
        {
            try
            {
                string deviceid = string.Empty;
                string pos_id = string.Empty;
                string branch_no = string.Empty;

                // Only the branch of the current row is used here.
                GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);
                // An empty branch selects the blank entry from InitBranchNO.
                this.combBranchNo.SelectedValue = branch_no;
                // Defaults to "0" when nothing is stored, which selects the first rounding option.
                string odd_deal = MicrPOS.GetSetParmByPosId(_wcfServerInfo, branch_no, "PadOddmentRound", "0");
                // The stored id matches the ValueMember "id" set in the constructor.
                this.combOddment.SelectedValue = odd_deal;
                // "1" means checked; any other stored value, including the default "0", leaves it
                // unchecked.
                string uselastsaleman = MicrPOS.GetSetParmByPosId(_wcfServerInfo, branch_no, "wpos_uselastsaleman", "0");
                // Only the exact string "1" checks the box.
                cbx_salemanuselast.Checked = uselastsaleman == "1";

                //储值卡号是否可手工输入
                if(cbx_scdinput.Visible)
                {
                    // Per-branch key, read only when the option is shown for this product.
                    string scdinput = MicrPOS.GetSetParmByPosId(_wcfServerInfo, branch_no, "pos_key_input_sav", "0");
                    // Only "1" checks the box.
                    cbx_scdinput.Checked = scdinput == "1";
                }
                //end

                if (cbx_onstock.Visible)
                {
                    // System-wide key, not per branch.
                    string onstock = MicrPOS.GetSystem(_wcfServerInfo, "wpos_qryonstock");
                    // Only "1" checks the box.
                    cbx_onstock.Checked = onstock == "1";
                }
                // Read only when the field is shown for this product.
                if(eshopIp.Visible)
                {
                    // System-wide back-office address, trimmed before display.
                    string ipAddress = MicrPOS.GetSystem(_wcfServerInfo, "sheetManageAddress");
                    // Trimmed before showing in the box.
                    eshopIp.Text = ipAddress.Trim();
                }
            }
            catch (Exception xee)
            {
                // Errors are only logged, so controls keep the values of the previously selected
                // row.
                GLog.WriteLog(xee.ToString());
            }
        }
        #endregion

        #region 打印设置界面

        /// <summary>
        /// 小票打印设置界面
        /// </summary>
        private void InitPrintSetting()
        {
            // Loads receipt settings for the current row. The branch name, address option and QR
            // image are per branch; the footers use a key chosen by product version.
            try
            {
                string deviceid = string.Empty;
                string pos_id = string.Empty;
                string branch_no = string.Empty;

                // Both branch and POS are needed; the check below returns early when either is
                // missing.
                GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);
                // The image shown before is released, which also unlocks its file.
                if (pictureBox1.Image != null)
                {
                    pictureBox1.Image.Dispose();
                    pictureBox1.Image = null;
                }
                // Without both a branch and a POS id there is no key to read, so the text boxes
                // are cleared and nothing is loaded.
                if (String.IsNullOrEmpty(branch_no) || String.IsNullOrEmpty(pos_id))
                {
                    // Clears each text box so no value from the earlier row remains.
                    tbxPrintBranchName.Text = string.Empty;
                    tbxPrtFooter1.Text = string.Empty;
                    tbxPrtFooter2.Text = string.Empty;
                    tbxPrtFooter3.Text = string.Empty;
                    tbxPrtFooter4.Text = string.Empty;
                    tbxPrtFooter5.Text = string.Empty;
                    tbxPrtFooter6.Text = string.Empty;
                    return;
                }
                // Branch-level key, read whether or not the field is visible.
                this.tbxPrintBranchName.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, branch_no, "PadPrtBranchName", "");
                // Stored as "1"/"0"; defaults to "0".
                string soprintaddrtel = MicrPOS.GetSetParmByPosId(_wcfServerInfo, branch_no, "wpos_soprintaddrtel", "0");
                // Only "1" checks the box.
                this.chx_soprintaddrtel.Checked = soprintaddrtel == "1";
                // One QR file per branch. Branch "001" maps to QRcode\QRcode001.jpg under the base
                // directory, the same path btnSelectJpg_Click and btnRemoveJpg_Click use.
                string imgPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QRcode", "QRcode" + branch_no + ".jpg");
                // A missing file leaves the preview empty, since the old image was already
                // released above.
                if (File.Exists(imgPath))
                {
                    // FromFile keeps the file open until the image is disposed on the next load,
                    // on removal, or on close.
                    pictureBox1.Image = System.Drawing.Image.FromFile(imgPath);
                }
                //小票页尾按门店仓库或POS机存储
                String posid = string.Empty;
                // Picks the footer key. Listed versions store footers per branch, issbakev10 uses
                // the first three characters of the branch ("00102" becomes "001"), and every
                // other version uses the POS id. SavePrintSetting must use the same list, or saved
                // footers would be read from a different key.
                if (AdminContext.CurrentProductVer == enumProductVersion.hbposev9 ||
                    AdminContext.CurrentProductVer == enumProductVersion.estore5 ||
                    AdminContext.CurrentProductVer == enumProductVersion.eweight5 ||
                    AdminContext.CurrentProductVer == enumProductVersion.eshop5 ||
                    AdminContext.CurrentProductVer == enumProductVersion.eybaby6||
                    AdminContext.CurrentProductVer == enumProductVersion.hbposepro||
                    AdminContext.CurrentProductVer == enumProductVersion.hbposv10||
                    AdminContext.CurrentProductVer == enumProductVersion.okdhv15||
                    AdminContext.CurrentProductVer == enumProductVersion.estorev10||
                    AdminContext.CurrentProductVer == enumProductVersion.eshopfs5||
                    AdminContext.CurrentProductVer == enumProductVersion.okbh10
                    )
                    posid = branch_no;
                else if(AdminContext.CurrentProductVer == enumProductVersion.issbakev10)
                { posid = branch_no.Substring(0,3);}
                else posid = pos_id;
                // Each footer line has its own key name, PadPrtFooter1 to 6, under the chosen key.
                this.tbxPrtFooter1.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter1", string.Empty);
                this.tbxPrtFooter2.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter2", string.Empty);
                this.tbxPrtFooter3.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter3", string.Empty);
                this.tbxPrtFooter4.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter4", string.Empty);
                this.tbxPrtFooter5.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter5", string.Empty);
                this.tbxPrtFooter6.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter6", string.Empty);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 单据专用机打印页尾设置
        /// </summary>
        private void InitSheetPrintSetting()
        {
            // Loads sheet-print settings. The branch name is per branch, and the footer key is
            // chosen by a version list that differs from the receipt list.
            try
            {
                string deviceid = string.Empty;
                string pos_id = string.Empty;
                string branch_no = string.Empty;

                // Branch and POS are read from the current row.
                GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);
                // Same guard as the receipt tab: without both ids the boxes are cleared and
                // nothing is read.
                if (String.IsNullOrEmpty(branch_no) || String.IsNullOrEmpty(pos_id))
                {
                    // Clears every box so no earlier row's values remain.
                    tbx_branchNameSheet.Text = string.Empty;
                    tbx_oneSheet.Text = string.Empty;
                    tbx_twoSheet.Text = string.Empty;
                    tbx_threeSheet.Text = string.Empty;
                    tbx_fourSheet.Text = string.Empty;
                    tbx_fiveSheet.Text = string.Empty;
                    tbx_sixSheet.Text = string.Empty;
                    return;
                }
                // Sheet branch name, always stored per branch.
                this.tbx_branchNameSheet.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, branch_no, "SheetPrtBranchName", "");
                var sheetPrtFooter = string.Empty;
                // Unlike the receipt list, okdhv15 and eshopfs5 are not here, so their sheet
                // footers are keyed by POS id. The list must match SaveSheetPrintSetting.
                if(AdminContext.CurrentProductVer==enumProductVersion.hbposev9||
                    AdminContext.CurrentProductVer == enumProductVersion.estore5||
                    AdminContext.CurrentProductVer == enumProductVersion.eweight5||
                    AdminContext.CurrentProductVer == enumProductVersion.eshop5||
                    AdminContext.CurrentProductVer == enumProductVersion.eybaby6||
                    AdminContext.CurrentProductVer == enumProductVersion.hbposepro||
                    AdminContext.CurrentProductVer == enumProductVersion.hbposv10||
                    AdminContext.CurrentProductVer==enumProductVersion.estorev10||
                    AdminContext.CurrentProductVer==enumProductVersion.okbh10
                    )
                    sheetPrtFooter = branch_no;
                else if (AdminContext.CurrentProductVer == enumProductVersion.issbakev10)
                { sheetPrtFooter = branch_no.Substring(0, 3); }
                else sheetPrtFooter = pos_id;
                //end
                this.tbx_oneSheet.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, sheetPrtFooter, "SheetPrtFooter1", string.Empty);
                // SheetPrtFooter1 to 6 are read under the same chosen key.
                this.tbx_twoSheet.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, sheetPrtFooter, "SheetPrtFooter2", string.Empty);
                // Each of the six lines is a separate setting.
                this.tbx_threeSheet.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, sheetPrtFooter, "SheetPrtFooter3", string.Empty);
                this.tbx_fourSheet.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, sheetPrtFooter, "SheetPrtFooter4", string.Empty);
                this.tbx_fiveSheet.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, sheetPrtFooter, "SheetPrtFooter5", string.Empty);
                this.tbx_sixSheet.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, sheetPrtFooter, "SheetPrtFooter6", string.Empty);
            }
            catch (Exception ex)
            {
                // Only the message text is shown.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Writes the receipt settings in a fixed order. If a write throws, the writes before it
        /// stay stored and the success message is skipped.
        /// </summary>
        private void SavePrintSetting(string branch_no, string pos_id)
        {
            try
            {
                //门店名称及地址电话按门店仓库存储
                MicrPOS.SetParmByPosId(_wcfServerInfo, branch_no, "wpos_soprintaddrtel", this.chx_soprintaddrtel.Checked ? "1" : "0");
                // Written even when the field is hidden for this product.
                MicrPOS.SetParmByPosId(_wcfServerInfo, branch_no, "PadPrtBranchName", this.tbxPrintBranchName.Text);
                //小票页尾按门店仓库或POS机存储
                String posid = string.Empty;
                // Same version list and key rule as InitPrintSetting, so saved footers reload from
                // the same key.
                if (AdminContext.CurrentProductVer == enumProductVersion.hbposev9 ||
                    AdminContext.CurrentProductVer == enumProductVersion.estore5 ||
                    AdminContext.CurrentProductVer == enumProductVersion.eweight5 ||
                    AdminContext.CurrentProductVer == enumProductVersion.eshop5 ||
                    AdminContext.CurrentProductVer == enumProductVersion.eybaby6 ||
                    AdminContext.CurrentProductVer == enumProductVersion.hbposepro||
                    AdminContext.CurrentProductVer == enumProductVersion.hbposv10||
                    AdminContext.CurrentProductVer == enumProductVersion.okdhv15||
                    AdminContext.CurrentProductVer == enumProductVersion.estorev10||
                    AdminContext.CurrentProductVer == enumProductVersion.eshopfs5||
                    AdminContext.CurrentProductVer == enumProductVersion.okbh10)
                {
                    // Per-branch footers for the versions listed above.
                    posid = branch_no;

                }
                else if (AdminContext.CurrentProductVer == enumProductVersion.issbakev10)
                { posid = branch_no.Substring(0, 3); }
                else posid = pos_id;
                //end
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter1", this.tbxPrtFooter1.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter2", this.tbxPrtFooter2.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter3", this.tbxPrtFooter3.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter4", this.tbxPrtFooter4.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter5", this.tbxPrtFooter5.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "PadPrtFooter6", this.tbxPrtFooter6.Text);
                // Shown only after every write succeeded.
                MessageBox.Show("保存成功!");
            }
            catch (Exception ex)
            {
                // Any write that throws ends up here.
                MessageBox.Show("保存其他设置异常：" + ex.Message);
            }
        }

        /// <summary>
        /// 单据打印设置界面
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="pos_id"></param>
        private void SaveSheetPrintSetting(string branch_no, string pos_id)
        {
            // Writes the sheet branch name per branch, then the six sheet footers under the key
            // from the sheet version list.
            try
            {
                //门店名称按门店仓库存储
                MicrPOS.SetParmByPosId(_wcfServerInfo, branch_no, "SheetPrtBranchName", this.tbx_branchNameSheet.Text);
                //打印页尾按门店仓库或POS机存储
                String posid = string.Empty;
                // Same list as InitSheetPrintSetting, so saved sheet footers reload from the same
                // key.
                if (AdminContext.CurrentProductVer == enumProductVersion.hbposev9 ||
                    AdminContext.CurrentProductVer == enumProductVersion.estore5 ||
                    AdminContext.CurrentProductVer == enumProductVersion.eweight5 ||
                    AdminContext.CurrentProductVer == enumProductVersion.eshop5 ||
                    AdminContext.CurrentProductVer == enumProductVersion.eybaby6 ||
                    AdminContext.CurrentProductVer == enumProductVersion.hbposepro ||
                    AdminContext.CurrentProductVer == enumProductVersion.hbposv10 ||
                    AdminContext.CurrentProductVer == enumProductVersion.estorev10 ||
                    AdminContext.CurrentProductVer == enumProductVersion.okbh10)
                {
                    // Per-branch sheet footers for the versions listed above.
                    posid = branch_no;

                }
                else if (AdminContext.CurrentProductVer == enumProductVersion.issbakev10)
                { posid = branch_no.Substring(0, 3); }
                else posid = pos_id;
                //end
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "SheetPrtFooter1", this.tbx_oneSheet.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "SheetPrtFooter2", this.tbx_twoSheet.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "SheetPrtFooter3", this.tbx_threeSheet.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "SheetPrtFooter4", this.tbx_fourSheet.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "SheetPrtFooter5", this.tbx_fiveSheet.Text);
                MicrPOS.SetParmByPosId(_wcfServerInfo, posid, "SheetPrtFooter6", this.tbx_sixSheet.Text);
                // Shown only after every write succeeded.
                MessageBox.Show("保存成功!");
            }
            catch (Exception ex)
            {
                // Any write that throws ends up here.
                MessageBox.Show("保存其他设置异常：" + ex.Message);
            }
        }

        /// <summary>
        /// 基本设置界面
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="pos_id"></param>
        private void SaveMainSetting(string branch_no, string pos_id)
        {
            // Writes every basic setting, visible or not. Hidden checkboxes store their current
            // state and hidden text boxes store their text. The print-server host and port are
            // saved as well.
            try
            {
                //设置过了还可修改设备验证码

                MicrPOS.SetSystem(_wcfServerInfo, "wpos_devicechkcode", this.tbxDeviceCheckCode.Text.Trim());

                // The combo is always bound, so SelectedValue is one of "0" to "4".
                string odd_deal = this.combOddment.SelectedValue.ToString();
                // Stored per branch, not per POS.
                MicrPOS.SetParmByPosId(_wcfServerInfo, branch_no, "PadOddmentRound", odd_deal);

                // Checkboxes are stored as "1" for checked and "0" otherwise.
                MicrPOS.SetParmByPosId(_wcfServerInfo, branch_no, "wpos_uselastsaleman", this.cbx_salemanuselast.Checked ? "1" : "0");

                // Written even when the checkbox is hidden, so its unchecked default is stored as
                // "0".
                MicrPOS.SetParmByPosId(_wcfServerInfo, branch_no, "pos_key_input_sav", this.cbx_scdinput.Checked ? "1" : "0");

                // System-wide key, shared by all branches.
                MicrPOS.SetSystem(_wcfServerInfo, "wpos_qryonstock", this.cbx_onstock.Checked ? "1" : "0");

                // Trimmed before saving.
                MicrPOS.SetSystem(_wcfServerInfo, "sheetManageAddress", this.eshopIp.Text.Trim());

                //设置打印服务信息
                MicrPOS.SetSystem(_wcfServerInfo, "PosPrintServerIP", this.combServHost.Text.Trim());
                // Host and port are stored separately for MicrPOS.GetPrintServerIP/Port in Load.
                MicrPOS.SetSystem(_wcfServerInfo, "PosPrintServerPort", SIString.TryStr(this.numSrvPort.Value));
                MicrPOS.SetSystem(_wcfServerInfo, "PosPrintServiceAddr", "http://" + this.combServHost.Text.Trim() + ":" + SIString.TryStr(this.numSrvPort.Value) + "/pos/call/PosPrint/PrintSheet");


                // Shown only after every write succeeded.
                MessageBox.Show("保存成功!");
            }
            catch (Exception ex)
            {
                // Shows the full exception text.
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
        /// <summary>
        /// 切换选项卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every tab entry reloads that tab from storage, so unsaved edits on the tab being
            // left are lost. This also sets whether the shared Save button is visible.
            switch (tabControl1.SelectedTab.Name)
            {
                case "tabMain": //基本设置
                    // Loads the basic settings of the current row.
                    InitMainSetting();
                    btnSave.Visible = true;
                    break;
                case "tpgSet": //打印
                    // Loads receipt settings and the QR preview.
                    InitPrintSetting();
                    btnSave.Visible = true;
                    break;
                case "tpgSheetPrint":
                    // Loads sheet-print settings.
                    InitSheetPrintSetting();
                    btnSave.Visible = true;
                    break;
                case "tpgPluItem":
                    // The preset tab has its own save button, which routes back through
                    // btnSave_Click.
                    btnSave.Visible = false;
                    // Rebuilds the preset item grid for the current row.
                    this.InitPluKey();
                    break;
                case "tabQRCode":
                    // Shows the stored server address and any saved QR image.
                    this.InitServerIP();
                    btnSave.Visible = false;
                    break;
                case "tabSetdraw":
                    // Reloads the playlist file and the dwell time.
                    this.InitVideoOrPic();
                    btnSave.Visible = true;
                    // Enabled is forced here even when the device list left Save disabled, since
                    // the playlist file does not depend on a listed terminal.
                    btnSave.Enabled = true;
                    break;
                default:
                    // Registration and price-label tabs hide the shared Save button.
                    btnSave.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Reads the chosen registration file's whole text into txtLocal, where btnReg_Click sends
        /// it to the service.
        /// </summary>
        private void btnFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "锁文件(*.key)|*.key|文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            // Nothing changes when the dialog is cancelled.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                StreamReader read = null;
                try
                {
                    // Opens the file read-only; the StreamReader below reads it as text.
                    FileStream fs = new FileStream(fileDialog.FileName, FileMode.Open, FileAccess.Read);
                    read = new StreamReader(fs);
                    // The whole file is shown unchanged in txtLocal.
                    this.txtLocal.Text = read.ReadToEnd();
                    // On a read failure txtLocal keeps its previous text and the reader is closed
                    // in the catch.
                    read.Close();
                }
                catch
                {
                    if (read != null)
                    { read.Close(); }
                }
            }
        }

        /// <summary>
        /// 副屏广播
        /// </summary>
        private void InitVideoOrPic()
        {
            // Rebuilds the ad grid from the service's playlist file and loads the per-branch image
            // dwell time.
            try
            {
                string deviceid = string.Empty;
                string pos_id = string.Empty;
                string branch_no = string.Empty;

                // Only the branch is used, for the dwell time.
                GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);
                // One playlist per service, independent of the selected terminal.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, m_strSvcName, "ViderOrPic", "ViderOrPic.txt");
                // Cleared first, so a missing file shows an empty list.
                dgvPlay.Rows.Clear();
                // When no playlist file exists yet the grid stays empty.
                if (File.Exists(path))
                {
                    // All lines are collected first and added to the grid afterwards.
                    List<string> lstAllPath = new List<string>();
                    // The using block closes the file before the grid is filled.
                    using (StreamReader reader = new StreamReader(path))
                    {
                        string strTemp = reader.ReadLine();
                        // Reading stops at the first empty line or end of file. In "a.jpg, empty
                        // line, b.jpg", only a.jpg is shown.
                        while (strTemp != "" && strTemp != null)
                        {
                            lstAllPath.Add(strTemp);
                            strTemp = reader.ReadLine();
                        }
                    }
                    string strpath = string.Empty;
                    // Numbering starts at 1 and counts only non-blank entries.
                    int iIndex = 1;
                    for (int i = 0; i < lstAllPath.Count; i++)
                    {
                        strpath = lstAllPath[i];
                        // Lines of spaces only are skipped.
                        if (strpath != null && !string.IsNullOrEmpty(strpath.Trim()))
                        {
                            // The first cell is the order number and the second the trimmed file
                            // name.
                            this.dgvPlay.Rows.Add(new object[] { iIndex, strpath.Trim() });
                            iIndex++;
                        }

                    }


                }

                // Seconds each picture stays on screen, "10" when not stored.
                txtVideoOrPIctext.Text = MicrPOS.GetSetParmByPosId(_wcfServerInfo, branch_no, "ViderOrPicTime", "10");

            }
            catch (Exception ex)
            { MessageBox.Show(ex.ToString()); }
        }

        /// <summary>
        /// 保存副屏广播
        /// </summary>
        /// <param name="branch_no"></param>
        private void SaveVideoOrPic(string branch_no)
        {
            // Rewrites the playlist from the grid. The old file is deleted and each non-empty
            // filePath is appended with CRLF, so grid order becomes file order and an empty grid
            // leaves no file.
            try
            {
                // Same path InitVideoOrPic reads.
                string txtPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, m_strSvcName, "ViderOrPic", "ViderOrPic.txt");

                // Deleting first makes the appends below start a fresh file.
                if (File.Exists(txtPath))
                { File.Delete(txtPath); }
                // Each grid row is written in display order.
                if (dgvPlay.Rows != null)
                {
                    foreach (DataGridViewRow row in dgvPlay.Rows)
                    {
                        // Looks up the cell by the column name filePath.
                        if (row.Cells["filePath"] != null)
                        {
                            // Empty or null cells become "" and are skipped.
                            string strfilePath = SIString.TryToString(row.Cells["filePath"].Value, "");
                            if (strfilePath != "")
                            {
                                // AppendAllText creates the file on the first write.
                                File.AppendAllText(txtPath, strfilePath + "\r\n");
                            }
                        }
                    }
                }
                // Falls back to "10" when the text box gives nothing usable.
                MicrPOS.SetParmByPosId(_wcfServerInfo, branch_no, "ViderOrPicTime", SIString.TryStr(txtVideoOrPIctext.Text, "10"));
                // Shown after the file and the dwell time were written.
                MessageBox.Show("保存成功!");
            }
            catch (Exception ex)
            { MessageBox.Show(ex.ToString()); }
        }

        /// <summary>
        /// Close raises FormClosing, which releases both preview images.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 获取加密狗锁号
        /// </summary>
        private void InitLockInfo()
        {
            // Posts to DongleInfo and splits Data.Temp at the tab character. The first part fills
            // the dongle box, and the second part's last eight characters fill the serial box.
            try
            {
                // Endpoint on the service's port.
                string url = Gfunc.GetUrl(_wcfServerInfo.WcfPort, "DongleInfo");
                byte[] response = Gfunc.Post_Http(url, "");
                string strJson = System.Text.Encoding.UTF8.GetString(response);
                // An empty reply leaves both boxes unchanged.
                if (!string.IsNullOrEmpty(strJson) && strJson != "")
                {
                    var ser = new DataContractJsonSerializer(typeof(Response<DefaultResponse>));
                    var ms = new MemoryStream(Encoding.UTF8.GetBytes(strJson));
                    var obj = ser.ReadObject(ms);
                    var item = (Response<DefaultResponse>)obj;
                    string strDataJson = item.Data.Temp.ToString();
                    // A value with no tab has no second part, so datas[1] throws and the catch
                    // shows the dongle error.
                    string[] datas = strDataJson.Split('\t');
                    // First part: dongle number, which btnReg_Click requires.
                    string strLockNo1 = datas[0];
                    // Second part: the serial number.
                    string strLockNo2 = datas[1];
                    // btnReg_Click refuses to register while this box is empty.
                    this.txtRegNo.Text = strLockNo1;
                    // Values of eight characters or fewer leave the serial box empty; a
                    // 12-character value shows its last 8.
                    if (!string.IsNullOrEmpty(strLockNo2) && strLockNo2 != "" && strLockNo2.Length > 8)
                    {
                        // Substring from Length - 8 keeps exactly the last eight characters.
                        this.txtserialNo.Text = strLockNo2.Substring(strLockNo2.Length - 8);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown once; the boxes keep what was set before the failure.
                MessageBox.Show("终端锁号异常：" + ex.Message);
            }
        }

        private string HttpPost(string url, string postData)
        {
            WebRequest httpRequest = WebRequest.Create(url);
            httpRequest.Method = "Post";
            httpRequest.ContentType = "application/json;charset=utf-8";
            httpRequest.ContentLength = Encoding.UTF8.GetByteCount(postData);
            string response = string.Empty;

            using (StreamWriter writer = new StreamWriter(httpRequest.GetRequestStream()))
            {
                writer.Write(postData);
                writer.Flush();

                WebResponse responses = httpRequest.GetResponse();
                using (Stream stream = responses.GetResponseStream())
                {
                    using (StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("UTF-8")))
                    {
                        response = sr.ReadToEnd();
                    }
                }
            }
            return response;
        }

        #region 基本设置界面选中行
        /// <summary>
        /// A row change always ends with the basic tab reloaded. On tab 0 it reloads directly;
        /// otherwise switching to tab 0 raises SelectedIndexChanged, which calls InitMainSetting.
        /// </summary>
        private void dgvDevice_SelectionChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 0)
            {
                // Reloads the basic settings for the new row.
                InitMainSetting();
            }
            
            else
            {
                // Setting the index raises SelectedIndexChanged, which loads the basic settings.
                tabControl1.SelectedIndex = 0;
            }
        }
        #endregion


        #region   系统注册

        //注册
        private void btnReg_Click(object sender, EventArgs e)
        {
            // Needs the dongle number from InitLockInfo and the registration text from
            // btnFile_Click. The text goes to the service's CheckRegInfo endpoint, and on success
            // the dongle number and text are also saved locally.
            try
            {
                // An empty dongle box means the service reported no dongle at load time.
                if (string.IsNullOrEmpty(txtRegNo.Text) || txtRegNo.Text == "")
                {
                    MessageBox.Show("请先插入加密锁，重启获取锁号", " [" + m_strSvcName + "]");
                    return;
                }

                // An empty box means no registration file has been read yet.
                if (string.IsNullOrEmpty(txtLocal.Text) || txtLocal.Text == "")
                {
                    MessageBox.Show("请先选择注册文件", " [" + m_strSvcName + "]");
                    return;
                }



                // The registration text is trimmed before it is sent.
                string lserviceStr = txtLocal.Text.Trim();
                // Endpoint that checks the registration text.
                string url = Gfunc.GetUrl(_wcfServerInfo.WcfPort, "CheckRegInfo");
                Request<DefaultRequest> request = new Request<DefaultRequest>();

                request.BranchNo = "";
                request.DeviceId = "";
                request.DeviceName = "";
                request.PosId = "";
                // Only the device type is filled among the identity fields; the registration text
                // travels in Data.Temp.
                request.DeviceType = _wcfServerInfo.DeviceType.ToString();

                DefaultRequest data = new DefaultRequest();
                data.Temp = lserviceStr;
                request.Data = data;

                // Serialized to JSON and posted as the body.
                var jsonData = Gfunc.ObjectToJsonString(request);

                // The reply is parsed only when it is not empty.
                var response = Gfunc.Post_Http(url, jsonData);
                string strJson = System.Text.Encoding.UTF8.GetString(response);
                if (!string.IsNullOrEmpty(strJson) && strJson != "")
                {
                    var ser = new DataContractJsonSerializer(typeof(Response<DefaultResponse>));
                    var ms = new MemoryStream(Encoding.UTF8.GetBytes(strJson));
                    var obj = ser.ReadObject(ms);
                    var item = (Response<DefaultResponse>)obj;

                    // Only a success code leads to the local save.
                    if (item.Code == Codes.SUCCESS)
                    {
                        //将加密狗号和注册文件保存到本地注册信息表中
                        try { MicrPOS.SaveRegInfo(_wcfServerInfo, txtRegNo.Text.Trim(), txtLocal.Text.Trim()); }
                        catch (Exception ex)
                        {
                            MessageBox.Show("服务注册异常#1：" + ex.Message);
                        }

                        // The message says the registration takes effect after the service
                        // restarts.
                        MessageBox.Show("注册成功，重启当前服务后生效！", "恭喜");
                    }
                    else
                    {
                        // Shows the service's own message for the rejection.
                        MessageBox.Show("服务注册异常#2：" + item.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // HTTP or parse failures are shown with the #3 label.
                MessageBox.Show("服务注册异常#3：" + ex.Message);
            }
        }



        #endregion


        #region   小票打印功能模块
        /// <summary>
        /// Copies the picked JPEG over the branch's QR file and shows the copy. It needs both a
        /// branch and a POS id on the selected row.
        /// </summary>
        private void btnSelectJpg_Click(object sender, EventArgs e)
        {
            try
            {
                string deviceid = string.Empty;
                string pos_id = string.Empty;
                string branch_no = string.Empty;

                GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);
                // Without both ids there is no branch file name to write to.
                if (String.IsNullOrEmpty(branch_no) || String.IsNullOrEmpty(pos_id))
                {
                    MessageBox.Show("当前设备，尚未设置所属门店仓库或POS机,请刷新后核实！", " [" + m_strSvcName + "]");
                    return;
                }
                // Same per-branch path that InitPrintSetting reads.
                string strDeskPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QRcode", "QRcode" + branch_no + ".jpg");
                OpenFileDialog file = new OpenFileDialog();
                file.Title = "请选择30cm*30cm的二维码图片"; file.Multiselect = false; file.FileName = string.Empty; file.Filter = "Jpeg文件|*.jpg";
                // Cancelling the dialog leaves the old image in place.
                if (file.ShowDialog(this) == DialogResult.OK)
                {
                    // The preview is disposed before the copy because an image from Image.FromFile
                    // keeps the target file open, and the overwrite would fail.
                    if (this.pictureBox1.Image != null)
                    {
                        pictureBox1.Image.Dispose();
                        pictureBox1.Image = null;
                    }
                    // overwrite is true, so an existing file for the branch is replaced.
                    File.Copy(file.FileName, strDeskPath, true);
                    // Loads the copy, not the source file, so the preview shows what is stored.
                    this.pictureBox1.Image = System.Drawing.Image.FromFile(strDeskPath);
                }
            }
            catch (Exception ex)
            {
                // Shows copy or load failures.
                MessageBox.Show("操作失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the branch's QR file after releasing the preview. Errors are swallowed, so the
        /// user gets no feedback.
        /// </summary>
        private void btnRemoveJpg_Click(object sender, EventArgs e)
        {
            try
            {
                string deviceid = string.Empty;
                string pos_id = string.Empty;
                string branch_no = string.Empty;

                GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);
                // Same guard as selecting an image: both ids are required.
                if (String.IsNullOrEmpty(branch_no) || String.IsNullOrEmpty(pos_id))
                {
                    MessageBox.Show("当前设备，尚未设置所属门店仓库或POS机,请刷新后核实！", " [" + m_strSvcName + "]");
                    return;
                }
                // Same per-branch path as btnSelectJpg_Click.
                string strDeskPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QRcode", "QRcode" + branch_no + ".jpg");

                // Disposing first releases the file lock so the Delete below can succeed.
                if (this.pictureBox1.Image != null)
                {
                    pictureBox1.Image.Dispose();
                    pictureBox1.Image = null;
                }
                // A missing file is not an error.
                if (File.Exists(strDeskPath))
                {
                    File.Delete(strDeskPath);
                }
            }
            catch
            { ;}
        }
        #endregion


        #region 预设商品




        /// <summary>
        /// Removes the data row at the grid's current index, which assumes grid rows and table rows
        /// are in the same order. The grid is never re-sorted, so the order holds.
        /// </summary>
        private void btnKeyDelete_Click(object sender, EventArgs e)
        {
            // The bound table is taken from DataSource.
            DataTable srcTable = this.dgvItem.DataSource as DataTable;
            // Nothing happens when no row is current.
            if (this.dgvItem.CurrentRow != null)
            {
                srcTable.Rows.Remove(srcTable.Rows[this.dgvItem.CurrentRow.Index]);
            }
        }

        /// <summary>
        /// 预设商品保存
        /// </summary>
        public void SavePluKey(string branch_no, string pos_id)
        {
            // Rejects more than 20 grid rows. Otherwise it builds one record per non-blank item
            // number with flow ids from 1 in grid order, and saves the whole list for the branch
            // and POS pair.
            try
            {
                // Counts every grid row, blank ones included.
                if (dgvItem.Rows.Count > 20)
                {
                    // Nothing is saved when there are more than 20 rows.
                    MessageBox.Show("预设商品设置不能超过20个，请重新设置！");
                    return;
                }

                // Records are built in grid order.
                List<t_ipad_pos_plukey> listPluKey = new List<t_ipad_pos_plukey>();
                // Blank rows do not use up an id: rows "A", "", "B" store A with 1 and B with 2.
                int flowId = 1;
                foreach (DataGridViewRow dr in dgvItem.Rows)
                {
                    // The item number is trimmed; rows whose number is empty are skipped.
                    String itemNo = SIString.TryStr(dr.Cells["item_no"].Value).Trim();
                    if (itemNo == String.Empty)
                        continue;
                    // One record per non-blank item, tied to the passed branch and POS.
                    t_ipad_pos_plukey item = new t_ipad_pos_plukey();
                    item.item_no = itemNo;
                    item.memo = "";
                    item.branch_no = branch_no;
                    item.pos_id = pos_id;
                    // The post-increment gives this row the current id and moves the counter to
                    // the next.
                    item.flow_id = flowId++;
                    listPluKey.Add(item);
                }
                // The boolean result decides which message is shown.
                if (MicrPOS.SavePluItemInfo(_wcfServerInfo, branch_no, pos_id, listPluKey))
                {
                    MessageBox.Show("保存成功!");
                }
                else
                {
                    MessageBox.Show("保存失败!");
                }
            }
            catch (Exception ex)
            {
                // Exceptions show their message under the application name.
                MessageBox.Show("保存失败:" + ex.Message, AdminContext.AppName);
            }
        }

        /// <summary>
        /// Opens the item picker as a modal dialog; chosen items come back through the callback
        /// below.
        /// </summary>
        private void btnKeySelect_Click(object sender, EventArgs e)
        {
            FormItemSelects frmItem = new FormItemSelects(FilterMode.Cls, String.Empty, false, _wcfServerInfo);
            // Subscribed before ShowDialog so selections made in the dialog reach this form.
            frmItem.SelectItemsCallback += new FormItemSelects.SelectItemsCallbackHandler(frmItemSelect_SelectItemsCallback);
            frmItem.ShowDialog();
        }
        private void frmItemSelect_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection changes nothing.
            if (e.DataGridViewRows.Count <= 0)
                return;

            // Drops a trailing row with a blank item number before adding.
            if (dgvItem.Rows.Count > 0 && dgvItem.DtSource.Rows[dgvItem.Rows.Count - 1]["item_no"].ToString() == "")
                dgvItem.DtSource.Rows.RemoveAt(dgvItem.Rows.Count - 1);

            String itemNo = String.Empty;
            // Walks the selection from last to first and skips numbers already present, so each
            // item number appears once.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                // Doubling apostrophes keeps the filter valid: item O'1 is matched with 'O''1'.
                if (dgvItem.DtSource.Select(String.Format(" item_no = '{0}'", itemNo.Replace("'", "''"))).Length <= 0)
                {
                    // Only item number and name are copied; the note starts empty.
                    DataRow drNew = dgvItem.DtSource.NewRow();
                    drNew["item_no"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                    drNew["item_name"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_name"].Value);
                    drNew["memo"] = String.Empty;
                    dgvItem.DtSource.Rows.Add(drNew);
                }
            }
            // AcceptChanges marks all rows unchanged before DataBind redraws the grid.
            dgvItem.DtSource.AcceptChanges();
            // DataBind redraws the grid from the updated table.
            dgvItem.DataBind();
        }


        /// <summary>
        /// Column definitions for the preset grid. item_no is 140 wide and item_name 250, both
        /// read-only. The names must match the table columns and the Cells["item_no"] lookups.
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            List<object> lstObj = new List<object>();
            // Item number column.
            DataColumnParm col = new DataColumnParm();
            col.ColumnName = "item_no"; col.HeadText = "货号";
            col.Width = 140; col.IsReadonly = true;

            // Item name column.
            DataColumnParm colItemname = new DataColumnParm();
            colItemname.ColumnName = "item_name"; colItemname.HeadText = "品名";
            colItemname.Width = 250; colItemname.IsReadonly = true;

            // Item number comes first, then the name.
            lstObj.Add(col);
            lstObj.Add(colItemname);
            return lstObj;
        }

        /// <summary>
        /// Rebuilds the preset grid for the current branch and POS: columns are defined first, then
        /// the stored items are bound. It returns true even after a failure.
        /// </summary>
        public bool InitPluKey()
        {
            try
            {
                string deviceid = string.Empty;
                string pos_id = string.Empty;
                string branch_no = string.Empty;

                // Both ids of the current row key the stored preset list.
                GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);
                // Columns are set before the table is bound.
                dgvItem.ListColumn = GetSelectItemColums();
                // Applies the column list to the grid.
                dgvItem.SetDataGridViewColumns();
                // The first table of the result supplies the rows.
                DataSet ds = MicrPOS.GetPluItemInfo(_wcfServerInfo, branch_no, pos_id);
                // DtSource is also the table the picker callback adds rows to.
                dgvItem.DtSource = ds.Tables[0];
                // Redraws the grid from DtSource.
                dgvItem.DataBind();
            }
            catch (Exception ex)
            {
                // The error is written to the log and then shown.
                GLog.WriteLog("保存预设商品失败:" + ex.Message);
                MessageBox.Show("保存失败:" + ex.ToString(), AdminContext.AppName);
            }
            // Callers cannot tell success from failure by this value.
            return true;
        }


        /// <summary>
        /// Goes through the shared save so the selected tab's name routes to SavePluKey with the
        /// current row's ids.
        /// </summary>
        private void btnSavePluitem_Click(object sender, EventArgs e)
        {
            // The tab name decides the target, so this works only while the preset tab is
            // selected.
            this.btnSave_Click(null, null);
        }

        private void btnUrl_Click(object sender, EventArgs e)
        {
            try
            {
                // The host is trimmed before it is encoded.
                String ServerIPAddre = txtUrl.Text.Trim();
                // An empty box stops before anything is written.
                if (string.IsNullOrEmpty(txtUrl.Text) || txtUrl.Text == "")
                {
                    MessageBox.Show("请先设置服务访问地址!");
                    return;
                }
                // The payload is the host and port wrapped in "[]" markers.
                string strSocketString = "[]setting[]" + ServerIPAddre + "[]" + m_strWcfPort + "[]";
                // One setup image per service.
                string strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, m_strSvcName, "配置二维码.jpg");
                // The old preview is released first so its file can be deleted and rewritten.
                if (this.picboxUrl.Image != null)
                {
                    picboxUrl.Image.Dispose();
                    picboxUrl.Image = null;
                }
                // The old image is deleted so a fresh one is written.
                if (File.Exists(strPath))
                { File.Delete(strPath); }
                // Writes the image file at strPath.
                Gfunc.CreateQRCode(strSocketString, strPath);
                // The preview is loaded only when the file was actually written.
                if (File.Exists(strPath) && picboxUrl.Image == null)
                {
                    // FromFile keeps the file open until the preview is released.
                    picboxUrl.Image = Image.FromFile(strPath);
                }
                // Saved after the image, so a failure in generation leaves the stored address
                // unchanged.
                MicrPOS.SaveServerIP(_wcfServerInfo, ServerIPAddre);
            }
            catch (Exception ex)
            { GLog.WriteLog("生成二维码错误" + ex.Message); MessageBox.Show("生成二维码错误,请查看日志", AdminContext.AppName); }
        }
        /// <summary>
        /// 初始化服务器IP
        /// </summary>
        public void InitServerIP()
        {
            // Fills the host box from storage and shows a saved setup image. Errors are ignored.
            try
            {
                // A stored empty value leaves the box as it was.
                string strServerIP = MicrPOS.GetServerIP(_wcfServerInfo);
                if (!string.IsNullOrEmpty(strServerIP))
                { txtUrl.Text = strServerIP.Trim(); }
                // Same path btnUrl_Click writes.
                string strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, m_strSvcName, "配置二维码.jpg");
                // The image is loaded only when the preview is empty, so a file is not opened
                // again on each tab visit.
                if (File.Exists(strPath) && picboxUrl.Image == null)
                {
                    // FromFile keeps the file open until btnUrl_Click or FormClosing releases it.
                    picboxUrl.Image = Image.FromFile(strPath);
                }
            }
            catch { }
        }
        #endregion

        #region  副屏广告
        /// <summary>
        /// Copies each picked file into the service's ad folder, overwriting same-named files, and
        /// adds a row with the next number. The grid stores only the file name, not the source
        /// path.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // The file filter comes from AdminContext.
            fileDialog.Filter =AdminContext.VideoAndPicFormat;
            fileDialog.Multiselect = true;
            // With a single element, Path.Combine returns it unchanged.
            string targetDir = Path.Combine(new string[] { AppDomain.CurrentDomain.BaseDirectory + m_strSvcName + "\\ViderOrPic" });
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // All chosen files are handled in selection order.
                foreach (string item in fileDialog.FileNames)
                {
                    // FileInfo splits out the bare file name.
                    FileInfo filePath = new FileInfo(item);
                    // The copy goes to the folder created by the constructor; overwrite is true.
                    File.Copy(filePath.FullName, Path.Combine(targetDir, filePath.Name), true);
                    // The new number is the row count plus 1: with 3 rows the new one gets 4.
                    string[] items = new string[] { (dgvPlay.RowCount + 1).ToString(), filePath.Name };
                    dgvPlay.Rows.Add(items);
                    // Moves the current cell to the new row so it is selected.
                    dgvPlay.CurrentCell = dgvPlay[0, dgvPlay.RowCount - 1];
                }
            }
        }

        /// <summary>
        /// Removes the current row and renumbers the rest from 1 so the order column has no gaps.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvPlay.CurrentRow != null)
            {
                // A row without a number is left in place.
                if (SIString.TryToString(dgvPlay.CurrentRow.Cells["index"].Value, "") == "")
                { return; }
                // The row is removed from the grid only; the playlist file changes on the next
                // save.
                dgvPlay.Rows.Remove(dgvPlay.CurrentRow);
                if (dgvPlay.Rows.Count > 0)
                {
                    // Renumbers every remaining row from 1 in display order.
                    int iIndex = 1;
                    foreach (DataGridViewRow row in dgvPlay.Rows)
                    {
                        row.Cells["index"].Value = iIndex;
                        iIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Moves an entry up by swapping only the filePath values with the row above. The number
        /// column stays in place, so numbering stays 1, 2, 3 while the file order changes.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (dgvPlay.CurrentRow == null)
            {
                return;
            }
            // The first row cannot move up.
            if (dgvPlay.Rows.IndexOf(dgvPlay.CurrentRow) <= 0)
            {
                return;
            }
            // Rows without a number or path are not moved.
            if (SIString.TryToString(dgvPlay.CurrentRow.Cells["index"].Value, "") == "")
            {
                return;
            }
            if (SIString.TryToString(dgvPlay.CurrentRow.Cells["filePath"].Value, "") == "")
            {
                return;
            }
            // The current row's path is kept before the swap.
            var FilePath = SIString.TryToString(dgvPlay.CurrentRow.Cells["filePath"].Value, "");
            // The row above's path goes into the current row.
            dgvPlay.CurrentRow.Cells["filePath"].Value = dgvPlay.Rows[dgvPlay.CurrentRow.Index - 1].Cells["filePath"].Value;
            dgvPlay.Rows[dgvPlay.CurrentRow.Index - 1].Cells["filePath"].Value = FilePath;
            // CurrentRow is still the original row here, so Index - 1 moves the selection to the
            // row above, which now holds the moved file.
            dgvPlay.CurrentCell = dgvPlay[0, dgvPlay.CurrentRow.Index - 1];
        }

        /// <summary>
        /// Mirror of btnUp_Click. Swaps filePath values with the row below and moves the selection
        /// down with the file.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvPlay.CurrentRow == null)
            {
                return;
            }
            // The last row cannot move down.
            if (dgvPlay.Rows.IndexOf(dgvPlay.CurrentRow) == dgvPlay.RowCount - 1)
            {
                return;
            }
            // The row below must have a number to take part in the swap.
            if (SIString.TryToString(dgvPlay.Rows[dgvPlay.CurrentRow.Index + 1].Cells["index"].Value, "") == "")
            {
                return;
            }
            // A row without a path is not moved.
            if (SIString.TryToString(dgvPlay.CurrentRow.Cells["filePath"].Value, "") == "")
            {
                return;
            }
            // The current row's path is kept before the swap.
            var FilePath = dgvPlay.CurrentRow.Cells["filePath"].Value.ToString() ;
            // The row below's path goes into the current row.
            dgvPlay.CurrentRow.Cells["filePath"].Value = dgvPlay.Rows[dgvPlay.CurrentRow.Index + 1].Cells["filePath"].Value;
            dgvPlay.Rows[dgvPlay.CurrentRow.Index + 1].Cells["filePath"].Value = FilePath;
            // The selection follows the moved file to the row below.
            dgvPlay.CurrentCell = dgvPlay[0, dgvPlay.CurrentRow.Index + 1];
        }
        /// <summary>
        /// Handles RowPostPaint for the terminal grid. It draws a 1-based row number in the row
        /// header, right-aligned and centred vertically, so row index 0 shows "1".
        /// </summary>
        private void dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // The box spans the header width minus 4 pixels, which keeps the number off the
            // header's right edge.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
                dgv.RowHeadersWidth - 4,
                e.RowBounds.Height);

            // The number uses the header font and colour of the grid that raised the event.
            TextRenderer.DrawText(e.Graphics,
                (e.RowIndex + 1).ToString(),
                dgv.RowHeadersDefaultCellStyle.Font,
                rectangle, dgv.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }


        #endregion

        private void combServHost_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 调用价签打印程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_LabelPrint_Click(object sender, EventArgs e)
        {
            // The current row's branch and POS are passed to the label program.
            string deviceid = string.Empty, branch_no = string.Empty, pos_id = string.Empty;
            GetCurrentBranchPosInfo(ref deviceid, ref branch_no, ref pos_id);

            // Declared outside the try so the finally can release it.
            System.Threading.Mutex mutex = null;
            try
            {
                // Relative path under the application folder. Service name "Svc" with port "8001"
                // gives Svc_8001\LabelPrint\issLabelPrintPOS.exe.
                string strExe = AdminContext.WcfServerName + "_" + _wcfServerInfo.WcfPort + "\\LabelPrint\\issLabelPrintPOS.exe";
                // Backslashes are replaced with the platform separator before the path is joined.
                String labelPrintPath = Path.Combine(Application.StartupPath, strExe.Replace('\\', Path.DirectorySeparatorChar));
                // A missing program file stops here with its relative path in the message.
                if (!System.IO.File.Exists(labelPrintPath))
                {
                    MessageBox.Show("没有找到价签程序：" + strExe);
                    return;
                }

                bool NewFlag = false;
                // initiallyOwned is true. NewFlag is false when a mutex of this name already
                // exists, and then this thread does not own it. ReleaseMutex then throws and is
                // swallowed, and the finally below has no mutex left to release.
                mutex = new Mutex(true, "issLabelPrintPOS.exe", out NewFlag);
                // When the named mutex already exists, this form shows a message and closes itself
                // instead of starting a second copy.
                if (!NewFlag)
                {
                    try
                    {
                        mutex.ReleaseMutex();
                        mutex.Dispose();
                    }
                    catch { }
                    mutex = null;
                    MessageBox.Show("价签程序已开启，进程为issLabelPrintPOS.exe！");
                    // Closes the whole settings form, not only the label tab.
                    Close();
                    return;
                }


                // Program path and arguments are set on a start info passed to a new process.
                ProcessStartInfo sInfo = new ProcessStartInfo();
                sInfo.FileName = labelPrintPath;
                //将当前系统的数据库连接信息传递到价签程序
                sInfo.Arguments = "[#1]" + _wcfServerInfo.DbServerName + "," + _wcfServerInfo.DbServerPort +
                   "[#2]" + _wcfServerInfo.DbName + "[#3]" + _wcfServerInfo.DbUser + "[#4]" + _wcfServerInfo.DbPass
                   + "[#5]" + branch_no + "[#6]" + pos_id;

                Process newPcs = new Process();
                newPcs.StartInfo = sInfo;
                // Starts the label program without waiting for it.
                newPcs.Start();
            }
            catch (Exception)
            {
                // Any failure while starting shows one message.
                MessageBox.Show("启动价签程序失败！");
            }
            finally
            {
                // In the new-owner case the mutex is released and disposed right after Start. The
                // name therefore exists only while this handler runs.
                if (mutex != null)
                {
                    try
                    {
                        // Releases ownership and frees the handle.
                        mutex.ReleaseMutex();
                        mutex.Dispose();
                    }
                    catch (Exception)
                    {
                        // Shows the same message if releasing the mutex fails.
                        MessageBox.Show("启动价签程序失败！");
                    }
                }
            }
        }

    }
}
