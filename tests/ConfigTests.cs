/*
 * Checks how AdminContext writes service entries to its XML file under WorkPath, reads them back,
 * encrypts and decrypts with DES, and builds connection strings. Each file test first points the
 * static WorkPath at a new temporary folder, because saving and reading both resolve XmlFileName
 * against it.
 */
using System;
using System.IO;
using ServerAdmin;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Service configuration (Server.exe.xml) and its encryption.
    /// </summary>
    public class ConfigTests
    {
        [Fact]
        public void ServicesAreSavedEncryptedAndReadBack()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            AdminContext.WorkPath = folder;
            AppConfig config = new AppConfig { WcfServices = new System.Collections.Generic.List<WcfServerInfo>() };
            config.WcfServices.Add(new WcfServerInfo { AppCode = "hbposev9", WcfPort = "18080", DbServerName = "db", DbServerPort = "1433", DbName = "POS", DbUser = "sa", DbPass = "secret", DeviceType = "1" });
            // This entry repeats the first one's AppCode and WcfPort. The read below returns a
            // single entry that carries the first entry's password and DeviceType, so only one
            // entry per such pair comes back.
            config.WcfServices.Add(new WcfServerInfo { AppCode = "hbposev9", WcfPort = "18080", DbServerName = "db", DbServerPort = "1433", DbName = "OTHER", DbUser = "sa", DbPass = "x", DeviceType = "2" });
            Assert.True(AdminContext.SaveXmlConfigData(config));

            string xml = File.ReadAllText(Path.Combine(folder, AdminContext.XmlFileName));
            Assert.DoesNotContain("secret", xml);
            // The file holds exactly what a second DESEncrypt call returns, so encrypting the same
            // text always gives the same output.
            Assert.Contains(AdminContext.DESEncrypt("secret"), xml);

            AppConfig read = AdminContext.ReadXmlConfigData();
            WcfServerInfo info = Assert.Single(read.WcfServices);
            Assert.Equal("sa", info.DbUser);
            Assert.Equal("secret", info.DbPass);
            Assert.Equal("1", info.DeviceType);
        }

        [Fact]
        public void OldEntryWithoutDeviceTypeReadsAsZero()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            AdminContext.WorkPath = folder;
            // This Info element has no DeviceType attribute, and it reads back with DeviceType
            // "0".
            File.WriteAllText(Path.Combine(folder, AdminContext.XmlFileName),
                "<AppSetting><WcfServices><Info AppCode='fnb' WcfPort='9000' DbServerName='db' DbServerPort='' DbName='POS' DbUser='' DbPass='' Memo='' Status='1' /></WcfServices></AppSetting>");
            Assert.Equal("0", Assert.Single(AdminContext.ReadXmlConfigData().WcfServices).DeviceType);
        }

        [Fact]
        public void DesRoundTripsAndFailsToEmpty()
        {
            string encrypted = AdminContext.DESEncrypt("密码123");
            Assert.NotEqual("密码123", encrypted);
            Assert.Equal("密码123", AdminContext.DESDecrypt(encrypted));
            // Text that is not Base64 decrypts to an empty string instead of throwing, and an
            // empty input encrypts to an empty string.
            Assert.Equal("", AdminContext.DESDecrypt("not base64!"));
            Assert.Equal("", AdminContext.DESEncrypt(""));
        }

        [Fact]
        public void ConnectStringAddsANonDefaultPort()
        {
            WcfServerInfo info = new WcfServerInfo { DbServerName = "db", DbServerPort = "1500", DbName = "POS", DbUser = "sa", DbPass = "p" };
            // Port 1500 follows the server name after a comma. Port 1433 is left out, so the Data
            // Source is just "db".
            Assert.StartsWith("Data Source=db,1500;Initial Catalog=POS;User ID=sa;Password=p;", AdminContext.GetConnectString(info));
            info.DbServerPort = "1433";
            Assert.StartsWith("Data Source=db;", AdminContext.GetConnectString(info));
        }
    }
}
