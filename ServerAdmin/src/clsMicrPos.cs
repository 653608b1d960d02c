/*
 * Static data-access helpers for the admin tool. Each public method opens its own connection
 * through AdminContext.GetConnect with the passed WcfServerInfo, runs one or a few SQL statements
 * or stored procedures, and disposes the connection before returning, so calls share no connection
 * or transaction. Most writes follow an upsert pattern, either update-then-insert when no row
 * changed or count-then-insert-or-update, against system settings, device-to-POS mappings,
 * registration data and preset hot items. WcfServerInfo.DeviceType and
 * AdminContext.CurrentProductVer decide which device rows, registration prefix or settings table
 * are used. SelectItemEventArgs carries a selected item number together with the filtered view and
 * grid rows it came from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Server.PetaPoco;
using Server.Common;

namespace ServerAdmin
{
    /// <summary>
    /// Event data for a selection. Each constructor sets item_no, while DataSource and
    /// DataGridViewRows stay null unless a longer constructor or their setters supply them, so
    /// handlers must check them before use.
    /// </summary>
    public class SelectItemEventArgs : EventArgs
    {
        //新启用一个当前选择记录类因为要获取在数据源过滤后的选中行
        private string _item_no = "";
        private DataView _datasource = null;
        private DataGridViewSelectedRowCollection _dataGridViewRows = null;

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        public DataView DataSource
        {
            get { return _datasource; }
            set { _datasource = value; }
        }

        public DataGridViewSelectedRowCollection DataGridViewRows
        {
            get { return _dataGridViewRows; }
            set { _dataGridViewRows = value; }
        }

        /// <summary>
        /// Only the item number is set here; DataSource and DataGridViewRows keep their null
        /// defaults.
        /// </summary>
        public SelectItemEventArgs(string item_no)
        {
            this._item_no = item_no;
        }
        public SelectItemEventArgs(string item_no, DataView dataSource)
        {
            this._item_no = item_no;
            this._datasource = dataSource;
        }
        /// <summary>
        /// Stores all three values as given, with no null checks, so any of them may still be null.
        /// </summary>
        public SelectItemEventArgs(string item_no, DataView dataSource, DataGridViewSelectedRowCollection dataGridViewRows)
        {
            this._item_no = item_no;
            this._datasource = dataSource;
            this._dataGridViewRows = dataGridViewRows;
        }
    }

    /// <summary>
    /// A stateless static class: every method takes the WcfServerInfo that picks the server
    /// connection, and nothing is cached, so each call queries the database afresh.
    /// </summary>
    public class MicrPOS
    {
        /// <summary>
        /// Reads the clock from the database server rather than the local machine, so times agree
        /// across clients connected to the same server.
        /// </summary>
        public static DateTime GetServerDateTime(WcfServerInfo wcfsrvInfo)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                // Auto-select is turned off so PetaPoco sends the SQL exactly as written instead
                // of trying to build a select clause for it; most methods below repeat this step
                // before running their SQL.
                db.EnableAutoSelect = false;
                DateTime retDate = db.ExecuteScalar<DateTime>(@"select top 1 getdate() as timeNow");
                return retDate;
            }
        }

        /// <summary>
        /// The scalar result is returned as a string exactly as the query yields it, with no null
        /// handling.
        /// </summary>
        public static string GetServerVersion(WcfServerInfo wcfsrvInfo)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;
                string ver = db.ExecuteScalar<string>("select @@@VERSION as vsn");
                return ver;
            }
        }

        //保存系统参数
        public static int SetSystem(WcfServerInfo wcfsrvInfo, string sys_var_id, string sys_var_value)
        {
            // This upsert is keyed only by sys_var_id. The update runs first, and only if it
            // touched no row does the insert follow. Example: a new id updates 0 rows, then
            // inserts 1 and returns 1; an existing id returns the updated row count, which can
            // exceed 1 because branch_no is not part of the match.
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                int intresult = db.Execute(@"update t_sys_system set sys_var_value = @0 where sys_var_id = @1",
                    sys_var_value, sys_var_id);

                //无参数则新增
                if (intresult == 0)
                {
                    // sys_var_name receives the id itself because no display name is passed in;
                    // branch_no is not set by this insert.
                    intresult = db.Execute(@"insert into t_sys_system (sys_var_id,sys_var_name,sys_var_value) values(@0,@1,@2)", sys_var_id, sys_var_id, sys_var_value);
                }

                return intresult;
            }
        }

        //获取系统参数,没有返回空字符串
        public static string GetSystem(WcfServerInfo wcfsrvInfo, string sys_var_id)
        {
            // The ?? turns a null result into string.Empty, so the Get_pos_ wrappers below never
            // hand back null.
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                string memo = db.ExecuteScalar<string>("select sys_var_value from t_sys_system where sys_var_id = @0", sys_var_id);

                return memo ?? string.Empty;
            }
        }

        //获取设备、pos机信息
        public static DataSet GetDevicePosInfo(WcfServerInfo wcfsrvInfo)
        {
            // The left join keeps every registered device of the chosen type, even ones never
            // assigned to a POS; for those, isnull turns the missing branchNo and posId into empty
            // strings, while memo stays NULL.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(@"select a.iPadUid as deviceId,a.iPadName as deviceName, isnull(b.branchNo,'') as branchNo, isnull(b.posId,'') as posId,b.memo");
            sbSql.Append(@" from t_ipad_register_info a left join t_ipad_pos_info b  ");
            sbSql.Append(@" on a.iPadUid = b.iPadUid ");

            // DeviceType picks the device filter: "0" and "1" each match a single devType, and any
            // other value, null included, falls to the else branch, which accepts two devTypes.
            if (wcfsrvInfo.DeviceType == "0")
            {
                //手持机
                sbSql.Append(" where a.devType = 'Android-MobilePOS' ");
            }
            else if (wcfsrvInfo.DeviceType == "1")
            {
                //门店宝
                sbSql.Append(" where a.devType = 'Android-StorePOS' ");
            }
            else
            {
                // The or needs no parentheses because it is the entire where clause.
                sbSql.Append(" where a.devType = 'Android-SIXUNPDA-VIP' or a.devType = 'Android-SIXUNPDA-DEV' ");
            }

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                DataSet dsRet = db.FillDataSet(sbSql.ToString());

                return dsRet;
            }
        }

        //获取设备、pos机信息中的最大posId,
        public static string GetDevicePosMaxPosId(WcfServerInfo wcfsrvInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            // MAX over no rows yields a SQL NULL, so an empty t_ipad_pos_info makes this method
            // return string.Empty.
            sbSql.Append(@"select Max(posId) from t_ipad_pos_info");

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                object posId = db.ExecuteScalar<object>(sbSql.ToString());

                //第一个条件是过滤向导读到的NULL,第二个条件是过滤直接SQL读到的DBNull
                if (object.Equals(posId, null) || object.Equals(posId, DBNull.Value))
                {
                    return string.Empty;
                }
                else
                {
                    // The largest posId is returned trimmed of padding spaces.
                    return posId.ToString().Trim();
                }
            }
        }

        //修改设备、pos机信息    
        public static int UpdateDevicePosInfo(WcfServerInfo wcfsrvInfo, string devId, string branchNo, string posId, string orderFlag, string memo)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                //防止设备刚注册时，删除设备
                string sql = @"update t_ipad_pos_info set branchNo = @0, posId = @1, orderFlag = @2,memo = @3 where iPadUid = @4";

                // Update-then-insert keyed by devId. Only the insert path stamps lasttime, using
                // the local machine's DateTime.Now; updates leave lasttime untouched. The return
                // value is the row count of whichever statement ran last.
                int intRet = db.Execute(sql, branchNo, posId, orderFlag, memo, devId);
                //无记录则新增
                if (intRet == 0)
                {
                    sql = @"insert into t_ipad_pos_info (iPadUid,branchNo,posId,lasttime,orderFlag,memo) values(@0, @1, @2, @3, @4, @5)";
                    intRet = db.Execute(sql, devId, branchNo, posId, DateTime.Now, orderFlag, memo);
                }
                return intRet;
            }
        }

        //pos机状态表    
        public static int Update_pos_statusInfo(WcfServerInfo wcfsrvInfo, string branchNo, string posId)
        {
            // The branchNo argument is written into hostip, and rows are matched on posId alone,
            // so every status row with that posId changes. The return is the number of rows
            // updated, 0 when none matches, and no insert follows.
            string sql = @"update t_sys_pos_status set hostip = @0  where posId = @1";

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                int intRet = db.Execute(sql, branchNo, posId);

                return intRet;
            }
        }

        public static int Update_pos_statusInfo_store(WcfServerInfo wcfsrvInfo, string branchNo, string posId)
        {
            // Same shape as Update_pos_statusInfo, but the value goes into branch_no; again only
            // posId is matched, and nothing is inserted when no row exists.
            string sql = @"update t_sys_pos_status set branch_no = @0  where posId = @1";

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                int intRet = db.Execute(sql, branchNo, posId);

                return intRet;
            }
        }

        //将Android系统日至开关写入系统表
        public static int Update_pos_AndoridWriteLog(WcfServerInfo wcfsrvInfo, string is_writelog)
        {
            // Saved as a global t_sys_system setting through SetSystem, so the row is inserted on
            // first use and updated afterwards.
            return SetSystem(wcfsrvInfo, "AndoridWriteLog", is_writelog);
        }

        /// <summary>
        /// 写Mall7的系统参数
        /// </summary>
        public static int Update_pos_AndoridWriteLogmall7(WcfServerInfo wcfsrvInfo, string is_writelog)
        {
            // Writes the same AndoridWriteLog key as Update_pos_AndoridWriteLog, so both methods
            // share one stored value.
            return SetSystem(wcfsrvInfo, "AndoridWriteLog", is_writelog);
        }
        //获取Andorid PDA日至开关的状态
        public static string Get_pos_AndoridWriteLog(WcfServerInfo wcfsrvInfo)
        {
            // Yields string.Empty when the flag was never saved, because GetSystem maps null to
            // empty.
            return GetSystem(wcfsrvInfo, "AndoridWriteLog");
        }

        /// <summary>
        /// 获取Mall7的系统状态
        /// </summary>
        public static string Get_pos_AndoridWriteLogmall7(WcfServerInfo wcfsrvInfo)
        {
            // Reads the same key as Get_pos_AndoridWriteLog, so it reports whatever either write
            // method stored last.
            return GetSystem(wcfsrvInfo, "AndoridWriteLog");
        }
        //获取单个设备及pos机信息    
        public static void GetDevicePosInfo(WcfServerInfo wcfsrvInfo, string devId, out string branchNo, out string posId, out string memo)
        {
            string sql = @"select branchNo, posId, memo from t_ipad_pos_info where iPadUid = @0";
            // The outs are preset to empty strings so callers receive empty values rather than
            // null when devId has no row.
            branchNo = string.Empty;
            posId = string.Empty;
            memo = string.Empty;

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                DataTable dtRet = db.FillDataTable(sql, devId);
                // Only the first matching row is read, and columns are taken by position in the
                // select list, so reordering the select changes which out gets which value.
                // DBNull.ToString() gives an empty string, so NULL columns also come back empty.
                if (dtRet.Rows.Count > 0)
                {
                    branchNo = dtRet.Rows[0][0].ToString().Trim();
                    posId = dtRet.Rows[0][1].ToString().Trim();
                    memo = dtRet.Rows[0][2].ToString().Trim();
                }
            }
        }

        //清除无用pos点信息    
        public static void CleanDevicePosInfo(WcfServerInfo wcfsrvInfo)
        {
            // Removes POS mappings whose device no longer appears in t_ipad_register_info; only
            // t_ipad_pos_info is touched, and nothing is returned.
            string sql = @"delete from t_ipad_pos_info where iPadUid not in (select iPadUid from t_ipad_register_info)";

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                db.Execute(sql);
            }
        }

        //获取pos机分支机构信息    
        public static DataSet GetBranchInfo(WcfServerInfo wcfsrvInfo)
        {
            // This lookup and the two after it pass all their work to a stored procedure, and its
            // result sets come back as the DataSet's tables.
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                DataSet dsRet = db.FillDataSet(@"exec  pr_ipad_pos_branchinfo");

                return dsRet;
            }
        }

        //获取分支机构pos机信息    
        public static DataSet GetPosidInfo(WcfServerInfo wcfsrvInfo, string branch_No)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                DataSet dsRet = db.FillDataSet(@"exec pr_ipad_pos_pos_setup @0", branch_No);

                return dsRet;
            }
        }

        //获取分支机构店员信息    
        public static DataSet GetOperInfo(WcfServerInfo wcfsrvInfo, string branch_No)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                DataSet dsRet = db.FillDataSet(@"exec pr_ipad_pos_operinfo @0", branch_No);

                return dsRet;
            }
        }

        //删除pos设备信息    
        public static void DeleteDevicePosInfo(WcfServerInfo wcfsrvInfo, string deviceid, string branch_no, string pos_id)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                // The registration row is deleted first, then the POS mapping, both matched by
                // device id. They run as two separate statements, and no transaction is opened
                // here.
                db.Execute(@"delete from t_ipad_register_info where iPadUid = @0", deviceid);

                db.Execute(@"delete from t_ipad_pos_info where iPadUid = @0", deviceid);
            }
        }

        //获取pos机的设定参数
        public static string GetSetParmByPosId(WcfServerInfo wcfsrvInfo, string branch_no, string parmId, string defaultValue)
        {
            // The product version chooses the table: the twelve versions listed read per-branch
            // settings from t_ipad_pos_setting, and all others read from t_sys_system.
            // SetParmByPosId tests the same twelve versions, so a saved value is read back from
            // the table it was written to; the two lists must change together.
            string sql = null;

            //有资产追踪必须从特定表读取
            if (AdminContext.CurrentProductVer == enumProductVersion.CPV_MC3100 ||
                AdminContext.CurrentProductVer == enumProductVersion.CPV_MC3300 ||
                AdminContext.CurrentProductVer == enumProductVersion.CPV_YPBSIXUNPDA ||
                AdminContext.CurrentProductVer == enumProductVersion.CPV_SXVIP ||
                AdminContext.CurrentProductVer == enumProductVersion.CPV_KPBSIXUNPDA ||
                AdminContext.CurrentProductVer == enumProductVersion.CPV_YPBCATLPDA ||
                AdminContext.CurrentProductVer == enumProductVersion.CPV_MICROPOSVIP ||//标准版注释，企业版开启
                AdminContext.CurrentProductVer == enumProductVersion.CPV_MICROPOSVIP_PDA ||  //刷卡
                AdminContext.CurrentProductVer == enumProductVersion.CPV_MMADMALL7 ||
                AdminContext.CurrentProductVer == enumProductVersion.CPV_SXMALL7 ||
                AdminContext.CurrentProductVer == enumProductVersion.CPV_SXSPLIT ||
                AdminContext.CurrentProductVer == enumProductVersion.CPV_SXSPLIT_MALL7)
            {
                sql = @"select sys_var_value from t_ipad_pos_setting where sys_var_id =@0 and branch_no = @1";
            }
            else
            {
                sql = @"select sys_var_value from t_sys_system where sys_var_id =@0 and branch_no =@1";
            }

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                // parmId and branch_no bind to @0 and @1 in that order. A null result returns
                // defaultValue; any other string, empty included, is returned unchanged.
                string result = db.ExecuteScalar<string>(sql, parmId, branch_no);

                if (object.Equals(result, null))
                {
                    return defaultValue;
                }
                else
                {
                    return result;
                }
            }
        }

        //保存POS机设定记录参数
        public static void SetParmByPosId(WcfServerInfo wcfsrvInfo, string branch_no, string parmId, string parmValue)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                //问题：pdaSetting.cs中用到t_ipad_pos_setting这个表，但是Api中用到t_sys_system表，现有逻辑冲突，暂时阶段性解决：PDA系统中读写t_ipad_pos_setting表。
                string sql = string.Empty;
                // The flag is computed once so the count, the insert and the update all hit the
                // same table.
                bool isUseSetting = false;
                if (AdminContext.CurrentProductVer == enumProductVersion.CPV_MC3100 ||
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_SXVIP ||
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_MC3300 ||
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_YPBSIXUNPDA ||
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_KPBSIXUNPDA ||
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_YPBCATLPDA ||
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_MICROPOSVIP ||//标准版注释，企业版开启
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_MICROPOSVIP_PDA ||  //刷卡
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_MMADMALL7 ||
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_SXMALL7 ||
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_SXSPLIT ||
                    AdminContext.CurrentProductVer == enumProductVersion.CPV_SXSPLIT_MALL7)
                {
                    isUseSetting = true;
                }

                //必须从特殊表中读取
                if (isUseSetting)
                {
                    sql = @"select count(1) from t_ipad_pos_setting where sys_var_id =@0 and branch_no = @1";
                }
                else
                {
                    sql = @"select count(1) from t_sys_system where sys_var_id =@0 and branch_no = @1";
                }

                // The row count for this id and branch decides between insert and update, and any
                // count above zero takes the update path. Example: a new parmId X for branch 01
                // counts 0, so one row is inserted with the fixed name '参数'; a second call counts
                // 1 and updates that row.
                int iret = db.ExecuteScalar<int>(sql, parmId, branch_no);

                if (iret == 0)
                {
                    //必须从特殊表中读取
                    if (isUseSetting)
                    {
                        // The argument order (parmId, parmValue, branch_no) matches @0..@2 of both
                        // insert texts.
                        sql = @"insert into t_ipad_pos_setting(sys_var_id,sys_var_name,sys_var_value,branch_no) values(@0,'参数',@1,@2)";
                    }
                    else
                    {
                        sql = @"insert into t_sys_system(sys_var_id,sys_var_name,sys_var_value,branch_no) values(@0,'参数',@1,@2)";
                    }

                    db.Execute(sql, parmId, parmValue, branch_no);
                }
                else
                {
                    //必须从特殊表中读取
                    if (isUseSetting)
                    {
                        sql = @"update t_ipad_pos_setting set sys_var_value = @0 where sys_var_id = @1 and branch_no = @2";
                    }
                    else
                    {
                        sql = @"update t_sys_system set sys_var_value = @0 where sys_var_id = @1 and branch_no = @2";
                    }

                    // The update binds the value first, then the id and branch, matching its own
                    // @0..@2; this order differs from the insert above.
                    db.Execute(sql, parmValue, parmId, branch_no);
                }
            }
        }

        //保存注册设备信息    
        public static void SaveDeviceInfo(WcfServerInfo wcfsrvInfo, string deviceId, string branchNo, string posId)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                // Count-then-insert-or-update keyed by device id, with both paths setting
                // orderFlag to '0'. A new row gets an empty memo, while an update leaves memo and
                // lasttime as they were.
                string sql = @"select count(1) from t_ipad_pos_info where iPadUid = @0";
                int iret = db.ExecuteScalar<int>(sql, deviceId);
                if (iret == 0)
                {
                    sql = @"insert into t_ipad_pos_info(iPadUid,branchNo,posId,memo,orderFlag) values(@0,@1,@2,@3,'0')";
                    db.Execute(sql, deviceId, branchNo, posId, ""); //t_ipad_pos_info表备注字段取消
                }
                else
                {
                    sql = @"update t_ipad_pos_info set branchNo = @0, posId = @1, orderFlag ='0' where iPadUid = @2";
                    db.Execute(sql, branchNo, posId, deviceId);
                }
            }
        }

        //保存注册文件信息    
        public static void SaveRegInfo(WcfServerInfo wcfsrvInfo, string RegNo, string RegFile)
        {
            string title = string.Empty;
            // DeviceType maps to the prefix stored in var_id: "1" gives SXANDPOS, "2" gives
            // SXPDAPOS, and "0", null or any other value gives MicrPOS.
            switch (wcfsrvInfo.DeviceType)
            {
                case "1":
                    title = "SXANDPOS";
                    break;
                case "2":
                    title = "SXPDAPOS";
                    break;
                default:
                    title = "MicrPOS";
                    break;
            }

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                //var_id由原来的MicrPOS变为SXPDAPOS/SXANDPOS
                RegNo = title + RegNo.Trim();

                // var_id is the prefix followed by the trimmed RegNo; for example, DeviceType "2"
                // with RegNo " A1 " gives SXPDAPOSA1. A null RegNo throws at Trim before any SQL
                // runs. The count then picks between inserting and updating var_value.
                string sql = @"select count(1) from t_sys_reg where var_id = @0";
                int iret = db.ExecuteScalar<int>(sql, RegNo);
                if (iret == 0)
                {
                    sql = @"insert into t_sys_reg(var_id,var_value) values(@0,@1)";
                    db.Execute(sql, RegNo, RegFile);
                }
                else
                {
                    sql = @"update t_sys_reg set var_value = @0 where var_id = @1 ";
                    db.Execute(sql, RegFile, RegNo);
                }
            }
        }

        //热销商品保存
        public static bool SavePluItemInfo(WcfServerInfo wcfsrvInfo, string branch_no, string posid, List<t_ipad_pos_plukey> listKey)
        {
            try
            {
                using (Database db = AdminContext.GetConnect(wcfsrvInfo))
                {
                    db.EnableAutoSelect = false;

                    // The delete and every insert run in one transaction, and CompleteTransaction
                    // is reached only when all of them succeeded.
                    db.BeginTransaction();

                    string sql = "delete from t_ipad_pos_plukey where branch_no = @0 and pos_id = @1 ";

                    // ExecuteScalar runs the delete and the inserts here, and the values it
                    // returns are discarded.
                    db.ExecuteScalar<string>(sql, branch_no, posid);
                    // Each entry is inserted with its own branch_no and pos_id, not the method
                    // arguments, so entries carrying another branch or POS land under that key,
                    // and this call's delete does not clear them. An empty list leaves the given
                    // branch and POS with no preset keys.
                    foreach (t_ipad_pos_plukey keyInfo in listKey)
                    {
                        sql = "insert into t_ipad_pos_plukey(branch_no,pos_id,item_no,memo,flow_id) values(@0,@1,@2,@3,@4)";
                        db.ExecuteScalar<string>(sql, keyInfo.branch_no, keyInfo.pos_id, keyInfo.item_no, keyInfo.memo, keyInfo.flow_id);
                    }

                    db.CompleteTransaction();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed connection, is logged and turned into false;
                // the caller gets no detail beyond the log.
                GLog.WriteLog("保存预设商品出错：" + ex.Message);
                return false;
            }
        }

        public static DataSet GetSelectPluItemInfo(WcfServerInfo wcfsrvInfo, string item_clsno, string item_brand, string supcust_no, string filter)
        {
            try
            {
                using (Database db = AdminContext.GetConnect(wcfsrvInfo))
                {
                    // The four arguments bind to @0..@3 in the order the procedure expects. On any
                    // exception an empty DataSet with no tables is returned, so a caller must
                    // check the table count before reading Tables[0].
                    DataSet ds = db.FillDataSet(@"exec pr_ipad_pos_selectpluitem @0,@1,@2,@3", item_clsno, item_brand, supcust_no, filter);
                    return ds;
                }
            }

            catch (Exception ex)
            {
                GLog.WriteLog("获取预设商品出错：" + ex.Message);
                return new DataSet();
            }
        }


        #region "查询出来类别、供应商、品牌的Desc用"
        public static DataSet GetClsData(WcfServerInfo wcfsrvInfo, string filterValue)
        {
            // One union query is built, with a select for each non-empty comma-separated key, and
            // each select is a prefix match through like with a trailing %. Parameter numbers come
            // from args.Count, so they stay contiguous when keys are skipped, while cls_row_id
            // uses the key's original position i. Example: "01,,03" gives select 0 ... like @0
            // union select 2 ... like @1, with args 01% and 03%.
            string[] keys = filterValue.Split(',');
            StringBuilder sbSql = new StringBuilder();
            List<object> args = new List<object>();
            for (int i = 0; i < keys.Length; i++)
            {
                string key = SIString.TryStr(keys[i]);

                if (key != string.Empty)
                {
                    // union is placed only between selects, never before the first. union also
                    // drops duplicate rows, but a class matched by two keys differs in cls_row_id,
                    // so both rows stay.
                    if (args.Count > 0) { sbSql.Append(" union "); }
                    sbSql.Append(" select " + i.ToString() + " as cls_row_id, item_clsno,item_clsname FROM t_bd_item_cls where item_clsno like @" + args.Count.ToString());
                    args.Add(key + "%");
                }
            }

            // If every key is empty, no select is built and sql is an empty string.
            string sql = sbSql.ToString();
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                DataSet ds = db.FillDataSet(sql, args.ToArray());
                return ds;
            }
        }

        //获取类别下拉菜单-全部
        public static DataSet GetClsDataAll(WcfServerInfo wcfsrvInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select * ");
            sbSql.Append(" FROM t_bd_item_cls ");

            string sql = sbSql.ToString();

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                // select * returns every column of the class table, unfiltered and unordered.
                DataSet ds = db.FillDataSet(sql, null);
                return ds;
            }
        }


        //获取供应商下拉菜单
        public static DataSet GetSupData(WcfServerInfo wcfsrvInfo, string filterValue)
        {
            string[] keys = filterValue.Split(',');
            StringBuilder sbSql = new StringBuilder();
            List<object> args = new List<object>();
            for (int i = 0; i < keys.Length; i++)
            {
                string key = SIString.TryStr(keys[i]);
                if (key != string.Empty)
                {
                    if (args.Count > 0) { sbSql.Append(" union "); }
                    // Same builder as GetClsData, but each key must equal supcust_no exactly, only
                    // supcust_flag 'S' rows qualify, and there is no row id column, so union
                    // merges repeated keys into one row.
                    sbSql.Append(" select supcust_no,sup_name FROM t_bd_supcust_info where supcust_flag = 'S'  and supcust_no = @" + args.Count.ToString());
                    args.Add(key);
                }
            }

            string sql = sbSql.ToString();
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                DataSet ds = db.FillDataSet(sql, args.ToArray());
                return ds;
            }
        }

        //获取供应商- 全部
        public static DataSet GetSupDataAll(WcfServerInfo wcfsrvInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            // Unlike the filtered lookup, this query is ordered by supcust_no.
            sbSql.Append("select supcust_no,sup_name FROM t_bd_supcust_info where supcust_flag = 'S' order by supcust_no");

            string sql = sbSql.ToString();

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                DataSet ds = db.FillDataSet(sql, null);
                return ds;
            }
        }

        //获取品牌下拉菜单
        public static DataSet GetBrandData(WcfServerInfo wcfsrvInfo, string filterValue)
        {
            string[] keys = filterValue.Split(',');
            StringBuilder sbSql = new StringBuilder();
            List<object> args = new List<object>();
            for (int i = 0; i < keys.Length; i++)  //长度为零就不循环，不会读第二个表了
            {
                string key = SIString.TryStr(keys[i]);
                if (key != string.Empty)
                {
                    if (args.Count > 0) { sbSql.Append(" union "); }
                    // Each key must equal code_id exactly among base codes of type 'PP'; code_id
                    // and code_name are the same column names the Eshop and Zm variants return.
                    sbSql.Append(" select code_id,code_name FROM t_bd_base_code where type_no = 'PP' and code_id = @" + args.Count.ToString());  //品牌表中获取key
                    args.Add(key);
                }
            }

            string sql = sbSql.ToString();
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                DataSet ds = db.FillDataSet(sql, args.ToArray());
                return ds;
            }
        }

        //获取品牌- 全部
        public static DataSet GetBrandDataAll(WcfServerInfo wcfsrvInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            // Returns every 'PP' base code, unordered.
            sbSql.Append("Select code_id,code_name FROM t_bd_base_code where type_no = 'PP'");

            string sql = sbSql.ToString();

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                DataSet ds = db.FillDataSet(sql, null);
                return ds;
            }
        }

        //获取品牌下拉菜单
        public static DataSet GetBrandDataEshop(WcfServerInfo wcfsrvInfo, string filterValue)
        {
            string[] keys = filterValue.Split(',');
            StringBuilder sbSql = new StringBuilder();
            List<object> args = new List<object>();
            for (int i = 0; i < keys.Length; i++)  //长度为零就不循环，不会读第二个表了
            {
                string key = SIString.TryStr(keys[i]);
                if (key != string.Empty)
                {
                    if (args.Count > 0) { sbSql.Append(" union "); }
                    // Reads t_bd_item_brand instead of the base codes and renames item_brand and
                    // item_brandname to code_id and code_name.
                    sbSql.Append(" select  item_brand as code_id , item_brandname as code_name FROM t_bd_item_brand where item_brand = @" + args.Count.ToString());  //品牌表中获取key
                    args.Add(key);
                }
            }
            string sql = sbSql.ToString();
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                DataSet ds = db.FillDataSet(sql, args.ToArray());
                return ds;
            }
        }

        public static DataSet GetBrandDataZm(WcfServerInfo wcfsrvInfo, string filterValue)
        {
            string[] keys = filterValue.Split(',');
            StringBuilder sbSql = new StringBuilder();
            List<object> args = new List<object>();
            for (int i = 0; i < keys.Length; i++)  //长度为零就不循环，不会读第二个表了
            {
                string key = SIString.TryStr(keys[i]);
                if (key != string.Empty)
                {
                    if (args.Count > 0) { sbSql.Append(" union "); }
                    // Keys are matched against item_brand as in GetBrandDataEshop, but
                    // item_brandno is returned as code_id, so the returned code_id can differ from
                    // the key that matched.
                    sbSql.Append(" select  item_brandno as code_id , item_brandname as code_name FROM t_bd_item_brand where item_brand = @" + args.Count.ToString());  //品牌表中获取key
                    args.Add(key);
                }
            }
            string sql = sbSql.ToString();
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                DataSet ds = db.FillDataSet(sql, args.ToArray());
                return ds;
            }
        }

        //获取品牌- 全部
        public static DataSet GetBrandDataAllEshop(WcfServerInfo wcfsrvInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            // Same table and aliases as GetBrandDataEshop, with every brand returned.
            sbSql.Append("Select item_brand as code_id , item_brandname as code_name FROM t_bd_item_brand ");

            string sql = sbSql.ToString();

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                DataSet ds = db.FillDataSet(sql, null);
                return ds;
            }
        }

        public static DataSet GetBrandDataAllZm(WcfServerInfo wcfsrvInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            // Returns item_brandno as code_id, matching GetBrandDataZm rather than the Eshop
            // variant.
            sbSql.Append("Select item_brandno as code_id , item_brandname as code_name FROM t_bd_item_brand ");

            string sql = sbSql.ToString();

            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                DataSet ds = db.FillDataSet(sql, null);
                return ds;
            }
        }

        #endregion

        //获取管理端用预设商品数据
        public static DataSet GetPluItemInfo(WcfServerInfo wcfsrvInfo, string branch_id, string pos_id)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                // The presets for one branch and POS come from the stored procedure. There is no
                // try/catch here, so errors reach the caller, unlike in GetSelectPluItemInfo.
                DataSet ds = db.FillDataSet(@"exec pr_ipad_pos_getPluitem @0,@1", branch_id, pos_id);
                return ds;
            }
        }

        //记录Server端IP版本支持
        public static void SaveServerIP(WcfServerInfo wcfsrvInfo, string Url)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                // Upsert of the global PosServerIP setting, matched by id only; the insert
                // supplies a display name of its own, unlike SetSystem, which reuses the id.
                string sql = @"select count(1) from t_sys_system where sys_var_id = @0";
                int iret = db.ExecuteScalar<int>(sql, "PosServerIP");
                if (iret == 0)
                {
                    sql = @"insert into t_sys_system(sys_var_id,sys_var_name,sys_var_value) values(@0,@1,@2)";
                    db.Execute(sql, "PosServerIP", "零售系统ServerIP", Url);
                }
                else
                {
                    sql = @"update t_sys_system set sys_var_value = @0 where sys_var_id = @1 ";
                    db.Execute(sql, Url, "PosServerIP");
                }
            }
        }

        //获取Server端IP记，不存在则返回空
        public static string GetServerIP(WcfServerInfo wcfsrvInfo)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                string sql = @"select sys_var_value from t_sys_system where sys_var_id = @0";
                // No ?? is applied, unlike GetSystem, so a missing setting reaches the caller as
                // whatever ExecuteScalar<string> yields rather than string.Empty.
                string str_return = db.ExecuteScalar<string>(sql, "PosServerIP");
                return str_return;
            }
        }

        //获取打印IP记录，不存在则返回空
        public static string GetPrintServerIP(WcfServerInfo wcfsrvInfo)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                string sql = @"select sys_var_value from t_sys_system where sys_var_id = @0";
                // Same lookup as GetServerIP, under the PosPrintServerIP key.
                string str_return = db.ExecuteScalar<string>(sql, "PosPrintServerIP");
                return str_return;
            }
        }

        //获取打印端口记录，不存在则返回空
        public static string GetPrintServerPort(WcfServerInfo wcfsrvInfo)
        {
            using (Database db = AdminContext.GetConnect(wcfsrvInfo))
            {
                db.EnableAutoSelect = false;

                string sql = @"select sys_var_value from t_sys_system where sys_var_id = @0";
                // The port is stored and returned as a string, so callers must parse it
                // themselves.
                string str_return = db.ExecuteScalar<string>(sql, "PosPrintServerPort");
                return str_return;
            }
        }
    }
}
