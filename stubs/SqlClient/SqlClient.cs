// Stand-in for SQL Server's client (Microsoft.Data.SqlClient): one SQLite file per database, through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
    /// <summary>
    /// Reads the two keywords the stand-in needs; every other keyword is kept but ignored.
    /// </summary>
    public sealed class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string DataSource
        {
            get { return TryGetValue("Data Source", out object v) ? (string)v : string.Empty; }
            set { this["Data Source"] = value; }
        }

        public string InitialCatalog
        {
            get { return TryGetValue("Initial Catalog", out object v) ? (string)v : string.Empty; }
            set { this["Initial Catalog"] = value; }
        }
    }

    /// <summary>
    /// The "server" is a folder: Data Source when it is a rooted path, else a folder named after it
    /// under the user's application data. Each database is the file &lt;database&gt;.sqlite in it;
    /// opening a database other than master fails when its file is missing, as on SQL Server.
    /// </summary>
    public sealed class SqlConnection : IDisposable
    {
        private readonly string _folder;
        private readonly string _database;
        internal SqliteConnection Inner;

        public SqlConnection(string connectionString)
        {
            var builder = new SqlConnectionStringBuilder(connectionString);
            string source = builder.DataSource;
            _folder = Path.IsPathRooted(source) ? source
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SqlServerStandIn",
                    string.Join("_", source.Split(Path.GetInvalidFileNameChars())));
            _database = builder.InitialCatalog.Length == 0 ? "master" : builder.InitialCatalog;
        }

        internal string FileOf(string database)
        {
            return Path.Combine(_folder, database + ".sqlite");
        }

        public void Open()
        {
            Directory.CreateDirectory(_folder);
            var builder = new SqliteConnectionStringBuilder { DataSource = FileOf(_database) };
            builder.FailIfMissing = !string.Equals(_database, "master", StringComparison.OrdinalIgnoreCase);
            Inner = new SqliteConnection(builder.ConnectionString);
            Inner.Open();
        }

        public SqlTransaction BeginTransaction()
        {
            return new SqlTransaction(Inner.BeginTransaction());
        }

        public void Dispose()
        {
            Inner?.Dispose();
        }
    }

    public sealed class SqlTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;

        internal SqlTransaction(SqliteTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        /// <summary>
        /// Rolls back when Commit was not called.
        /// </summary>
        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public sealed class SqlParameterCollection
    {
        internal readonly List<KeyValuePair<string, object>> Items = new List<KeyValuePair<string, object>>();

        public void AddWithValue(string parameterName, object value)
        {
            Items.Add(new KeyValuePair<string, object>(parameterName, value));
        }
    }

    /// <summary>
    /// Passes T-SQL to SQLite as it is, except the two forms SQLite lacks: "IF DB_ID(...) IS NULL
    /// CREATE DATABASE [name]" creates the database's file, and "IF OBJECT_ID(...) IS NULL CREATE
    /// TABLE" becomes "CREATE TABLE IF NOT EXISTS".
    /// </summary>
    public sealed class SqlCommand
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly Regex CreateDatabase =
            new Regex(@"^\s*IF\s+DB_ID\s*\(.*?\)\s+IS\s+NULL\s+CREATE\s+DATABASE\s+\[((?:[^\]]|\]\])+)\]\s*$", Options);
        private static readonly Regex CreateTable =
            new Regex(@"^\s*IF\s+OBJECT_ID\s*\(.*?\)\s+IS\s+NULL\s+CREATE\s+TABLE\b", Options);

        private readonly string _text;
        private readonly SqlConnection _connection;
        private readonly SqlTransaction _transaction;

        public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction)
        {
            _text = cmdText;
            _connection = connection;
            _transaction = transaction;
        }

        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public int ExecuteNonQuery()
        {
            var database = CreateDatabase.Match(_text);
            if (database.Success)
            {
                string file = _connection.FileOf(database.Groups[1].Value.Replace("]]", "]"));
                if (!File.Exists(file)) SqliteConnection.CreateFile(file);
                return -1;
            }
            using (var command = Translate())
                return command.ExecuteNonQuery();
        }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(Translate().ExecuteReader());
        }

        private SqliteCommand Translate()
        {
            var command = _connection.Inner.CreateCommand();
            command.CommandText = CreateTable.Replace(_text, "CREATE TABLE IF NOT EXISTS");
            command.Transaction = _transaction?.Inner;
            foreach (var p in Parameters.Items) command.Parameters.AddWithValue(p.Key, p.Value);
            return command;
        }
    }

    public sealed class SqlDataReader : IDisposable
    {
        private readonly SqliteDataReader _inner;

        internal SqlDataReader(SqliteDataReader inner)
        {
            _inner = inner;
        }

        public bool Read()
        {
            return _inner.Read();
        }

        public object GetValue(int i)
        {
            return _inner.GetValue(i);
        }

        public void Dispose()
        {
            _inner.Dispose();
        }
    }
}
