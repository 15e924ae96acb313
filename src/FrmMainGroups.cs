/*
 * Ribbon command handlers on the main form that manage branch groups and view options. Rename,
 * delete and set-group each ask for a group through an XtraInputBox holding a ComboBoxEdit filled
 * from _store.GroupNames(), change the store, then rebind the grid with BindRows and report
 * through ShowMessage that Save is still needed. Group names are compared case-insensitively, with
 * surrounding spaces trimmed from branch groups, and "Other" is never offered for rename or
 * delete. Expand/collapse act on gvMain, the details toggle on splitMain, and the password toggle
 * goes through ApplyPasswordMask, which updates every password editor and repaints the four grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraBars.Ribbon;

namespace BranchTest
{
    public partial class FrmMain : RibbonForm
    {
        private void bbiRenameGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Other is left out because it is the group new branches are placed in, so it must
            // keep its name.
            var groups = _store.GroupNames().Where(g => !string.Equals(g, Branch.DefaultGroup, StringComparison.OrdinalIgnoreCase)).ToList();
            if (groups.Count == 0)
            {
                XtraMessageBox.Show(this, "There are no groups to rename yet. Other can't be renamed.", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var current = CurrentRow;
            var pick = new ComboBoxEdit();
            // With the text editor disabled the user can only pick a listed group, not type a
            // name.
            pick.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            pick.Properties.Items.AddRange(groups);
            // Preselects the current row's group when it is one of the renameable groups; a row in
            // Other, or no row, falls back to the first group in the list.
            var def = (current != null && groups.Contains(current.Group, StringComparer.OrdinalIgnoreCase)) ? current.Group : groups[0];
            var oldName = XtraInputBox.Show(new XtraInputBoxArgs { Caption = "Rename Group", Prompt = "Which group do you want to rename?\r\n(Other can't be renamed: new branches go there.)", Editor = pick, DefaultResponse = def }) as string;
            if (string.IsNullOrWhiteSpace(oldName)) return;

            var newName = XtraInputBox.Show(this, "New name for " + oldName + ":", "Rename Group", oldName) as string;
            if (string.IsNullOrWhiteSpace(newName)) return;
            newName = newName.Trim();
            // Ordinal comparison, so a case-only change such as north to North still goes ahead as
            // a rename; the lookup below skips the old name itself, so that change is not mistaken
            // for a merge.
            if (string.Equals(newName, oldName, StringComparison.Ordinal)) return;
            if (newName.Length > 100)
            {
                XtraMessageBox.Show(this, "Group names can be at most 100 characters.", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Counted before the rename, only to word the merge question; a null group counts as
            // empty and spaces are trimmed, as in the delete count.
            var oldCount = _store.Branches.Count(b => string.Equals((b.Group ?? string.Empty).Trim(), oldName, StringComparison.OrdinalIgnoreCase));
            var existing = _store.GroupNames().FirstOrDefault(g => string.Equals(g, newName, StringComparison.OrdinalIgnoreCase) && !string.Equals(g, oldName, StringComparison.OrdinalIgnoreCase));
            if (existing != null)
            {
                if (XtraMessageBox.Show(this, "There is already a group called " + existing + "." + "\r\n\r\n" + "Move " + (oldCount == 1 ? "the 1 branch" : "all " + oldCount + " branches") + " from " + oldName + " into " + existing + " and remove " + oldName + "?", "Merge Groups", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                // Adopts the existing group's spelling so the moved branches join it exactly as it
                // is already written.
                newName = existing;
            }

            var moved = _store.RenameGroup(oldName, newName);
            // Passes the row's computer item if it has one, otherwise its branch item, so the
            // rebound grid can return to the same record; null when no row was focused.
            BindRows(current != null ? (current.HasComputer ? (object)current.ComputerItem : current.BranchItem) : null);
            ShowMessage(oldName + (existing != null ? " merged into " : " renamed to ") + newName + " (" + moved + (moved == 1 ? " branch" : " branches") + ") - press Save to keep it");
        }

        private void bbiDeleteGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            var groups = _store.GroupNames().Where(g => !string.Equals(g, Branch.DefaultGroup, StringComparison.OrdinalIgnoreCase)).ToList();
            if (groups.Count == 0)
            {
                XtraMessageBox.Show(this, "There are no groups to delete. Other can't be deleted.", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var current = CurrentRow;
            var pick = new ComboBoxEdit();
            pick.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            pick.Properties.Items.AddRange(groups);
            var def = (current != null && groups.Contains(current.Group, StringComparer.OrdinalIgnoreCase)) ? current.Group : groups[0];
            var name = XtraInputBox.Show(new XtraInputBoxArgs { Caption = "Delete Group", Prompt = "Which group do you want to delete?\r\n(Other can't be deleted.)", Editor = pick, DefaultResponse = def }) as string;
            if (string.IsNullOrWhiteSpace(name)) return;
            // Sorted branch names, used only for the prompt, which lists at most 30 of them and
            // then ", ...".
            var inGroup = _store.Branches.Where(b => string.Equals((b.Group ?? string.Empty).Trim(), name, StringComparison.OrdinalIgnoreCase)).Select(b => b.Name).OrderBy(x => x).ToList();
            var prompt = inGroup.Count == 0
                ? "Delete the empty group " + name + "?"
                : "Delete the group " + name + "?" + "\r\n\r\n" + (inGroup.Count == 1 ? "Its branch" : "Its " + inGroup.Count + " branches") + " will move to Other. No branches or computers are deleted." + "\r\n\r\n" + string.Join(", ", inGroup.Take(30)) + (inGroup.Count > 30 ? ", ..." : "");
            // Button2 makes No the default, so pressing Enter does not delete the group.
            if (XtraMessageBox.Show(this, prompt, "Delete Group", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

            // The returned count is reported as the number of branches moved to Other.
            var removed = _store.DeleteGroup(name);
            BindRows(current != null ? (current.HasComputer ? (object)current.ComputerItem : current.BranchItem) : null);
            ShowMessage("Group " + name + " deleted" + (removed > 0 ? ", " + removed + (removed == 1 ? " branch" : " branches") + " moved to Other" : "") + " - press Save to keep it");
        }

        private void bbiSetGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            var targets = SelectedBranches();
            var current = CurrentRow;
            // current is read before this check but only used for the default answer.
            if (targets.Count == 0) return;
            var pick = new ComboBoxEdit();
            // Unlike rename and delete, the editor stays editable and includes Other, so a new
            // group name can be typed.
            pick.Properties.Items.AddRange(_store.GroupNames());
            var prompt = targets.Count == 1
                ? "Group for " + targets[0].Name + ":"
                : "Group for these " + targets.Count + " branches:" + "\r\n" + string.Join(", ", targets.Select(b => b.Name).OrderBy(x => x));
            // Without a focused row the dialog suggests Other.
            var answer = XtraInputBox.Show(new XtraInputBoxArgs { Caption = "Set Group", Prompt = prompt, Editor = pick, DefaultResponse = current != null ? current.Group : Branch.DefaultGroup }) as string;
            if (string.IsNullOrWhiteSpace(answer)) return;
            // Reuses an existing group's spelling when the trimmed answer matches it ignoring
            // case; for example " north " moves the branches to North if that group exists,
            // otherwise to a group named north.
            var name = _store.GroupNames().FirstOrDefault(g => string.Equals(g, answer.Trim(), StringComparison.OrdinalIgnoreCase)) ?? answer.Trim();
            MoveBranchesToGroup(targets, name);
        }

        private void bbiExpandAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            gvMain.ExpandAllGroups();
        }

        private void bbiCollapseAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            gvMain.CollapseAllGroups();
        }

        private void bciShowDetails_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Panel1 alone hides the details pane; Both shows it beside the grid.
            splitMain.PanelVisibility = bciShowDetails.Checked ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;
        }

        /// <summary>
        /// Fires on each change of the check item, so the mask always follows its current state.
        /// </summary>
        private void bciShowPasswords_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Checked means the passwords are shown in clear.
            ApplyPasswordMask(!bciShowPasswords.Checked);
        }

        private void ApplyPasswordMask(bool mask)
        {
            // True shows the password character instead of the characters themselves.
            repoPasswordMain.UseSystemPasswordChar = mask;
            repoPasswordLogins.UseSystemPasswordChar = mask;
            repoPasswordRouters.UseSystemPasswordChar = mask;
            repoPasswordSms.UseSystemPasswordChar = mask;
            txtTvPassword.Properties.UseSystemPasswordChar = mask;
            txtAdPassword.Properties.UseSystemPasswordChar = mask;
            // Only txtTvPassword's first editor button gets an icon, chosen by whether passwords
            // are currently masked.
            txtTvPassword.Properties.Buttons[0].ImageOptions.SvgImage = Svg(mask ? "svgimages/icon builder/security_visibility.svg" : "svgimages/icon builder/security_visibilityoff.svg");
            // The grids are repainted so cells already drawn with the shared repository items pick
            // up the new masking.
            gridMain.Invalidate();
            gridLogins.Invalidate();
            gridRouters.Invalidate();
            gridSms.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is only disposed when called
            // with disposing set to true.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
