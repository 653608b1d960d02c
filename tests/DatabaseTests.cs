using System;
using System.Data;
using ServerAdmin;
using Xunit;

namespace Tests
{
    public class DatabaseTests
    {
        internal static WcfServerInfo FreshDb(string deviceType = "0")
        {
            return new WcfServerInfo { DbServerName = "127.0.0.1", DbServerPort = "1433", DbName = "t" + Guid.NewGuid().ToString("N"), DbUser = "sa", DbPass = "", DeviceType = deviceType, WcfPort = "18080", AppCode = "fnb" };
        }

        [Fact]
        public void SystemParameterIsInsertedThenUpdated()
        {
            WcfServerInfo db = FreshDb();
            Assert.Equal("", MicrPOS.GetSystem(db, "wpos_devicechkcode"));
            Assert.Equal(1, MicrPOS.SetSystem(db, "wpos_devicechkcode", "1234"));
            Assert.Equal(1, MicrPOS.SetSystem(db, "wpos_devicechkcode", "5678"));
            Assert.Equal("5678", MicrPOS.GetSystem(db, "wpos_devicechkcode"));
            Assert.True(MicrPOS.GetServerDateTime(db) > DateTime.Now.AddMinutes(-5));
            Assert.False(string.IsNullOrEmpty(MicrPOS.GetServerVersion(db)));
        }
    }
}
