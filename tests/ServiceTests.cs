/*
 * Installs a POS service from a temporary WorkPath and starts and stops it through AdminContext,
 * then deletes a device through the settings window while the service runs and again after it is
 * stopped. AdminContext.WorkPath is static, so the test swaps it for its own folder and restores
 * it in finally, together with the service's registry key and the folder. The installed Server.exe
 * is PosServerStandIn.exe copied under that name, with ServerAdmin.exe and PosServerData.json
 * placed beside it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ServerAdmin;
using Xunit;
using static Tests.PosServerTests;

namespace Tests
{
    /// <summary>
    /// A POS service installed from WorkPath's Server folder (the POS server stand-in as
    /// Server.exe), started and stopped through the service control manager's stand-in, and the
    /// settings window's 删除, which goes through that service only while it runs.
    /// </summary>
    public class ServiceTests
    {
        private static string[] DeviceIds(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => r["deviceId"].ToString()).ToArray();
        }

        [Fact]
        public void DeviceIsDeletedThroughTheRunningServiceOnly()
        {
            string output = AppDomain.CurrentDomain.BaseDirectory;
            // A GUID-named folder under the temp path keeps this run's Server folder apart from
            // the others.
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(work, "Server"));
            File.Copy(Path.Combine(output, "PosServerStandIn.exe"), Path.Combine(work, "Server", "Server.exe"));
            File.Copy(Path.Combine(output, "ServerAdmin.exe"), Path.Combine(work, "Server", "ServerAdmin.exe"));
            File.Copy(Path.Combine(output, "PosServerData.json"), Path.Combine(work, "Server", "PosServerData.json"));
            string port = PosServerFixture.FreePort();
            // The service is named after WcfServerName and the port, which is the name FormSetting
            // is given below.
            string service = AdminContext.WcfServerName + "_" + port;
            WcfServerInfo info = DatabaseTests.FreshDb("0", sample: true);
            info.WcfPort = port;
            info.AppCode = "hbposev9";
            // The old WorkPath is saved first so that finally can put it back even if an assert
            // fails.
            string workPath = AdminContext.WorkPath;
            AdminContext.WorkPath = work;
            try
            {
                // Installing registers the service, then stops at the firewall: Mono refuses COM activation.
                Assert.Contains("Unmanaged activation", Record.Exception(() => AdminContext.installService("127.0.0.1", info)).Message);
                // The failed install has still registered the service, but it is not yet running.
                Assert.True(AdminContext.ServiceIsExisted(service));
                Assert.False(AdminContext.ServiceIsRunning(service));
                // Starting returns before the server listens, so WaitForService polls the port
                // until it answers.
                Assert.True(AdminContext.ServiceStart(service, info));
                PosServerFixture.WaitForService(port);
                using (FormSetting form = new FormSetting(service, port, info, new AppConfig()))
                {
                    form.Show();
                    Application.DoEvents();
                    DataGridView grid = Field<DataGridView>(form, "dgvDevice");
                    // Row 1 is MP-0002, the device the delete below removes.
                    grid.CurrentCell = grid.Rows[1].Cells["col_deviceId"];
                    // While the service runs, the delete shows no message box and removes the row
                    // from the grid and from the server's device list.
                    Assert.Empty(Modal.Run(() => Invoke(form, "btnDelete_Click")));
                    Assert.Equal("MP-0001", grid.Rows.Cast<DataGridViewRow>().Single().Cells["col_deviceId"].Value);
                    Assert.DoesNotContain("MP-0002", Call(port, "DeviceList", "").Data.Temp);
                    // GetDevicePosInfo reads the database, and it lists MP-0001 and MP-0009 here.
                    Assert.Equal(new[] { "MP-0001", "MP-0009" }, DeviceIds(MicrPOS.GetDevicePosInfo(info).Tables[0]));

                    // Once the service is stopped, the same delete only shows the service-status
                    // message and changes neither the grid nor the database.
                    Assert.True(AdminContext.ServiceStop(service));
                    Assert.False(AdminContext.ServiceIsRunning(service));
                    Assert.Equal(new[] { "当前服务不存在或者当前服务状态异常,请检查！" }, Modal.Run(() => Invoke(form, "btnDelete_Click")));
                    Assert.Equal(1, grid.Rows.Count);
                    Assert.Equal(new[] { "MP-0001", "MP-0009" }, DeviceIds(MicrPOS.GetDevicePosInfo(info).Tables[0]));
                }
            }
            finally
            {
                // Cleanup stops the service only if it is still running, which covers an assert
                // failing before ServiceStop.
                if (AdminContext.ServiceIsRunning(service))
                    AdminContext.ServiceStop(service);
                // Passing false means a missing key is not an error, for the case where the
                // install never registered it.
                Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\services\" + service, false);
                AdminContext.WorkPath = workPath;
                Directory.Delete(work, true);
            }
        }
    }
}
