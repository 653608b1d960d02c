/*
 * Runs PosServerStandIn.exe under mono on a free loopback port, with its own copy of
 * PosServerData.json, for the tests of a class. The tests call the server's HTTP methods directly
 * through Call and also open the settings window against it. xUnit's IClassFixture gives each test
 * class one fixture, so every test in a class talks to the same running process and sees the data
 * changes the others made. Field and Invoke are also reached from other test classes through using
 * static; they read private controls and call private handlers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;
using ServerAdmin;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the POS server stand-in on a free port with a fresh copy of its data.
    /// </summary>
    public sealed class PosServerFixture : IDisposable
    {
        /// <summary>
        /// The port is kept as text because every Gfunc and FormSetting call here takes it as a
        /// string.
        /// </summary>
        public readonly string Port;
        private readonly Process _server;

        public PosServerFixture()
        {
            Port = FreePort();
            // The data is copied to a temporary file, so devices removed by tests change only this
            // process's copy and not the file in the output folder.
            string data = Path.GetTempFileName();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosServerData.json"), data, true);
            // The port and data path are passed as arguments, and the working directory is the
            // output folder so the executable is found there.
            _server = Process.Start(new ProcessStartInfo("mono", "PosServerStandIn.exe " + Port + " " + data)
                { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            // The constructor blocks until the server answers, so no test starts before it
            // listens.
            WaitForService(Port);
        }

        /// <summary>
        /// Binding to port 0 makes the system assign a free port. The port is read back and the
        /// listener is stopped so the server can bind to it.
        /// </summary>
        internal static string FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            return port;
        }

        /// <summary>Waits until the POS server answers on the port (10 s at most).</summary>
        internal static void WaitForService(string port)
        {
            // Polls up to 100 times with 100 ms between tries. It returns quietly when time runs
            // out, and a later call to the server then fails instead.
            for (int i = 0; i < 100 && !Gfunc.CheckService(port); i++)
                System.Threading.Thread.Sleep(100);
        }

        public void Dispose()
        {
            // Ends the server process when xUnit disposes the fixture after the last test of the
            // class.
            _server.Kill();
        }
    }

    public class PosServerTests : IClassFixture<PosServerFixture>
    {
        private readonly string _port;

        public PosServerTests(PosServerFixture server)
        {
            _port = server.Port;
        }

        /// <summary>
        /// Wraps temp in a DefaultRequest with empty branch, device and POS fields, posts it as
        /// JSON to the method's URL, and reads the reply as Response&lt;DefaultResponse&gt;.
        /// </summary>
        internal static Response<DefaultResponse> Call(string port, string method, string temp)
        {
            Request<DefaultRequest> request = new Request<DefaultRequest> { BranchNo = "", DeviceId = "", DeviceName = "", PosId = "", Data = new DefaultRequest { Temp = temp } };
            byte[] reply = Gfunc.Post_Http(Gfunc.GetUrl(port, method), Gfunc.ObjectToJsonString(request));
            using (MemoryStream ms = new MemoryStream(reply))
                return (Response<DefaultResponse>)new DataContractJsonSerializer(typeof(Response<DefaultResponse>)).ReadObject(ms);
        }

        [Fact]
        public void ServiceCheckAndUrls()
        {
            Assert.True(Gfunc.CheckService(_port));
            Assert.Equal("http://127.0.0.1:" + _port + "/pos/call/DeviceList", Gfunc.GetUrl(_port, "DeviceList"));
            Assert.False(Gfunc.CheckService("1"));
            Assert.Equal("http://localhost:1/pos/call/DeviceList", Gfunc.GetUrl("1", "DeviceList"));
            // A post to a port with no listener gives an empty array rather than an exception.
            Assert.Empty(Gfunc.Post_Http("http://127.0.0.1:1/pos/test", ""));
        }

        [Fact]
        public void JsonDatesBecomeText()
        {
            // A UTC DateTime of 1970-01-02 becomes the text "1970-01-02 00:00:00", with no
            // date-serialization wrapper and no zone shift.
            Assert.Equal("[\"1970-01-02 00:00:00\"]", Gfunc.ObjectToJsonString(new[] { new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc) }));
        }

        [Fact]
        public void DeviceIsRemovedOnceAndRegistrationIsRefused()
        {
            // PDA-0001 is removed from the shared data, so a second removal fails, and its message
            // names the device.
            Assert.Equal(Codes.SUCCESS, Call(_port, "RemoveDevice", "PDA-0001").Code);
            Response<DefaultResponse> again = Call(_port, "RemoveDevice", "PDA-0001");
            Assert.Equal(Codes.FAILED, again.Code);
            Assert.Contains("PDA-0001", again.Message);
            // The server refuses any registration key and gives a message explaining why.
            Response<DefaultResponse> reg = Call(_port, "CheckRegInfo", "ANY KEY");
            Assert.NotEqual(Codes.SUCCESS, reg.Code);
            Assert.False(string.IsNullOrEmpty(reg.Message));
        }

        /// <summary>
        /// Reads a private instance field by name. T must match the field's runtime type, or the
        /// cast throws.
        /// </summary>
        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        internal static void Invoke(object form, string name)
        {
            // Calls a handler with the signature (sender, EventArgs), passing null for both
            // arguments, as if a button had been clicked.
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(form, new object[] { null, null });
        }

        [Fact]
        public void SettingsWindowOpensWithDevicesDongleAndRefreshes()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("0", sample: true);
            info.AppCode = "hbposev9";
            info.WcfPort = _port;
            // The service name is "MicrPOS_" plus the port, and the window reads its devices from
            // the server on that port.
            using (FormSetting form = new FormSetting("MicrPOS_" + _port, _port, info, new AppConfig()))
            {
                // Showing the window and pumping messages runs its Load, which fills the device
                // grid and the registration fields.
                form.Show();
                Application.DoEvents();
                DataGridView grid = Field<DataGridView>(form, "dgvDevice");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("MP-0001", grid.Rows[0].Cells["col_deviceId"].Value);
                Assert.Equal("8888", Field<TextBox>(form, "tbxDeviceCheckCode").Text);
                Assert.Equal("10086001", Field<TextBox>(form, "txtRegNo").Text);
                Assert.Equal("23456789", Field<TextBox>(form, "txtserialNo").Text);
                Assert.Equal("127.0.0.1", Field<ComboBox>(form, "combServHost").Text);

                // MP-0002 is removed on the server behind the window's back. The refresh button
                // then reloads the grid from the server, which leaves one row.
                Assert.Equal(Codes.SUCCESS, Call(_port, "RemoveDevice", "MP-0002").Code);
                Invoke(form, "btnRefresh_Click");
                Assert.Equal(1, grid.Rows.Count);
            }
        }
    
        [Fact]
        public void QrCodeOfTheServiceAddressIsWrittenAndTheAddressSaved()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("0", sample: true);
            info.WcfPort = _port;
            // A unique service name gives each run its own folder, so earlier runs leave nothing
            // that could make this test pass.
            string service = "MicrPOS_qr" + Guid.NewGuid().ToString("N");
            // The window makes this folder from BaseDirectory + name, which in the test's
            // AppDomain lacks the trailing separator that the program's has.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, service));
            using (FormSetting form = new FormSetting(service, _port, info, new AppConfig()))
            {
                Field<TextBox>(form, "txtUrl").Text = "pos.example";
                Invoke(form, "btnUrl_Click");
                Assert.NotNull(Field<PictureBox>(form, "picboxUrl").Image);
                // ZXing reads back the QR image. It encodes "[]setting[]" followed by the address,
                // "[]", the port and "[]".
                Assert.Equal("[]setting[]pos.example[]" + _port + "[]",
                    new ZXing.BarcodeReader().Decode((System.Drawing.Bitmap)Field<PictureBox>(form, "picboxUrl").Image).Text);
            }
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, service, "配置二维码.jpg")));
            // The entered address is also saved to the database, where GetServerIP reads it.
            Assert.Equal("pos.example", MicrPOS.GetServerIP(info));
            // A second window on the same data shows the saved address and image again once the QR
            // tab is selected.
            using (FormSetting form = new FormSetting(service, _port, info, new AppConfig()))
            {
                form.Show();
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabQRCode");
                Assert.Equal("pos.example", Field<TextBox>(form, "txtUrl").Text);
                Assert.NotNull(Field<PictureBox>(form, "picboxUrl").Image);
            }
        }
    }
}
