using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Xunit;

namespace BranchTest.Tests
{
    /// <summary>
    /// Each test gets a database of its own in a fresh temp folder, through the SqlClient stand-in.
    /// </summary>
    public class BranchStoreTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test its own folder, so tests running side by side never share a
        /// database file.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "BranchStoreTests", Guid.NewGuid().ToString("N"));
        private readonly string _connection;
        private readonly BranchStore _store;

        public BranchStoreTests()
        {
            _connection = "Data Source=" + _folder + ";Initial Catalog=BranchSupport;Integrated Security=True";
            _store = new BranchStore(_connection);
            _store.EnsureDatabase();
            _store.Load();
        }

        public void Dispose()
        {
            // Recursive, so it also removes the database file and the XML written by the import
            // test.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// A second store over the same database, used to check what actually reached the file
        /// rather than what the test's store holds in memory.
        /// </summary>
        private BranchStore Reloaded()
        {
            var store = new BranchStore(_connection);
            store.Load();
            return store;
        }

        private Branch AddBranch(string name, string group = "Other")
        {
            var branch = new Branch { Name = name, Group = group };
            _store.Add(branch);
            return branch;
        }

        /// <summary>
        /// The logins read computer.Id right after Add, so this relies on Add giving the computer
        /// its Id; they are named login0 up to login(logins - 1).
        /// </summary>
        private Computer AddComputer(Branch branch, string name, int logins = 0)
        {
            var computer = new Computer { BranchId = branch.Id, Name = name, Ip = "10.0.0.1" };
            _store.Add(computer);
            for (int i = 0; i < logins; i++) _store.Add(new ComputerLogin { ComputerId = computer.Id, Name = "login" + i });
            return computer;
        }

        /// <summary>
        /// Gives the first column of the first row, or null when there are no rows, over a
        /// connection of its own with no transaction, bypassing the store.
        /// </summary>
        private object Sql(string sql)
        {
            using (var connection = new SqlConnection(_connection))
            {
                connection.Open();
                using (var reader = new SqlCommand(sql, connection, null).ExecuteReader())
                    return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        private int Count(string table)
        {
            // Convert.ToInt32 accepts whatever integer type the reader gives for COUNT(*).
            return Convert.ToInt32(Sql("SELECT COUNT(*) FROM " + table));
        }

        [Fact]
        public void SaveAndLoadRoundTripAddsEditsAndDeletes()
        {
            var branch = AddBranch("Main", "North");
            var computer = AddComputer(branch, "PC1", 1);
            var router = new Router { BranchId = branch.Id, Name = "R1" };
            _store.Add(router);
            _store.Add(new ClickatellAccount { BranchId = branch.Id, UserName = "sms" });
            _store.Save();
            Assert.False(_store.IsDirty);

            branch.Port = 5900;
            _store.MarkChanged(branch);
            computer.Ip = "10.0.0.9";
            _store.MarkChanged(computer);
            _store.Delete(_store.LoginsOf(computer).Single());
            _store.Delete(router);
            _store.Save();
            // Calling EnsureDatabase on a database that already exists must keep the saved rows,
            // which the reload below checks.
            _store.EnsureDatabase();

            var again = Reloaded();
            var b = again.Branches.Single();
            Assert.Equal(new object[] { branch.Id, "Main", "North", 5900 }, new object[] { b.Id, b.Name, b.Group, b.Port });
            var c = again.ComputersOf(b).Single();
            Assert.Equal(new[] { "PC1", "10.0.0.9" }, new[] { c.Name, c.Ip });
            Assert.Empty(again.LoginsOf(c));
            Assert.Empty(again.RoutersOf(b));
            Assert.Equal("sms", again.ClickatellOf(b).Single().UserName);

            // Load throws away the unsaved branch and clears the dirty flag, leaving only the one
            // saved branch.
            AddBranch("Unsaved");
            _store.Load();
            Assert.Single(_store.Branches);
            Assert.False(_store.IsDirty);
        }

        [Fact]
        public void FailedSaveRollsBackAndKeepsChanges()
        {
            AddComputer(AddBranch("Main"), "PC1");
            // Dropping the table makes the computer insert fail partway through Save.
            Sql("DROP TABLE [Computer]");

            Assert.ThrowsAny<Exception>(() => _store.Save());
            Assert.True(_store.IsDirty);
            Assert.Single(_store.ComputersOf(_store.Branches.Single()));
            // EnsureDatabase recreates the dropped table, so the retried Save below succeeds with
            // the changes kept in memory.
            _store.EnsureDatabase();
            // Not even the branch reached the database, so its insert was rolled back together
            // with the failed computer insert.
            Assert.Empty(Reloaded().Branches);

            _store.Save();
            var again = Reloaded();
            Assert.Single(again.ComputersOf(again.Branches.Single()));
        }

        [Fact]
        public void BuildRowsGivesComputerlessRowToEmptyBranch()
        {
            var full = AddBranch("Full");
            AddComputer(full, "PC1");
            AddComputer(full, "PC2");
            var empty = AddBranch("Empty");

            var rows = _store.BuildRows();
            // The branch with no computers still gives a row, with an empty computer name, after
            // the two rows of Full.
            Assert.Equal(new[] { "PC1", "PC2", "" }, rows.Select(r => r.Computer));
            Assert.False(rows.Single(r => r.BranchItem == empty).HasComputer);
        }

        [Fact]
        public void DeletesCascade()
        {
            var branch = AddBranch("Main");
            var pc1 = AddComputer(branch, "PC1", 2);
            AddComputer(branch, "PC2", 1);
            _store.Add(new Router { BranchId = branch.Id });
            _store.Add(new ClickatellAccount { BranchId = branch.Id });
            AddComputer(AddBranch("Kept"), "PC3", 1);
            _store.Save();

            _store.Delete(pc1);
            // Deleting a computer also removes its logins from memory, and deleting a branch
            // removes its computers, routers and accounts.
            Assert.Empty(_store.LoginsOf(pc1));
            _store.Delete(branch);
            Assert.Empty(_store.ComputersOf(branch));
            Assert.Empty(_store.RoutersOf(branch));
            Assert.Empty(_store.ClickatellOf(branch));
            _store.Save();

            Assert.Equal("Kept", Reloaded().Branches.Single().Name);
            // Only PC3 and its one login remain; the deleted branch's router and account are gone
            // from the file.
            Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { "Computer", "ComputerLogin", "Router", "ClickatellAccount" }.Select(Count));
        }

        [Fact]
        public void GroupNamesAreTrimmedDistinctSortedWithOther()
        {
            AddBranch("A", " North ");
            AddBranch("B", "north");
            AddBranch("C", "  ");
            _store.AddGroup("East");

            // " North " is trimmed and "north" merges with it regardless of case; the blank group
            // "  " counts as Other; the empty group East is listed; the names are sorted.
            Assert.Equal(new[] { "East", "North", "Other" }, _store.GroupNames());
            // GroupExists also trims and ignores case.
            Assert.True(_store.GroupExists(" EAST "));
            Assert.False(_store.GroupExists("West"));
        }

        [Fact]
        public void RenameOntoExistingGroupMerges()
        {
            AddBranch("A", "North");
            AddBranch("B", "north ");
            AddBranch("C", "South");

            // "North" and "north " both match, so 2 branches move; C, already in South, is not
            // counted.
            Assert.Equal(2, _store.RenameGroup("North", "South"));
            Assert.Equal(new[] { "Other", "South" }, _store.GroupNames());
            Assert.All(_store.Branches, b => Assert.Equal("South", b.Group));
        }

        [Fact]
        public void DeleteGroupMovesBranchesToOther()
        {
            _store.AddGroup("North");
            AddBranch("A", "North");
            AddBranch("B", "South");

            // The match ignores case; the one branch in North goes to Other and the group North
            // disappears.
            Assert.Equal(1, _store.DeleteGroup("north"));
            Assert.Equal(new[] { "Other", "South" }, _store.GroupNames());
            Assert.Equal("Other", _store.Branches[0].Group);
        }

        [Fact]
        public void EmptyGroupSurvivesSave()
        {
            _store.AddGroup("Empty");
            _store.Save();
            // A group with no branches is stored too, so it survives a reload.
            Assert.Contains("Empty", Reloaded().GroupNames());
        }

        [Fact]
        public void CopyComputerCopiesFieldsAndLoginsWhenAsked()
        {
            var source = AddComputer(AddBranch("From"), "PC1", 2);
            var target = AddBranch("To");

            var withLogins = _store.CopyComputer(source, target, "PC1 copy", true);
            var without = _store.CopyComputer(source, target, "PC1 bare", false);

            Assert.NotEqual(source.Id, withLogins.Id);
            // The copies keep their order of creation; the source keeps its Id, name and two
            // logins.
            Assert.Equal(new[] { "PC1 copy", "PC1 bare" }, _store.ComputersOf(target).Select(c => c.Name));
            Assert.Equal(source.Ip, withLogins.Ip);
            Assert.Equal(new[] { "login0", "login1" }, _store.LoginsOf(withLogins).Select(l => l.Name));
            Assert.Empty(_store.LoginsOf(without));
            Assert.Equal(2, _store.LoginsOf(source).Count());
            Assert.Equal("PC1", source.Name);
        }

        [Fact]
        public void MoveComputerToNewBranchTakesLogins()
        {
            var from = AddBranch("From");
            var computer = AddComputer(from, "PC1", 2);
            _store.Save();
            // The target branch is never added to the store, yet after the reload it exists, so
            // MoveComputer must take care of adding it.
            var target = new Branch { Name = "New", Group = "East" };

            _store.MoveComputer(computer, target, "PC9");
            _store.Save();

            var again = Reloaded();
            Assert.Empty(again.ComputersOf(again.Branches.Single(b => b.Name == "From")));
            var moved = again.ComputersOf(again.Branches.Single(b => b.Name == "New")).Single();
            // The moved computer keeps its Id, takes the new name, and brings its two logins
            // along.
            Assert.Equal(new[] { computer.Id, "PC9" }, new[] { moved.Id, moved.Name });
            Assert.Equal(2, again.LoginsOf(moved).Count());
        }

        [Fact]
        public void ImportXmlReadsRecordsLinkedByIdsWithoutSaving()
        {
            string file = Path.Combine(_folder, "data.xml");
            File.WriteAllText(file, @"<NewDataSet>
  <Branch><Id>1</Id><Group>North</Group><Name>Main</Name><Port>5900</Port></Branch>
  <Computer><Id>1</Id><BranchId>1</BranchId><Name>PC1</Name><TeamViewerId>123456789</TeamViewerId></Computer>
  <Computer><Id>2</Id><BranchId>1</BranchId><Name>PC2</Name></Computer>
  <ComputerLogin><Id>1</Id><ComputerId>2</ComputerId><UserName>admin</UserName></ComputerLogin>
  <Router><Id>1</Id><BranchId>1</BranchId><Ip>10.0.0.1</Ip></Router>
  <ClickatellAccount><Id>1</Id><BranchId>1</BranchId><ApiId>42</ApiId></ClickatellAccount>
</NewDataSet>");

            // The records are linked by the Ids in the file: the login belongs to PC2 and the
            // router and account to the branch. The file holds one branch and two computers, and
            // the call returns 2.
            Assert.Equal(2, _store.ImportXml(file));
            Assert.True(_store.IsDirty);
            var branch = _store.Branches.Single();
            Assert.Equal(new object[] { "Main", "North", 5900 }, new object[] { branch.Name, branch.Group, branch.Port });
            var computers = _store.ComputersOf(branch).ToList();
            Assert.Equal("123456789", computers[0].TeamViewerId);
            Assert.Equal("admin", _store.LoginsOf(computers[1]).Single().UserName);
            Assert.Equal("10.0.0.1", _store.RoutersOf(branch).Single().Ip);
            Assert.Equal("42", _store.ClickatellOf(branch).Single().ApiId);
            // The import only marks the store dirty; nothing reaches the database until Save.
            Assert.Empty(Reloaded().Branches);
        }

        [Fact]
        public void EveryChangeRaisesDirtyChanged()
        {
            int raised = 0;
            _store.DirtyChanged += (s, e) => raised++;
            var branch = AddBranch("Main");
            _store.MarkChanged(branch);
            _store.AddGroup("East");
            _store.Delete(branch);
            // Each of the four changes raises the event, even while the store is already dirty, so
            // the event is not raised only when the flag turns on.
            Assert.Equal(4, raised);
            Assert.True(_store.IsDirty);
            _store.Save();
            // Save raises it once more as the dirty flag clears.
            Assert.Equal(5, raised);
            Assert.False(_store.IsDirty);
        }

        [Fact]
        public async Task TestAllAsyncReportsEveryBranch()
        {
            // Port 0 lets the system choose a free port; the listener stays open until
            // TestAllAsync is done, so that branch is reachable.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var online = new Branch { Address = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port };
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            // This listener is stopped right away, so nothing is listening on its port and
            // connecting to that branch fails.
            var offline = new Branch { Address = "127.0.0.1", Port = ((IPEndPoint)closed.LocalEndpoint).Port };
            closed.Stop();
            // A concurrent bag, in case the callback is called from more than one thread.
            var tested = new System.Collections.Concurrent.ConcurrentBag<Branch>();

            await BranchStore.TestAllAsync(new[] { online, offline }, tested.Add);
            listener.Stop();

            Assert.Equal(2, tested.Count);
            Assert.Equal(ConnectionStatus.Online, online.Status);
            Assert.Equal(ConnectionStatus.Offline, offline.Status);
        }
    }
}
