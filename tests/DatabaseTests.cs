/*
 * Exercises MicrPOS's reads and writes against a database that is named afresh for each test and
 * reached through AdminContext.GetConnect with the WcfServerInfo that FreshDb builds. The tests
 * cover system and per-branch parameters, device and POS records, registration keys, preset item
 * keys, item and code lookups, server addresses and the server start log. Tests created with
 * sample: true expect the rows that sample.sql provides, such as branch 00101, while the others
 * start empty. One test changes the static AdminContext.CurrentProductVer and sets it back in
 * finally, because that value is shared state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ServerAdmin;
using Server.PetaPoco;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The data layer MicrPOS, through the SQL Server stand-in, each test on a fresh database.
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// The "t" plus GUID name gives each test its own database. DeviceType defaults to "0" and
        /// decides which device records MicrPOS lists and which registration prefix it uses below.
        /// </summary>
        internal static WcfServerInfo FreshDb(string deviceType = "0", bool sample = false)
        {
            string name = "t" + Guid.NewGuid().ToString("N");
            if (sample)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.sql"), name + ".sql");
            return new WcfServerInfo { DbServerName = "127.0.0.1", DbServerPort = "1433", DbName = name, DbUser = "sa", DbPass = "", DeviceType = deviceType, WcfPort = "18080", AppCode = "fnb" };
        }

        private static void Run(WcfServerInfo db, string sql, params object[] args)
        {
            // Each call opens and disposes its own connection, so the statement runs apart from
            // any MicrPOS call.
            using (Database d = AdminContext.GetConnect(db))
                d.Execute(sql, args);
        }

        [Fact]
        public void SystemParameterIsInsertedThenUpdated()
        {
            WcfServerInfo db = FreshDb();
            // A parameter that is not set yet reads as "". Both SetSystem calls report one
            // affected row: the first stores the value and the second replaces it.
            Assert.Equal("", MicrPOS.GetSystem(db, "wpos_devicechkcode"));
            Assert.Equal(1, MicrPOS.SetSystem(db, "wpos_devicechkcode", "1234"));
            Assert.Equal(1, MicrPOS.SetSystem(db, "wpos_devicechkcode", "5678"));
            Assert.Equal("5678", MicrPOS.GetSystem(db, "wpos_devicechkcode"));
            // The value written by Update_pos_AndoridWriteLog is read back through
            // Get_pos_AndoridWriteLogmall7, so the two use one setting.
            MicrPOS.Update_pos_AndoridWriteLog(db, "1");
            Assert.Equal("1", MicrPOS.Get_pos_AndoridWriteLogmall7(db));
            Assert.True(MicrPOS.GetServerDateTime(db) > DateTime.Now.AddMinutes(-5));
            Assert.False(string.IsNullOrEmpty(MicrPOS.GetServerVersion(db)));
        }

        [Fact]
        public void ParametersByBranchUseTheProductsTable()
        {
            WcfServerInfo db = FreshDb();
            try
            {
                // Under CPV_SXMALL7 the default "dflt" comes back only while nothing is stored,
                // and a second set replaces the first. After switching to fnb the same key reads
                // "dflt" again, so the two product versions keep this parameter apart.
                AdminContext.CurrentProductVer = enumProductVersion.CPV_SXMALL7;
                Assert.Equal("dflt", MicrPOS.GetSetParmByPosId(db, "001", "PadPrtFooter1", "dflt"));
                MicrPOS.SetParmByPosId(db, "001", "PadPrtFooter1", "谢谢");
                MicrPOS.SetParmByPosId(db, "001", "PadPrtFooter1", "欢迎");
                Assert.Equal("欢迎", MicrPOS.GetSetParmByPosId(db, "001", "PadPrtFooter1", "dflt"));
                AdminContext.CurrentProductVer = enumProductVersion.fnb;
                Assert.Equal("dflt", MicrPOS.GetSetParmByPosId(db, "001", "PadPrtFooter1", "dflt"));
                // Under fnb an empty value is stored and read back as "", and the default does not
                // replace it.
                MicrPOS.SetParmByPosId(db, "001", "PadPrtFooter1", "");
                Assert.Equal("", MicrPOS.GetSetParmByPosId(db, "001", "PadPrtFooter1", "dflt"));
            }
            finally
            {
                // CurrentProductVer is static, so it is reset even when an assertion fails.
                AdminContext.CurrentProductVer = enumProductVersion.fnb;
            }
        }

        [Fact]
        public void DevicesAndPosRecords()
        {
            WcfServerInfo db = FreshDb();
            Assert.Equal("", MicrPOS.GetDevicePosMaxPosId(db));
            // Three devices are registered: D2 has the type Android-StorePOS and D1 and D3 have
            // Android-MobilePOS.
            Run(db, "insert into t_ipad_register_info values (@0, 'A', 'Android-MobilePOS'), (@1, 'B', 'Android-StorePOS'), (@2, 'C', 'Android-MobilePOS')", "D1", "D2", "D3");
            // Updating D1 twice replaces its branch, POS id and memo instead of adding a row, and
            // each call reports one row.
            Assert.Equal(1, MicrPOS.UpdateDevicePosInfo(db, "D1", "001", "1001", "0", "m"));
            Assert.Equal(1, MicrPOS.UpdateDevicePosInfo(db, "D1", "002", "1002", "0", "m2"));
            MicrPOS.SaveDeviceInfo(db, "D2", "002", "2001");
            // GONE is saved even though it is not registered. GetDevicePosMaxPosId later returns
            // its POS id 2002, the highest one stored.
            MicrPOS.SaveDeviceInfo(db, "GONE", "002", "2002");

            // With DeviceType "0" only the MobilePOS devices D1 and D3 are listed. D3 has no POS
            // record, so its branchNo is "" and its memo is DBNull. With DeviceType "1" the first
            // row is D2.
            DataTable devices = MicrPOS.GetDevicePosInfo(db).Tables[0];
            Assert.Equal(new[] { "D1", "D3" }, devices.Rows.Cast<DataRow>().Select(r => r["deviceId"].ToString()).OrderBy(s => s));
            DataRow blank = devices.Rows.Cast<DataRow>().Single(r => r["deviceId"].ToString() == "D3");
            Assert.Equal("", blank["branchNo"]);
            Assert.Equal(DBNull.Value, blank["memo"]);
            Assert.Equal("D2", MicrPOS.GetDevicePosInfo(FreshDbLike(db, "1")).Tables[0].Rows[0]["deviceId"]);

            string branch, pos, memo;
            MicrPOS.GetDevicePosInfo(db, "D1", out branch, out pos, out memo);
            Assert.Equal(new[] { "002", "1002", "m2" }, new[] { branch, pos, memo });
            Assert.Equal("2002", MicrPOS.GetDevicePosMaxPosId(db));

            // After CleanDevicePosInfo the record for the unregistered GONE no longer reads back,
            // and its branch comes out as "".
            MicrPOS.CleanDevicePosInfo(db);
            MicrPOS.GetDevicePosInfo(db, "GONE", out branch, out pos, out memo);
            Assert.Equal("", branch);
            // Deleting D1's record by device, branch and POS id leaves one listed device row.
            MicrPOS.DeleteDevicePosInfo(db, "D1", "002", "1002");
            Assert.Single(MicrPOS.GetDevicePosInfo(db).Tables[0].Rows);

            Run(db, "insert into t_sys_pos_status (posId, branch_no, hostip) values ('2001', '', '')");
            Assert.Equal(1, MicrPOS.Update_pos_statusInfo_store(db, "002", "2001"));
            Assert.Equal(1, MicrPOS.Update_pos_statusInfo(db, "10.0.0.9", "2001"));
        }

        /// <summary>
        /// Copies only the connection fields and the new DeviceType, so the result reaches the same
        /// database; WcfPort and AppCode are not copied.
        /// </summary>
        private static WcfServerInfo FreshDbLike(WcfServerInfo db, string deviceType)
        {
            return new WcfServerInfo { DbServerName = db.DbServerName, DbServerPort = db.DbServerPort, DbName = db.DbName, DbUser = db.DbUser, DbPass = db.DbPass, DeviceType = deviceType };
        }

        [Fact]
        public void BranchPosAndOperatorLists()
        {
            WcfServerInfo db = FreshDb(sample: true);
            DataTable branches = MicrPOS.GetBranchInfo(db).Tables[0];
            Assert.Equal("00101", branches.Rows[0]["branch_no"]);
            Assert.Equal("东门分店", branches.Rows[1]["branch_name"]);
            Assert.Equal(new[] { "1001", "1002" }, MicrPOS.GetPosidInfo(db, "00101").Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            Assert.Equal("李四", MicrPOS.GetOperInfo(db, "00102").Tables[0].Rows[0]["oper_name"]);
        }

        [Fact]
        public void RegistrationIsKeyedByDeviceTypePrefix()
        {
            WcfServerInfo db = FreshDb("2");
            // The device number is trimmed, so " 10086 " and "10086" name one key and KEY2
            // replaces KEY1. The var_id prefix is SXPDAPOS for DeviceType "2" and MicrPOS for "0".
            MicrPOS.SaveRegInfo(db, " 10086 ", "KEY1");
            MicrPOS.SaveRegInfo(db, "10086", "KEY2");
            MicrPOS.SaveRegInfo(FreshDbLike(db, "0"), "10086", "KEY3");
            using (Database d = AdminContext.GetConnect(db))
            {
                Assert.Equal("KEY2", d.ExecuteScalar<string>("select var_value from t_sys_reg where var_id = @0", "SXPDAPOS10086"));
                Assert.Equal("KEY3", d.ExecuteScalar<string>("select var_value from t_sys_reg where var_id = @0", "MicrPOS10086"));
            }
        }

        [Fact]
        public void PresetKeysAreSavedInOneTransaction()
        {
            WcfServerInfo db = FreshDb(sample: true);
            List<t_ipad_pos_plukey> keys = new List<t_ipad_pos_plukey>
            {
                new t_ipad_pos_plukey { branch_no = "00101", pos_id = "1001", item_no = "6903001", memo = "", flow_id = 1 },
                new t_ipad_pos_plukey { branch_no = "00101", pos_id = "1001", item_no = "6901002", memo = "", flow_id = 2 },
            };
            Assert.True(MicrPOS.SavePluItemInfo(db, "00101", "1001", keys));
            DataTable saved = MicrPOS.GetPluItemInfo(db, "00101", "1001").Tables[0];
            Assert.Equal(new[] { "6903001", "6901002" }, saved.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString()));
            // item_name is not in the saved keys, so GetPluItemInfo takes it from the item data,
            // and the rows keep the order of flow_id.
            Assert.Equal("雪碧 330ml", saved.Rows[1]["item_name"]);

            // The trigger makes the insert of item_no BAD fail. SavePluItemInfo then returns false
            // and the two rows from the first save are still there, so nothing from the failed
            // save is kept.
            Run(db, "create trigger no_tea before insert on t_ipad_pos_plukey when new.item_no = 'BAD' begin select raise(abort, 'refused'); end");
            keys[1].item_no = "BAD";
            Assert.False(MicrPOS.SavePluItemInfo(db, "00101", "1001", keys));
            Assert.Equal(2, MicrPOS.GetPluItemInfo(db, "00101", "1001").Tables[0].Rows.Count);
        }

        [Fact]
        public void ItemsAreQueriedByEachDimensionAndKeyword()
        {
            WcfServerInfo db = FreshDb(sample: true);
            // The four arguments are LIKE patterns, with "%" matching anything, tried here by
            // class, brand, supplier and keyword in turn. The keyword pattern also matches the
            // brand name.
            DataTable byCls = MicrPOS.GetSelectPluItemInfo(db, "0101%", "%", "%", "%").Tables[0];
            Assert.Equal(5, byCls.Rows.Count);
            Assert.Equal(14, byCls.Columns.Count);
            Assert.Equal(3, MicrPOS.GetSelectPluItemInfo(db, "%", "B01%", "%", "%").Tables[0].Rows.Count);
            Assert.Equal(5, MicrPOS.GetSelectPluItemInfo(db, "%", "%", "S002%", "%").Tables[0].Rows.Count);
            DataTable byKeyword = MicrPOS.GetSelectPluItemInfo(db, "%", "%", "%", "%康师傅%").Tables[0];
            Assert.Equal(3, byKeyword.Rows.Count);
            Assert.Equal("康师傅", byKeyword.Rows[0]["item_brandname"]);
        }

        [Fact]
        public void CategorySupplierAndBrandLists()
        {
            WcfServerInfo db = FreshDb(sample: true);
            // The empty key between the commas is skipped, and the class list returns four rows
            // for the two keys given.
            DataTable cls = MicrPOS.GetClsData(db, "01,,02").Tables[0];
            Assert.Equal(4, cls.Rows.Count);
            Assert.Equal(2L, Convert.ToInt64(cls.Rows.Cast<DataRow>().Single(r => r["item_clsno"].ToString() == "02")["cls_row_id"]));
            Assert.Equal(5, MicrPOS.GetClsDataAll(db).Tables[0].Rows.Count);
            Assert.Equal(2, MicrPOS.GetSupDataAll(db).Tables[0].Rows.Count);
            Assert.Equal(3, MicrPOS.GetBrandDataAll(db).Tables[0].Rows.Count);
            Assert.Equal(3, MicrPOS.GetBrandDataAllEshop(db).Tables[0].Rows.Count);
            Assert.Equal("可口可乐", MicrPOS.GetBrandDataAllZm(db).Tables[0].Rows[0]["code_name"]);
            // These match each key exactly, a blank key adding nothing, also in front.
            Assert.Equal("华润饮品", MicrPOS.GetSupData(db, ",S001,,S00").Tables[0].Rows.Cast<DataRow>().Single()["sup_name"]);
            Assert.Equal(2, MicrPOS.GetBrandData(db, "B01,B03").Tables[0].Rows.Count);
            Assert.Equal("康师傅", MicrPOS.GetBrandDataEshop(db, "B02").Tables[0].Rows.Cast<DataRow>().Single()["code_name"]);
            Assert.Equal("B01", MicrPOS.GetBrandDataZm(db, "B01").Tables[0].Rows.Cast<DataRow>().Single()["code_id"]);
        }

        [Fact]
        public void ServerAndPrintServerAddresses()
        {
            WcfServerInfo db = FreshDb(sample: true);
            // The server address reads null until it is saved, and of the two saves the later one
            // is kept. The print server address and port come from the sample data.
            Assert.Null(MicrPOS.GetServerIP(db));
            MicrPOS.SaveServerIP(db, "192.0.2.1");
            MicrPOS.SaveServerIP(db, "pos.example");
            Assert.Equal("pos.example", MicrPOS.GetServerIP(db));
            Assert.Equal("127.0.0.1", MicrPOS.GetPrintServerIP(db));
            Assert.Equal("18001", MicrPOS.GetPrintServerPort(db));
        }

        [Fact]
        public void ServerStartIsLoggedOncePerHost()
        {
            WcfServerInfo db = FreshDb();
            // Called twice, it still leaves one row for this machine's host name.
            Gfunc.SaveServerStartLog(db);
            Gfunc.SaveServerStartLog(db);
            using (Database d = AdminContext.GetConnect(db))
                Assert.Equal(1, d.ExecuteScalar<int>("select count(1) from t_ipad_pos_server_log where name = @0", System.Net.Dns.GetHostName()));
        }
    }
}
