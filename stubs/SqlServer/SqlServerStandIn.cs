// Stand-in for SQL Server: an ADO.NET provider factory that configuration registers under the
// invariant name System.Data.SqlClient. It hands on to SQLite through Mono.Data.Sqlite. The
// connection string's Initial Catalog names <catalog>.db in the folder that the appSetting
// "SqlServerStandIn.Folder" gives; a new file gets schema.sql, then <catalog>.sql from that folder
// if one is there. Commands are rewritten from T-SQL (top, getdate(), isnull, @@VERSION, exec of
// the procedures below) before SQLite runs them.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(new SqliteCommand()); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqliteDataAdapter(); }
    }

    sealed class StandInConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        private string _connectionString;

        public override string ConnectionString { get { return _connectionString; } set { _connectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = _connectionString };
            string folder = ConfigurationManager.AppSettings["SqlServerStandIn.Folder"] ?? ".";
            // Only Initial Catalog is read from the connection string here; Data Source,
            // credentials and other keys are ignored, whereas SqlConnection connects to the server
            // they name.
            string catalog = builder["Initial Catalog"].ToString();
            string file = Path.Combine(folder, catalog + ".db");
            bool isNew = !File.Exists(file);
            Inner.ConnectionString = "Data Source=" + file;
            Inner.Open();
            if (isNew)
            {
                using (StreamReader reader = new StreamReader(typeof(StandInConnection).Assembly.GetManifestResourceStream("schema.sql")))
                    Run(reader.ReadToEnd());
                string seed = Path.Combine(folder, catalog + ".sql");
                if (File.Exists(seed))
                    Run(File.ReadAllText(seed));
            }
        }

        private void Run(string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, Inner))
                cmd.ExecuteNonQuery();
        }

        public override void Close() { Inner.Close(); }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        /// <summary>
        /// The isolation level is ignored here, unlike SqlConnection, which begins the transaction
        /// at the level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(); }
        protected override DbCommand CreateDbCommand() { return new StandInCommand(Inner.CreateCommand()) { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    sealed class StandInCommand : DbCommand
    {
        /// <summary>
        /// The procedures the program calls, written from their callers; their arguments are
        /// bound in order as @0, @1...
        /// </summary>
        private static readonly Dictionary<string, string> Procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "pr_ipad_pos_branchinfo", "select branch_no, branch_name from t_bd_branch_info order by branch_no" },
            { "pr_ipad_pos_pos_setup", "select posId as pos_id from t_sys_pos_status where branch_no = @0 order by posId" },
            { "pr_ipad_pos_operinfo", "select oper_id, oper_name from t_sys_operator where branch_no = @0 order by oper_id" },
            { "pr_ipad_pos_selectpluitem", @"select i.item_no, i.item_subno, i.item_name, i.sale_price, i.vip_price, i.unit_no, i.item_size, i.item_rem,
                i.item_brand, b.code_name as item_brandname, i.item_clsno, c.item_clsname, i.main_supcust, s.sup_name
                from t_bd_item_info i
                left join t_bd_item_cls c on c.item_clsno = i.item_clsno
                left join t_bd_base_code b on b.type_no = 'PP' and b.code_id = i.item_brand
                left join t_bd_supcust_info s on s.supcust_no = i.main_supcust
                where ifnull(i.item_clsno, '') like @0 and ifnull(i.item_brand, '') like @1 and ifnull(i.main_supcust, '') like @2
                and (i.item_no like @3 or ifnull(i.item_subno, '') like @3 or i.item_name like @3 or ifnull(i.item_rem, '') like @3
                    or ifnull(i.item_size, '') like @3 or ifnull(b.code_name, '') like @3 or ifnull(c.item_clsname, '') like @3 or ifnull(s.sup_name, '') like @3)
                order by i.item_no" },
            { "pr_ipad_pos_getPluitem", @"select k.item_no, i.item_name, k.memo from t_ipad_pos_plukey k
                left join t_bd_item_info i on i.item_no = k.item_no
                where k.branch_no = @0 and k.pos_id = @1 order by k.flow_id" },
        };

        private readonly SqliteCommand _inner;
        private StandInConnection _connection;

        public StandInCommand(SqliteCommand inner) { _inner = inner; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return _inner.CommandTimeout; } set { _inner.CommandTimeout = value; } }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return _inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return _inner.Transaction; } set { _inner.Transaction = (SqliteTransaction)value; } }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (StandInConnection)value; _inner.Connection = _connection == null ? null : _connection.Inner; }
        }

        /// <summary>
        /// T-SQL to SQLite: exec of a known procedure, "top n" as "limit n", getdate(), isnull
        /// and @@VERSION.
        /// </summary>
        internal static string Translate(string sql)
        {
            Match exec = Regex.Match(sql, @"^\s*exec\s+(\w+)", RegexOptions.IgnoreCase);
            // Only names in Procedures are known; any other throws KeyNotFoundException, where SQL
            // Server reports an unknown procedure as a SqlException, and the text after the name
            // is dropped, so the body relies on the command's own @0, @1 parameters.
            if (exec.Success)
                return Procedures[exec.Groups[1].Value];
            Match top = Regex.Match(sql, @"\btop\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = sql.Remove(top.Index, top.Length) + " limit " + top.Groups[1].Value;
            sql = Regex.Replace(sql, @"\bgetdate\(\)", "datetime('now', 'localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bisnull\(", "ifnull(", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, "@@VERSION", "sqlite_version()", RegexOptions.IgnoreCase);
        }

        private SqliteCommand Prepared()
        {
            _inner.CommandText = Translate(CommandText);
            return _inner;
        }

        public override int ExecuteNonQuery() { return Prepared().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Prepared().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Prepared().ExecuteReader(behavior); }
        protected override DbParameter CreateDbParameter() { return _inner.CreateParameter(); }
        public override void Cancel() { _inner.Cancel(); }
        /// <summary>
        /// Does nothing here, whereas SqlCommand.Prepare creates a prepared version of the command
        /// on the server.
        /// </summary>
        public override void Prepare() { }
        protected override void Dispose(bool disposing) { if (disposing) _inner.Dispose(); base.Dispose(disposing); }
    }
}
