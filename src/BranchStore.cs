/*
 * The program's data store. Branches, computers, logins, routers, Clickatell accounts and group
 * names are kept in memory; Load replaces them from SQL Server and Save writes the adds, changes
 * and deletes made since in one transaction. Each entity class has a table of its own, named after
 * it, with a column for every settable string or int property, keyed by Id; group names have the
 * table BranchGroup, so an empty group survives a save. Every change raises DirtyChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.Data.SqlClient;

namespace BranchTest
{
    public class BranchStore
    {
        private static readonly Type[] Tables =
            { typeof(Branch), typeof(Computer), typeof(ComputerLogin), typeof(Router), typeof(ClickatellAccount) };
        private static readonly StringComparer NameComparer = StringComparer.OrdinalIgnoreCase;

        private readonly string _connectionString;
        private List<Computer> _computers = new List<Computer>();
        private List<ComputerLogin> _logins = new List<ComputerLogin>();
        private List<Router> _routers = new List<Router>();
        private List<ClickatellAccount> _sms = new List<ClickatellAccount>();
        private List<string> _groups = new List<string>();
        /// <summary>
        /// Records that are in the database as of the last Load or Save: Save inserts the others
        /// and updates only those marked changed.
        /// </summary>
        private HashSet<IEntity> _stored = new HashSet<IEntity>();
        private readonly HashSet<IEntity> _changed = new HashSet<IEntity>();
        private readonly List<IEntity> _deleted = new List<IEntity>();

        public BranchStore(string connectionString)
        {
            _connectionString = connectionString;
            var builder = new SqlConnectionStringBuilder(connectionString);
            ServerDescription = builder.DataSource + " / " + builder.InitialCatalog;
            Branches = new List<Branch>();
        }

        public event EventHandler DirtyChanged;

        public string ServerDescription { get; private set; }

        public bool IsDirty { get; private set; }

        public List<Branch> Branches { get; private set; }

        private IEnumerable<IEntity> All
        {
            get { return Branches.Cast<IEntity>().Concat(_computers).Concat(_logins).Concat(_routers).Concat(_sms); }
        }

        // ----------------------------------------------------------------- database

        /// <summary>
        /// Creates the database (connected to master) and then its tables, each only when missing.
        /// </summary>
        public void EnsureDatabase()
        {
            var builder = new SqlConnectionStringBuilder(_connectionString);
            string database = builder.InitialCatalog;
            builder.InitialCatalog = "master";
            using (var connection = new SqlConnection(builder.ConnectionString))
            {
                connection.Open();
                var command = new SqlCommand("IF DB_ID(@Name) IS NULL CREATE DATABASE " + Quote(database), connection, null);
                command.Parameters.AddWithValue("@Name", database);
                command.ExecuteNonQuery();
            }
            using (var connection = Open())
            {
                foreach (var type in Tables)
                    CreateTable(connection, type.Name, Columns(type).Select(p => Quote(p.Name) +
                        (p.Name == "Id" ? " NVARCHAR(50) NOT NULL PRIMARY KEY" : p.PropertyType == typeof(int) ? " INT NOT NULL" : " NVARCHAR(4000) NULL")));
                CreateTable(connection, "BranchGroup", new[] { "[Name] NVARCHAR(100) NOT NULL PRIMARY KEY" });
            }
        }

        private static void CreateTable(SqlConnection connection, string table, IEnumerable<string> columns)
        {
            new SqlCommand("IF OBJECT_ID(N'dbo." + table + "', N'U') IS NULL CREATE TABLE " + Quote(table) +
                " (" + string.Join(", ", columns) + ")", connection, null).ExecuteNonQuery();
        }

        /// <summary>
        /// Replaces everything in memory with what the database holds; memory is untouched when a
        /// read fails.
        /// </summary>
        public void Load()
        {
            var groups = new List<string>();
            using (var connection = Open())
            {
                var branches = Read<Branch>(connection);
                var computers = Read<Computer>(connection);
                var logins = Read<ComputerLogin>(connection);
                var routers = Read<Router>(connection);
                var sms = Read<ClickatellAccount>(connection);
                using (var reader = new SqlCommand("SELECT [Name] FROM [BranchGroup] ORDER BY [Name]", connection, null).ExecuteReader())
                    while (reader.Read()) groups.Add((string)reader.GetValue(0));
                Branches = branches;
                _computers = computers;
                _logins = logins;
                _routers = routers;
                _sms = sms;
                _groups = groups;
            }
            _stored = new HashSet<IEntity>(All);
            _changed.Clear();
            _deleted.Clear();
            SetDirty(false);
        }

        private static List<T> Read<T>(SqlConnection connection) where T : IEntity, new()
        {
            var columns = Columns(typeof(T));
            var list = new List<T>();
            string sql = "SELECT " + string.Join(", ", columns.Select(p => Quote(p.Name))) + " FROM " + Quote(typeof(T).Name) + " ORDER BY [Name]";
            using (var reader = new SqlCommand(sql, connection, null).ExecuteReader())
                while (reader.Read())
                {
                    var item = new T();
                    for (int i = 0; i < columns.Length; i++) Set(item, columns[i], reader.GetValue(i));
                    list.Add(item);
                }
            return list;
        }

        /// <summary>
        /// Writes every change since the last Load or Save in one transaction. On failure the
        /// transaction is rolled back, the exception goes to the caller and the changes stay.
        /// </summary>
        public void Save()
        {
            var all = All.ToList();
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var entity in _deleted)
                {
                    var command = new SqlCommand("DELETE FROM " + Quote(entity.GetType().Name) + " WHERE [Id] = @Id", connection, transaction);
                    command.Parameters.AddWithValue("@Id", entity.Id);
                    command.ExecuteNonQuery();
                }
                foreach (var entity in all.Where(e => !_stored.Contains(e) || _changed.Contains(e)))
                    Write(connection, transaction, entity, _stored.Contains(entity));
                new SqlCommand("DELETE FROM [BranchGroup]", connection, transaction).ExecuteNonQuery();
                foreach (var group in _groups)
                {
                    var command = new SqlCommand("INSERT INTO [BranchGroup] ([Name]) VALUES (@Name)", connection, transaction);
                    command.Parameters.AddWithValue("@Name", group);
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            _stored = new HashSet<IEntity>(all);
            _changed.Clear();
            _deleted.Clear();
            SetDirty(false);
        }

        private static void Write(SqlConnection connection, SqlTransaction transaction, IEntity entity, bool update)
        {
            var columns = Columns(entity.GetType());
            string table = Quote(entity.GetType().Name);
            string sql = update
                ? "UPDATE " + table + " SET " + string.Join(", ", columns.Skip(1).Select(p => Quote(p.Name) + " = @" + p.Name)) + " WHERE [Id] = @Id"
                : "INSERT INTO " + table + " (" + string.Join(", ", columns.Select(p => Quote(p.Name))) + ") VALUES (" +
                  string.Join(", ", columns.Select(p => "@" + p.Name)) + ")";
            var command = new SqlCommand(sql, connection, transaction);
            foreach (var p in columns) command.Parameters.AddWithValue("@" + p.Name, p.GetValue(entity) ?? DBNull.Value);
            command.ExecuteNonQuery();
        }

        private SqlConnection Open()
        {
            var connection = new SqlConnection(_connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// The stored properties of an entity class: every settable string or int property, Id first.
        /// </summary>
        private static PropertyInfo[] Columns(Type type)
        {
            return type.GetProperties()
                .Where(p => p.CanWrite && (p.PropertyType == typeof(string) || p.PropertyType == typeof(int)))
                .OrderBy(p => p.Name != "Id").ToArray();
        }

        /// <summary>
        /// A NULL leaves the property at the value its constructor gave it.
        /// </summary>
        private static void Set(object item, PropertyInfo property, object value)
        {
            if (!(value is DBNull)) property.SetValue(item, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
        }

        private static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        // ----------------------------------------------------------------- records

        public IEnumerable<Computer> ComputersOf(Branch branch)
        {
            return _computers.Where(c => c.BranchId == branch.Id);
        }

        public IEnumerable<Router> RoutersOf(Branch branch)
        {
            return _routers.Where(r => r.BranchId == branch.Id);
        }

        public IEnumerable<ClickatellAccount> ClickatellOf(Branch branch)
        {
            return _sms.Where(a => a.BranchId == branch.Id);
        }

        public IEnumerable<ComputerLogin> LoginsOf(Computer computer)
        {
            return _logins.Where(l => l.ComputerId == computer.Id);
        }

        /// <summary>
        /// A row per computer, in branch order, and one computer-less row for a branch with none.
        /// </summary>
        public List<ComputerRow> BuildRows()
        {
            var rows = new List<ComputerRow>();
            foreach (var branch in Branches)
            {
                var computers = ComputersOf(branch).ToList();
                if (computers.Count == 0) rows.Add(new ComputerRow(branch, null));
                rows.AddRange(computers.Select(c => new ComputerRow(branch, c)));
            }
            return rows;
        }

        public void Add(Branch branch)
        {
            Branches.Add(branch);
            Changed();
        }

        public void Add(Computer computer)
        {
            _computers.Add(computer);
            Changed();
        }

        public void Add(ComputerLogin login)
        {
            _logins.Add(login);
            Changed();
        }

        public void Add(Router router)
        {
            _routers.Add(router);
            Changed();
        }

        public void Add(ClickatellAccount account)
        {
            _sms.Add(account);
            Changed();
        }

        public void MarkChanged(IEntity entity)
        {
            _changed.Add(entity);
            Changed();
        }

        public void Delete(Branch branch)
        {
            foreach (var computer in ComputersOf(branch)) Remove(_logins, LoginsOf(computer));
            Remove(_computers, ComputersOf(branch));
            Remove(_routers, RoutersOf(branch));
            Remove(_sms, ClickatellOf(branch));
            Remove(Branches, new[] { branch });
            Changed();
        }

        public void Delete(Computer computer)
        {
            Remove(_logins, LoginsOf(computer));
            Remove(_computers, new[] { computer });
            Changed();
        }

        public void Delete(ComputerLogin login)
        {
            Remove(_logins, new[] { login });
            Changed();
        }

        public void Delete(Router router)
        {
            Remove(_routers, new[] { router });
            Changed();
        }

        public void Delete(ClickatellAccount account)
        {
            Remove(_sms, new[] { account });
            Changed();
        }

        private void Remove<T>(List<T> list, IEnumerable<T> items) where T : IEntity
        {
            foreach (var item in items.ToList())
            {
                list.Remove(item);
                _changed.Remove(item);
                if (_stored.Contains(item)) _deleted.Add(item);
            }
        }

        /// <summary>
        /// A new computer in target with the source's fields and the new name, and copies of the
        /// source's logins when asked.
        /// </summary>
        public Computer CopyComputer(Computer source, Branch target, string newName, bool includeLogins)
        {
            AddIfNew(target);
            var copy = Copy(source);
            copy.BranchId = target.Id;
            copy.Name = newName;
            _computers.Add(copy);
            if (includeLogins)
                foreach (var login in LoginsOf(source).ToList())
                {
                    var loginCopy = Copy(login);
                    loginCopy.ComputerId = copy.Id;
                    _logins.Add(loginCopy);
                }
            Changed();
            return copy;
        }

        /// <summary>
        /// Moves the computer itself; its logins follow through their ComputerId.
        /// </summary>
        public void MoveComputer(Computer computer, Branch target, string newName)
        {
            AddIfNew(target);
            computer.BranchId = target.Id;
            computer.Name = newName;
            MarkChanged(computer);
        }

        private void AddIfNew(Branch branch)
        {
            if (!Branches.Contains(branch)) Branches.Add(branch);
        }

        private static T Copy<T>(T source) where T : IEntity, new()
        {
            var copy = new T();
            foreach (var p in Columns(typeof(T)).Skip(1)) p.SetValue(copy, p.GetValue(source));
            return copy;
        }

        // ----------------------------------------------------------------- groups

        private static string GroupOf(string group)
        {
            return string.IsNullOrWhiteSpace(group) ? Branch.DefaultGroup : group.Trim();
        }

        /// <summary>
        /// Stored groups and the groups branches use, trimmed, blank as Other, case-insensitively
        /// distinct and sorted; Other is always there.
        /// </summary>
        public List<string> GroupNames()
        {
            return new[] { Branch.DefaultGroup }.Concat(_groups).Concat(Branches.Select(b => b.Group)).Select(GroupOf)
                .Distinct(NameComparer).OrderBy(g => g, NameComparer).ToList();
        }

        public bool GroupExists(string name)
        {
            return GroupNames().Contains(GroupOf(name), NameComparer);
        }

        public void AddGroup(string name)
        {
            if (_groups.Contains(GroupOf(name), NameComparer)) return;
            _groups.Add(GroupOf(name));
            Changed();
        }

        /// <summary>
        /// Moves the old group's branches to the new name, which merges them into that group when
        /// it already exists; returns how many branches moved.
        /// </summary>
        public int RenameGroup(string oldName, string newName)
        {
            int moved = MoveBranches(oldName, GroupOf(newName));
            _groups.RemoveAll(g => NameComparer.Equals(g, GroupOf(oldName)));
            if (!_groups.Contains(GroupOf(newName), NameComparer)) _groups.Add(GroupOf(newName));
            Changed();
            return moved;
        }

        /// <summary>
        /// Removes the group and returns how many of its branches moved to Other.
        /// </summary>
        public int DeleteGroup(string name)
        {
            int moved = MoveBranches(name, Branch.DefaultGroup);
            _groups.RemoveAll(g => NameComparer.Equals(g, GroupOf(name)));
            Changed();
            return moved;
        }

        private int MoveBranches(string from, string to)
        {
            var branches = Branches.Where(b => NameComparer.Equals(GroupOf(b.Group), GroupOf(from))).ToList();
            foreach (var branch in branches)
            {
                branch.Group = to;
                _changed.Add(branch);
            }
            return branches.Count;
        }

        // ----------------------------------------------------------------- import and tests

        /// <summary>
        /// Reads the older program's data.xml: under the root, one element per record named after
        /// its class, with a child element per property. Records get new ids, and BranchId and
        /// ComputerId are turned into the new ids of the branch or computer they named (ids need
        /// only be unique within a class). Returns the number of computers read; nothing is saved.
        /// </summary>
        public int ImportXml(string path)
        {
            var records = new List<IEntity>();
            var ids = new Dictionary<string, string>();
            foreach (var element in XDocument.Load(path).Root.Elements())
            {
                var type = Tables.FirstOrDefault(t => t.Name == element.Name.LocalName);
                if (type == null) continue;
                var record = (IEntity)Activator.CreateInstance(type);
                foreach (var p in Columns(type).Skip(1))
                {
                    var value = element.Element(p.Name);
                    if (value != null) Set(record, p, value.Value);
                }
                var oldId = element.Element("Id");
                if (oldId != null) ids[type.Name + " " + oldId.Value] = record.Id;
                records.Add(record);
            }
            foreach (var record in records)
                foreach (var link in Columns(record.GetType()).Where(p => p.Name == "BranchId" || p.Name == "ComputerId"))
                    if (ids.TryGetValue(link.Name.Replace("Id", " ") + link.GetValue(record), out string id)) link.SetValue(record, id);
            foreach (var record in records) ListOf(record).Add(record);
            Changed();
            return records.Count(r => r is Computer);
        }

        private IList ListOf(IEntity record)
        {
            if (record is Branch) return Branches;
            if (record is Computer) return _computers;
            if (record is ComputerLogin) return _logins;
            if (record is Router) return _routers;
            return _sms;
        }

        /// <summary>
        /// Tests every branch at the same time, each on a thread of its own, calls tested as each
        /// result lands and completes when all have.
        /// </summary>
        public static Task TestAllAsync(IEnumerable<Branch> branches, Action<Branch> tested)
        {
            return Task.WhenAll(branches.Select(b => Task.Factory.StartNew(() =>
            {
                b.TestConnection();
                tested(b);
            }, TaskCreationOptions.LongRunning)));
        }

        private void Changed()
        {
            SetDirty(true);
        }

        private void SetDirty(bool dirty)
        {
            IsDirty = dirty;
            DirtyChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
