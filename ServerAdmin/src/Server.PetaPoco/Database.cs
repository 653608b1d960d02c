/*
 * Wraps one ADO.NET connection, opened in the constructor from a factory chosen by provider name,
 * and runs SQL whose @0, @1... placeholders are bound from the argument list. Every Execute,
 * ExecuteScalar and Fill call builds its command through CreateCommand, which attaches the current
 * transaction when BeginTransaction has been called. CompleteTransaction commits it; Dispose rolls
 * back a transaction still open and then releases the connection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Server.PetaPoco
{
    /// <summary>
    /// 数据库访问：按提供程序名称打开连接，SQL 中的 @0、@1... 依次绑定参数，@@ 表示字面的 @
    /// </summary>
    public class Database : IDisposable
    {
        private readonly DbProviderFactory _factory;
        private DbConnection _connection;
        private DbTransaction _transaction;

        public bool EnableAutoSelect { get; set; }

        public Database(string connectionString, string providerName)
        {
            _factory = GetFactory(providerName);
            _connection = _factory.CreateConnection();
            _connection.ConnectionString = connectionString;
            // Opening here means a bad connection string or unreachable database throws from the
            // constructor.
            _connection.Open();
        }

        /// <summary>
        /// 配置文件 system.data 中为该名称登记的提供程序优先，否则用框架自带的
        /// </summary>
        private static DbProviderFactory GetFactory(string providerName)
        {
            DataSet config = ConfigurationManager.GetSection("system.data") as DataSet;
            if (config != null && config.Tables.Contains("DbProviderFactories"))
            {
                foreach (DataRow row in config.Tables["DbProviderFactories"].Rows)
                {
                    // A row matched case-insensitively on InvariantName is handed whole to
                    // GetFactory(DataRow), which loads the type the row names, so configuration
                    // can put another factory in place of a built-in provider.
                    if (string.Equals(row["InvariantName"] as string, providerName, StringComparison.OrdinalIgnoreCase))
                        return DbProviderFactories.GetFactory(row);
                }
            }
            return DbProviderFactories.GetFactory(providerName);
        }

        public void BeginTransaction()
        {
            _transaction = _connection.BeginTransaction();
        }

        public void CompleteTransaction()
        {
            // Needs a prior BeginTransaction; clearing the field keeps Dispose from rolling back a
            // transaction already committed.
            _transaction.Commit();
            _transaction = null;
        }

        public int Execute(string sql, params object[] args)
        {
            using (DbCommand cmd = CreateCommand(sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public T ExecuteScalar<T>(string sql, params object[] args)
        {
            using (DbCommand cmd = CreateCommand(sql, args))
            {
                object value = cmd.ExecuteScalar();
                // Null comes back when the query has no rows and DBNull when the first cell is
                // null; both give default(T), such as 0 for int or null for int?.
                if (value == null || value is DBNull)
                    return default(T);
                // Convert.ChangeType cannot target Nullable<T>, so for int? a long 5 is converted
                // to int 5 and then boxed as int?.
                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)Convert.ChangeType(value, type);
            }
        }

        public DataSet FillDataSet(string sql, params object[] args)
        {
            DataSet ds = new DataSet();
            using (DbCommand cmd = CreateCommand(sql, args))
            using (DbDataAdapter adapter = _factory.CreateDataAdapter())
            {
                adapter.SelectCommand = cmd;
                adapter.Fill(ds);
            }
            return ds;
        }

        public DataTable FillDataTable(string sql, params object[] args)
        {
            DataSet ds = FillDataSet(sql, args);
            // A batch with no result set gives an empty table rather than null; further result
            // sets are dropped.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        private DbCommand CreateCommand(string sql, object[] args)
        {
            DbCommand cmd = _connection.CreateCommand();
            cmd.Transaction = _transaction;
            // Placeholders are renumbered in order of appearance, one parameter per occurrence:
            // "b=@1 and a=@0" with args ("A", "B") becomes "b=@0 and a=@1" with @0 = "B" and @1 =
            // "A". A null argument binds DBNull, and an index past the end of args throws
            // IndexOutOfRangeException.
            cmd.CommandText = Regex.Replace(sql, @"@@|@(\d+)", m =>
            {
                if (m.Value == "@@")
                    return "@";
                DbParameter parameter = cmd.CreateParameter();
                parameter.ParameterName = "@" + cmd.Parameters.Count;
                parameter.Value = args[int.Parse(m.Groups[1].Value)] ?? DBNull.Value;
                cmd.Parameters.Add(parameter);
                return parameter.ParameterName;
            });
            return cmd;
        }

        /// <summary>
        /// 未完成的事务在释放时回滚
        /// </summary>
        public void Dispose()
        {
            if (_transaction != null)
            {
                _transaction.Rollback();
                _transaction = null;
            }
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }
    }
}
