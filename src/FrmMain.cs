/*
 * Handles the main window's actions. A screenshot is turned into text, remote IDs are pulled out
 * of it, and each ID is looked up in turn; an image can also arrive by drag and drop. The ribbon
 * actions add, copy, move and delete branches, computers and groups in _store, then call BindRows
 * to rebuild the grid, passing the item to land on or null. Nothing reaches SQL Server until
 * SaveChanges runs. The update check downloads a setup file, puts its path in _updateSetup and
 * closes the form. Connection tests mark branches as Testing first and repaint the grid as each
 * result arrives.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace BranchTest
{
	public partial class FrmMain : RibbonForm
	{
		// ----------------------------------------------------- find by screenshot

		/// <summary>Read the ID out of that screenshot and find it.</summary>
		async Task FindFromImageAsync(Image image)
		{
			// Declared outside the try so it can be used after it; the catch always returns, so
			// text is assigned whenever the code goes past the try.
			string text;
			try
			{
				// The wait cursor is set back in the finally whether the read succeeds or throws.
				Cursor = Cursors.WaitCursor;
				ShowMessage("Reading the ID off the screenshot...");
				text = await RemoteIds.ReadTextAsync(image);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(this, "Could not read the screenshot.\r\n\r\n" + ex.Message, AppTitle,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally { Cursor = Cursors.Default; }

			// Extract can return several IDs. Each is tried in order, and an empty list means
			// nothing usable was recognised.
			var ids = RemoteIds.Extract(text);
			if (ids.Count == 0)
			{
				// At most 600 characters of the recognised text are shown, with "..." added, so a
				// long result cannot make the dialog huge.
				XtraMessageBox.Show(this,
					"No TeamViewer or AnyDesk ID could be read from that picture.\r\n\r\nText found:\r\n" +
						(text.Length > 600 ? text.Substring(0, 600) + "..." : text),
					AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			foreach (var id in ids)
			{
				// The first ID for which FindById returns true ends the method; later IDs are not
				// tried.
				if (FindById(id, true)) { return; }
			}

			// When no ID matches, the first one is left in the find box, formatted by Pretty.
			beiFindId.EditValue = RemoteIds.Pretty(ids[0]);
			XtraMessageBox.Show(this,
				"The screenshot shows " + string.Join(", ", ids.Select(RemoteIds.Pretty)) + ", but no computer has that ID.\r\n\r\n" +
				"It is a new or changed PC: find it in the list and type the ID into its TeamViewer ID or AnyDesk ID box.",
				AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// ------------------------------------------------------------- drag and drop

		static bool IsImageFile(string path)
		{
			// A missing extension becomes an empty string. Lower-casing lets "Scan.JPG" match
			// ".jpg".
			string ext = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
			return ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".bmp" ||
				ext == ".gif" || ext == ".webp" || ext == ".tif" || ext == ".tiff";
		}

		/// <summary>Copy the image out of the file so the file is not held open while it is read.</summary>
		static Image LoadImage(string path)
		{
			// A GDI+ image from FromStream needs its stream to stay open, so the pixels are copied
			// into a new Bitmap. Both the stream and the decoded image are disposed on leaving,
			// which releases the file.
			using (var stream = File.OpenRead(path))
			using (var image = Image.FromStream(stream))
			{
				return new Bitmap(image);
			}
		}

		/// <summary>The dragged image, if there is one.  Always a throwaway 1x1 bitmap when only asking.</summary>
		static Image DropImage(IDataObject data, bool load)
		{
			// Any exception while reading the drag data or the file gives null, the same as having
			// no image.
			try
			{
				if (data.GetDataPresent(DataFormats.FileDrop))
				{
					// Only the first dropped file with an image extension is used; any others are
					// ignored.
					string path = ((string[])data.GetData(DataFormats.FileDrop)).FirstOrDefault(IsImageFile);
					if (path == null) { return null; }
					// With load false, only the presence of an image is reported, so no file is
					// read.
					return load ? LoadImage(path) : new Bitmap(1, 1);
				}
				if (data.GetDataPresent(DataFormats.Bitmap))
				{
					// A bitmap dragged as data, not as a file, is copied into a new Bitmap when
					// load is true.
					return load ? new Bitmap((Image)data.GetData(DataFormats.Bitmap)) : new Bitmap(1, 1);
				}
			}
			catch (Exception) { }
			return null;
		}

		// ----------------------------------------------------------------- actions

		void bbiNewBranch_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Blank or whitespace input ends the action without adding anything.
			string input = XtraInputBox.Show(this, "Branch name:", "New Branch", string.Empty);
			if (string.IsNullOrWhiteSpace(input)) { return; }

			var cur = CurrentRow;
			// The new branch takes the focused row's group, or "Other" when no row is focused.
			var b = new Branch { Name = input.Trim(), Group = cur == null ? Branch.DefaultGroup : cur.Group };
			_store.Add(b);
			// The new branch is handed to BindRows as the item to land on, then its tab opens with
			// the phone box focused.
			BindRows(b);
			tabDetails.SelectedTabPage = lcgBranch;
			txtBranchTel.Focus();
		}

		void bbiNewComputer_ItemClick(object sender, ItemClickEventArgs e)
		{
			var row = CurrentRow;                  // single source of truth for "which branch do I belong to"
			if (row == null) { return; }

			string input = XtraInputBox.Show(this, "Computer name at " + row.Branch + ":", "New Computer", string.Empty);
			if (string.IsNullOrWhiteSpace(input)) { return; }

			// The computer belongs to the focused row's branch through BranchId.
			var c = new Computer { BranchId = row.BranchItem.Id, Name = input.Trim() };
			_store.Add(c);
			BindRows(c);
			txtTvId.Focus();
		}

		/// <summary>
		/// Copy the selected computer - optionally with its logins - to another branch or group, without disturbing
		/// the original.
		/// </summary>
		void bbiCopyComputerTo_ItemClick(object sender, ItemClickEventArgs e)
		{
			var row = CurrentRow;
			if (row == null || !row.HasComputer) { return; }
			// Commits an edit still open in the grid so the copy is made from what is on screen.
			if (gvMain.FocusedRowModified) { gvMain.UpdateCurrentRow(); }     // pick up any unsaved edit first

			using (var copier = new FrmCopyComputer(_store, row, move: false))
			{
				if (copier.ShowDialog(this) != DialogResult.OK) { return; }
				// A group the dialog marks as new is added to the store before the computer is
				// copied into it.
				if (copier.IsNewGroup) { _store.AddGroup(copier.TargetGroup); }

				// Returns the new computer and leaves the original as it was. Logins go with it
				// only when the dialog asks for them.
				var copy = _store.CopyComputer(row.ComputerItem, copier.TargetBranch, copier.NewName, copier.IncludeLogins);
				BindRows(copy);
				ShowMessage(copy.Name + " copied to " + copier.TargetBranch.Name + " (" + copier.TargetGroup + ")" +
					(copier.IsNewBranch ? " - new branch" : string.Empty) + " - press Save to keep it");
			}
		}

		/// <summary>Move the selected computer - and its logins - to another branch or group.</summary>
		void bbiMoveComputerTo_ItemClick(object sender, ItemClickEventArgs e)
		{
			var row = CurrentRow;
			if (row == null || !row.HasComputer) { return; }
			if (gvMain.FocusedRowModified) { gvMain.UpdateCurrentRow(); }     // the new name may still be being typed

			using (var mover = new FrmCopyComputer(_store, row, move: true))
			{
				if (mover.ShowDialog(this) != DialogResult.OK) { return; }

				// Capture the old branch name before the move is applied.
				var from = row.Branch;
				// The same object is moved, so it is still the item handed to BindRows after
				// MoveComputer.
				var moved = row.ComputerItem;

				// As with a copy, a new group is added before the move.
				if (mover.IsNewGroup) { _store.AddGroup(mover.TargetGroup); }
				_store.MoveComputer(moved, mover.TargetBranch, mover.NewName);
				BindRows(moved);
				ShowMessage(moved.Name + " moved from " + from + " to " + mover.TargetBranch.Name + " (" + mover.TargetGroup + ")" +
					(mover.IsNewBranch ? " - new branch" : string.Empty) + " - press Save to keep it");
			}
		}

		void bbiDeleteComputer_ItemClick(object sender, ItemClickEventArgs e)
		{
			DeleteComputer();
		}

		/// <summary>Delete the selected computer - the same action as the ribbon's Delete Computer.</summary>
		void DeleteComputer()
		{
			var row = CurrentRow;
			if (row == null || !row.HasComputer) { return; }
			// Only Yes goes on. The deletion sits in the store until a save.
			if (XtraMessageBox.Show(this, "Delete computer '" + row.Computer + "' at " + row.Branch + "?\r\n\r\nThis takes effect when you save.",
				AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) { return; }

			// The branch is kept before the computer is deleted so the grid can land on the branch
			// afterwards.
			var branch = row.BranchItem;
			_store.Delete(row.ComputerItem);
			BindRows(branch);
		}

		void bbiDeleteBranch_ItemClick(object sender, ItemClickEventArgs e)
		{
			var row = CurrentRow;
			if (row == null) { return; }
			// The computer count is shown in the confirmation only.
			int computers = _store.ComputersOf(row.BranchItem).Count();
			if (XtraMessageBox.Show(this,
				"Delete branch '" + row.Branch + "' and its " + computers + " computer(s), routers and logins?\r\n\r\n" +
				"This takes effect when you save.", AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) { return; }
			// Rebinds with null because the deleted branch cannot be landed on.
			_store.Delete(row.BranchItem);
			BindRows(null);
		}

		/// <summary>Delete the focused branch when it has no computers on it - its routers and SMS accounts go with it.</summary>
		void bbiDeleteEmptyBranch_ItemClick(object sender, ItemClickEventArgs e)
		{
			var row = CurrentRow;
			if (row == null) { return; }
			var branch = row.BranchItem;
			// A branch that still has computers is refused here; the message points to Delete
			// Branch.
			if (_store.ComputersOf(branch).Any())
			{
				XtraMessageBox.Show(this,
					branch.Name + " still has computers. Use Delete Branch in the ribbon if you really want to delete it.",
					AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			int routers = _store.RoutersOf(branch).Count();
			int sms = _store.ClickatellOf(branch).Count();
			// Builds an optional sentence. With 1 router and 2 SMS accounts it reads "Its 1 router
			// and 2 SMS accounts will be deleted too." A zero count drops its part, and two zeros
			// give an empty string.
			string extra = routers + sms == 0 ? string.Empty :
				"\r\n\r\nIts " + string.Join(" and ", new[]
				{
					routers == 0 ? null : routers + (routers == 1 ? " router" : " routers"),
					sms == 0 ? null : sms + (sms == 1 ? " SMS account" : " SMS accounts"),
				}.Where(x => x != null)) + " will be deleted too.";
			// Button2 makes No the default answer.
			if (XtraMessageBox.Show(this,
				"Delete the empty branch '" + branch.Name + "' (" + row.Group + ")?" + extra + "\r\n\r\nThis takes effect when you save.",
				"Delete Empty Branch", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) { return; }

			_store.Delete(branch);
			BindRows(null);
			ShowMessage("Branch " + branch.Name + " deleted - press Save to keep it");
		}

		// -------------------------------------------------------------- updates

		void bbiCheckUpdates_ItemClick(object sender, ItemClickEventArgs e) { CheckForUpdatesAsync(manual: true); }

		/// <summary>Ask the update feed whether a newer version exists; offer to install it.  Also called from the Check for Updates button.</summary>
		async Task CheckForUpdatesAsync(bool manual)
		{
			// Stops a second check while one is running. The flag is set only after a feed address
			// is known.
			if (_checkingUpdates) { return; }

			// An empty feed address means updates are not set up. Only a manual check says so; an
			// automatic check returns silently.
			string feed = Updater.FeedUrl;
			if (feed.Length == 0)
			{
				if (manual) { XtraMessageBox.Show(this, "Updates are not set up yet.\r\n\r\nPut the web address of version.txt in the UpdateUrl setting in BranchTest.exe.config.", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information); }
				return;
			}

			// The flag and the disabled button are reset in the finally on every way out,
			// including the early returns.
			_checkingUpdates = true;
			bbiCheckUpdates.Enabled = false;
			try
			{
				if (manual) { ShowMessage("Checking for updates..."); }

				UpdateInfo info;
				// A failed check is reported only when the user asked for it.
				try { info = await Updater.CheckAsync(feed); }
				catch (Exception ex)
				{
					if (manual) { XtraMessageBox.Show(this, "Could not check for updates.\r\n\r\n" + ex.Message + "\r\n\r\n" + feed, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
					return;
				}

				// A null result means there is no newer version.
				if (info == null)
				{
					if (manual) { XtraMessageBox.Show(this, "You have the latest version (" + Updater.CurrentVersion + ").", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information); }
					return;
				}

				string question = "Branch Support " + info.Version + " is available (you have " + Updater.CurrentVersion + ")." +
					(info.Notes.Length > 0 ? "\r\n\r\n" + info.Notes : string.Empty) +
					"\r\n\r\nInstall it now? Branch Support will close and start again when the update is done.";
				if (XtraMessageBox.Show(this, question, "Update Available", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}

				string setup;
				// The Progress is created on the form's thread, so each percentage is posted back
				// there and ShowMessage can update the screen.
				try { setup = await Updater.DownloadAsync(info, new Progress<int>(p => ShowMessage("Downloading update... " + p + "%"))); }
				catch (Exception ex)
				{
					XtraMessageBox.Show(this, "Could not download the update.\r\n\r\n" + ex.Message, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// The path is set before Close and cleared again below if the form stays open. It
				// therefore only keeps a value when the close went ahead.
				_updateSetup = setup;
				Close();                               // unsaved changes may still cancel the close
				if (!IsDisposed && Visible)            // the close was cancelled - the update is not installed
				{
					_updateSetup = null;
					ShowMessage("Update not installed - close Branch Support or click Check for Updates to try again");
				}
			}
			finally
			{
				// Also runs after a close that went through, so the button is touched only if the
				// form is not disposed.
				_checkingUpdates = false;
				if (!IsDisposed) { bbiCheckUpdates.Enabled = true; }
			}
		}

		void bbiSave_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (SaveChanges()) { ShowMessage("Saved to SQL Server"); }
		}

		bool SaveChanges()
		{
			// Child grid edits are committed and the focused editor validated so Save writes what
			// is on screen.
			CommitChildGrids();
			Validate();

			try
			{
				Cursor = Cursors.WaitCursor;
				// Returns true only when Save does not throw. On failure the changes stay in the
				// store and on screen.
				_store.Save();
				return true;
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(this, "Saving failed - your changes are still on screen.\r\n\r\n" + ex.Message,
					AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				Cursor = Cursors.Default;
				// The grid is repainted after both success and failure.
				gridMain.Invalidate();
			}
		}

		void bbiReload_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Child grid edits are committed first so IsDirty includes them before asking to
			// discard.
			CommitChildGrids();
			if (_store.IsDirty)
			{
				if (XtraMessageBox.Show(this, "Discard your unsaved changes and reload from SQL Server?", AppTitle,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }
			}

			// Remember where the user was by id - the reload builds new objects.
			var cur = CurrentRow;
			// Keeps the computer's id when the row has a computer, otherwise the branch's id.
			string keepId = cur == null ? null : cur.HasComputer ? cur.ComputerItem.Id : cur.BranchItem.Id;

			// Both owners are reset before loading, the same as after an import.
			_loginsOwner = null;
			_childOwner = null;

			if (!LoadFromDatabase(false)) { return; }   // the message said what broke
			if (keepId != null)
			{
				// && binds tighter than ||, so a row matches if its computer has the id or its
				// branch has the id. For a branch id, the first row of that branch wins.
				var row = ((List<ComputerRow>)bsRows.DataSource).FirstOrDefault(r => r.HasComputer && r.ComputerItem.Id == keepId || r.BranchItem.Id == keepId);
				if (row != null) { BindRows(row.HasComputer ? (object)row.ComputerItem : row.BranchItem); }
			}
			ShowMessage("Reloaded from SQL Server");
		}

		/// <summary>Import the data file of the older Branch Support.</summary>
		void bbiImportXml_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (var dlg = new OpenFileDialog())
			{
				dlg.Title = "Import old Branch Support data";
				dlg.Filter = "Branch Support data (data.xml)|*.xml|All files|*.*";
				// The file dialog opens in the program's own folder.
				dlg.InitialDirectory = Application.StartupPath;
				if (dlg.ShowDialog(this) != DialogResult.OK) { return; }

				ImportXml(dlg.FileName);
			}
		}

		void ImportXml(string path)
		{
			int computers;
			// Returns the number of computers imported; any exception is shown with the file path.
			try { computers = _store.ImportXml(path); }
			catch (Exception ex)
			{
				XtraMessageBox.Show(this, "Could not read " + path + "\r\n\r\n" + ex.Message, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			_loginsOwner = null;
			_childOwner = null;
			BindRows(null);     // the imported data is on screen but not saved yet
			// && means SaveChanges runs only after Yes, and the success message shows only if the
			// save worked.
			if (XtraMessageBox.Show(this, "Imported " + _store.Branches.Count + " branches and " + computers + " computers.\r\n\r\nSave them to SQL Server now?",
				AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && SaveChanges())
			{
				ShowMessage("Import saved to SQL Server");
			}
		}

		async void bbiTestConnections_ItemClick(object sender, ItemClickEventArgs e)
		{
			// A fixed list is taken so the test and the final count use the same branches.
			var branches = _store.Branches.ToList();
			// Every branch is marked Testing first so all lights show as pending before any result
			// comes in.
			foreach (var b in branches) { b.Status = ConnectionStatus.Testing; }
			bbiTestConnections.Enabled = false;
			gvMain.ExpandAllGroups();
			gridMain.Invalidate();

			// Each finished branch is posted to the form's thread with BeginInvoke. The details
			// label is refreshed only if that branch is still focused.
			await BranchStore.TestAllAsync(branches, b => BeginInvoke(new Action(() =>
			{
				gridMain.Invalidate();                          // each light shows up as it lands - nothing waits on the slowest branch
				var cur = CurrentRow;
				if (cur != null && ReferenceEquals(cur.BranchItem, b)) { ShowBranchStatus(b); }
			})));

			// After the await every branch has a result, so the online count is final.
			bbiTestConnections.Enabled = true;
			int online = branches.Count(b => b.Status == ConnectionStatus.Online);
			ShowMessage(online + " of " + branches.Count + " branches online");
		}

		async void btnTestBranch_Click(object sender, EventArgs e)
		{
			var row = CurrentRow;
			if (row == null) { return; }
			var branch = row.BranchItem;
			branch.Status = ConnectionStatus.Testing;
			ShowBranchStatus(branch);
			btnTestBranch.Enabled = false;

			// The same tester is used with one branch and a callback that does nothing; the result
			// is read afterwards.
			await BranchStore.TestAllAsync(new[] { branch }, b => { });
			btnTestBranch.Enabled = true;
			gridMain.Invalidate();
			// only show the result if the user has not clicked away in the meantime
			var cur = CurrentRow;
			if (cur != null && ReferenceEquals(cur.BranchItem, branch)) { ShowBranchStatus(branch); }
		}

		void ShowBranchStatus(Branch b)
		{
			// Null clears the label. The texts use the label's colour tags, and the address goes
			// through Html before being added.
			if (b == null) { lblBranchStatus.Text = string.Empty; return; }
			switch (b.Status)
			{
				case ConnectionStatus.Online:
					lblBranchStatus.Text = "<color=#2E7D32>● Online</color> - " + Html(b.Address) + ":" + b.Port + " answered";
					break;
				case ConnectionStatus.Offline:
					lblBranchStatus.Text = "<color=#C62828>● Offline</color> - no answer from " + Html(b.Address) + ":" + b.Port;
					break;
				case ConnectionStatus.Testing:
					lblBranchStatus.Text = "<color=gray>● Testing " + Html(b.Address) + ":" + b.Port + "...</color>";
					break;
				default:
					// Any status not listed here shows "Not tested yet".
					lblBranchStatus.Text = "<color=gray>Not tested yet</color>";
					break;
			}
		}

		async void txtAddress_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Null text counts as empty, and a blank host does nothing.
			string host = (txtAddress.Text ?? string.Empty).Trim();
			if (host.Length == 0) { return; }
			try
			{
				var ips = await Dns.GetHostAddressesAsync(host);
				// Prefers the first IPv4 address and falls back to the first address of any
				// family; an empty result gives null.
				var ip = ips.FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) ?? ips.FirstOrDefault();
				lblBranchStatus.Text = ip == null
					? "<color=#C62828>No IP found for " + Html(host) + "</color>"
					: Html(host) + " resolves to <b>" + ip + "</b>";
			}
			catch (Exception ex)
			{
				// A lookup failure shows its message in red in the status label.
				lblBranchStatus.Text = "<color=#C62828>" + Html(ex.Message) + "</color>";
			}
		}

		// Group by branch OR by group, or a flat list.
		void bciGroupByBranch_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			// Checked puts the branch column at the top grouping level. Unchecked removes the
			// grouping and shows the column again as the first column.
			if (bciGroupByBranch.Checked)
			{
				colBranch.GroupIndex = 0;
			}
			else
			{
				colBranch.UnGroup();
				colBranch.Visible = true;
				colBranch.VisibleIndex = 0;
			}
		}

		void bciGroupByGroup_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (bciGroupByGroup.Checked)
			{
				colGroup.GroupIndex = 0;
			}
			else
			{
				colGroup.UnGroup();
				colGroup.Visible = true;
				colGroup.VisibleIndex = 0;
			}
		}

		/// <summary>Branches to act on: every grid-selected row's branch, plus the focused one (covers a plain click, ctrl-click, shift-click and group rows).</summary>
		List<Branch> SelectedBranches()
		{
			// Group rows are skipped by IsDataRow. Several selected computers of one branch give
			// the same branch more than once.
			var branches = gvMain.GetSelectedRows().Where(h => gvMain.IsDataRow(h))
				.Select(h => gvMain.GetRow(h) as ComputerRow).Where(r => r != null).Select(r => r.BranchItem).ToList();
			var cur = CurrentRow;
			// The focused row's branch is added even when it is not selected, and Distinct drops
			// the repeats.
			if (cur != null) { branches.Add(cur.BranchItem); }
			return branches.Distinct().ToList();
		}

		/// <summary>Move branches to a group - only the grouping changes.</summary>
		void MoveBranchesToGroup(List<Branch> branches, string group)
		{
			// The focused row is read before the branches change so BindRows can land on the same
			// item.
			var cur = CurrentRow;
			foreach (var b in branches)
			{
				b.Group = group;
				// MarkChanged tells the store the branch needs saving, since only its group field
				// changed.
				_store.MarkChanged(b);
			}
			BindRows(cur != null ? (cur.HasComputer ? (object)cur.ComputerItem : cur.BranchItem) : null);
			ShowMessage(branches.Count + (branches.Count == 1 ? " branch" : " branches") + " moved to " + group);
		}

		void bbiNewGroup_ItemClick(object sender, ItemClickEventArgs e)
		{
			string input = XtraInputBox.Show(this, "Name of the new group:", "New Group", string.Empty);
			if (string.IsNullOrWhiteSpace(input)) { return; }
			input = input.Trim();
			// Names longer than 100 characters are refused.
			if (input.Length > 100)
			{
				XtraMessageBox.Show(this, "Group names can be at most 100 characters.", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// A name that already exists is refused, and nothing is added.
			if (_store.GroupExists(input))
			{
				XtraMessageBox.Show(this, "There is already a group called " + input + ".", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			_store.AddGroup(input);

			var selected = SelectedBranches();
			// The question is asked only when a branch is selected or focused. The names are
			// listed in sorted order.
			if (selected.Count > 0 && XtraMessageBox.Show(this,
				"Group " + input + " created.\r\n\r\nMove " + (selected.Count == 1 ? "this branch" : "these " + selected.Count + " branches") +
					" into it now?\r\n\r\n" + string.Join(", ", selected.Select(b => b.Name).OrderBy(x => x)),
				"New Group", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Returns here because MoveBranchesToGroup rebinds the grid and shows its own
				// message.
				MoveBranchesToGroup(selected, input);
				return;
			}

			var current = CurrentRow;   // CurrentRow may be null
			// Rebinds to the same computer or branch, or to nothing when no row is focused.
			BindRows(current == null ? null : (current.HasComputer ? (object)current.ComputerItem : current.BranchItem));
			ShowMessage("Group " + input + " created - press Save to keep it");
		}
	}
}
