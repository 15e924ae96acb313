/*
 * Shows a dialog that collects a target group, target branch and computer name for copying or
 * moving one computer record, then hands the choice back through read-only result properties. The
 * constructor fills the group list and the source label, and changing the group rebuilds the
 * branch list, which in turn refreshes the hint. Every edit re-runs UpdateHint, which only
 * describes what will happen. btnOk_Click repeats the same lookups, asks for confirmation where
 * needed, and sets the results before closing with OK. The form itself never changes the store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace BranchTest
{
    /// <summary>
    /// Copy or move a computer: picks the computer's target group, branch and name.  The target group
    /// and branch are free-typed combo-box edits, and typing a name that doesn't exist offers to create
    /// the group and/or branch.
    ///
    /// A copy into the same branch is still allowed after confirmation.
    /// </summary>
    public class FrmCopyComputer : XtraForm
    {
        private readonly BranchStore _store;
        private readonly ComputerRow _source;
        private readonly bool _move;
        /// <summary>
        /// Every group, branch and computer name comparison in the form goes through this ordinal,
        /// case-insensitive comparer, so "Main" and "MAIN" count as the same name.
        /// </summary>
        private static readonly StringComparer Cmp = StringComparer.OrdinalIgnoreCase;

        /// <summary>
        /// Used by the designer; here _store and _source stay null, which is why FillBranches and
        /// UpdateHint return early.
        /// </summary>
        public FrmCopyComputer() { InitializeComponent(); }

        public FrmCopyComputer(BranchStore store, ComputerRow source, bool move)
            : this()
        {
            _store = store;
            _source = source;
            _move = move;

            var logins = store.LoginsOf(source.ComputerItem).Count();
            if (move)
            {
                Text = "Move Computer To";
                btnOk.Text = "Move";
                // Hiding the checkbox leaves it at its designer default of checked, so
                // IncludeLogins still reports true in move mode.
                itemLogins.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            // For example, a move with 3 logins adds "- its 3 logins go with it". A copy or a move
            // with 0 logins adds "- it has no logins". A copy with logins adds nothing. Names are
            // escaped because the label renders HTML.
            lblSource.Text = (move ? "Move" : "Copy") + " <b>" + Html(source.Computer) + "</b> from " + Html(source.Branch) + " (" + Html(source.Group) + ")" + (move && logins > 0 ? "  - its " + logins + (logins == 1 ? " login goes" : " logins go") + " with it" : logins == 0 ? "  - it has no logins" : string.Empty);

            cboTargetGroup.Properties.Items.AddRange(store.GroupNames().ToList());
            cboTargetGroup.EditValue = source.Group;
            txtNewName.Text = source.Computer;
            // The branch box starts empty: FillBranches keeps branch text only if it names an
            // existing branch, and the box has no text yet.
            FillBranches();
        }

        // ----------------------------------------------------------------------------------------
        // Results

        public string TargetGroup { get; private set; }
        /// <summary>
        /// TargetGroup, TargetBranch, IsNewBranch and IsNewGroup are set only when btnOk_Click
        /// accepts. When IsNewBranch is true, TargetBranch is a fresh object that no store list
        /// holds.
        /// </summary>
        public Branch TargetBranch { get; private set; }
        public bool IsNewBranch { get; private set; }
        public bool IsNewGroup { get; private set; }
        public string NewName { get { return (txtNewName.Text ?? string.Empty).Trim(); } }
        public bool IncludeLogins { get { return chkLogins.Checked; } }

        /// <summary>
        /// Escapes the three characters that the HTML-enabled labels would otherwise read as
        /// markup.
        /// </summary>
        internal static string Html(string s) { return (s ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"); }

        private string GroupText { get { return (cboTargetGroup.Text ?? string.Empty).Trim(); } }
        private string BranchText { get { return (cboTargetBranch.Text ?? string.Empty).Trim(); } }

        private string ExistingGroup(string name)
        {
            return _store.GroupNames().FirstOrDefault(g => Cmp.Equals(g, name));
        }

        private List<Branch> BranchesIn(string group)
        {
            // A branch with a blank or whitespace group is filed under "Other", and stored group
            // names are trimmed before the case-insensitive match.
            return _store.Branches.Where(b => Cmp.Equals(string.IsNullOrWhiteSpace(b.Group) ? Branch.DefaultGroup : b.Group.Trim(), group)).ToList();
        }

        private Branch ExistingBranch(string group, string name)
        {
            // If several branches in the group share a name, the first one in store order wins.
            return BranchesIn(group).FirstOrDefault(b => Cmp.Equals((b.Name ?? string.Empty).Trim(), name));
        }

        private void FillBranches()
        {
            if (_store == null) return;            // designer instantiates the bare constructor first
            // The current branch text is read before the item list is rebuilt so that it can be
            // restored at the end.
            var branch = BranchText;
            cboTargetBranch.Properties.Items.BeginUpdate();
            try
            {
                cboTargetBranch.Properties.Items.Clear();
                // Distinct uses the same comparer, so branch names that differ only in case appear
                // once.
                cboTargetBranch.Properties.Items.AddRange(BranchesIn(GroupText).Select(b => b.Name).Distinct(Cmp).ToList());
            }
            finally { cboTargetBranch.Properties.Items.EndUpdate(); }
            // Text survives a group change only if that branch exists in the new group. A new
            // branch name typed for one group is cleared when another group is picked.
            cboTargetBranch.Text = branch.Length > 0 && ExistingBranch(GroupText, branch) != null ? branch : string.Empty;
            UpdateHint();
        }

        private void UpdateHint()
        {
            if (_store == null) return;
            var group = GroupText;
            var branch = BranchText;
            if (group.Length == 0 || branch.Length == 0)
            {
                lblHint.Text = "Pick a branch, or type a new branch or group name to create it.";
                return;
            }
            // Resolves the typed group to its stored spelling so the hint names the group as it is
            // stored.
            var realGroup = ExistingGroup(group) ?? group;
            var existing = ExistingBranch(realGroup, branch);
            var notes = new List<string>();

            if (ExistingGroup(group) == null) notes.Add("A new group <b>" + Html(group) + "</b> will be created.");
            // Only one of these three cases applies: new branch, the source's own branch (matched
            // by object identity), or another existing branch.
            if (existing == null)
            {
                notes.Add("A new branch <b>" + Html(branch) + "</b> will be created in " + Html(realGroup) + ".");
            }
            else if (ReferenceEquals(existing, _source.BranchItem))
            {
                notes.Add(_move ? "The computer is already in this branch." : "This is the branch the computer is already in: you will have two of it.");
            }
            else
            {
                // The duplicate-name check runs only against an existing branch other than the
                // source's.
                var name = NewName;
                if (_store.ComputersOf(existing).Any(c => Cmp.Equals((c.Name ?? string.Empty).Trim(), name)))
                    notes.Add(Html(existing.Name) + " already has a computer called " + Html(name) + ".");
            }
            // This also fires when the target is a new branch, because existing is then null. A
            // source branch with exactly one computer triggers the note.
            if (_move && !ReferenceEquals(existing, _source.BranchItem) && _store.ComputersOf(_source.BranchItem).Count() == 1)
                notes.Add(Html(_source.Branch) + " will have no computers left (the branch itself stays).");

            // Notes are joined with HTML line breaks because lblHint renders HTML.
            lblHint.Text = notes.Count == 0 ? (_move ? "Ready to move." : "Ready to copy.") : string.Join("<br>", notes);
        }

        /// <summary>
        /// A group change goes through FillBranches, which ends by calling UpdateHint, so the hint
        /// always matches the rebuilt branch list.
        /// </summary>
        private void cboTargetGroup_EditValueChanged(object sender, EventArgs e) { FillBranches(); }
        private void cboTargetBranch_EditValueChanged(object sender, EventArgs e) { UpdateHint(); }
        private void txtNewName_EditValueChanged(object sender, EventArgs e) { UpdateHint(); }

        /// <summary>
        /// The checks run in screen order and focus the first bad field; each early return leaves
        /// the dialog open with no result set.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            var group = GroupText;
            var branch = BranchText;
            if (group.Length == 0)
            {
                XtraMessageBox.Show(this, "Choose a group.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                cboTargetGroup.Focus();
                return;
            }
            // The same limit as the combo's MaxLength, repeated here for the submitted text.
            if (group.Length > 100)
            {
                XtraMessageBox.Show(this, "Group names can be at most 100 characters.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboTargetGroup.Focus();
                return;
            }
            if (branch.Length == 0)
            {
                XtraMessageBox.Show(this, "Choose a branch, or type a name for a new one.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                cboTargetBranch.Focus();
                return;
            }
            if (NewName.Length == 0)
            {
                XtraMessageBox.Show(this, "Give the computer a name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtNewName.Focus();
                return;
            }

            var realGroup = ExistingGroup(group);
            IsNewGroup = realGroup == null;
            TargetGroup = realGroup ?? group;

            var existing = ExistingBranch(TargetGroup, branch);
            IsNewBranch = existing == null;
            if (IsNewBranch)
            {
                // The text is plain here, not HTML, so names go in unescaped.
                if (XtraMessageBox.Show(this, "There is no branch called " + branch + " in " + TargetGroup + ".\r\n\r\n"
                    + "Create it" + (IsNewGroup ? " (and the new group " + TargetGroup + ")" : string.Empty) + " and " + (_move ? "move" : "copy") + " the computer there?",
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // The branch is only constructed; this form does not add it to the store.
                existing = new Branch { Name = branch, Group = TargetGroup };
            }
            else if (ReferenceEquals(existing, _source.BranchItem))
            {
                // Moving into the current branch is refused outright. Copying there needs a Yes,
                // with No as the default button.
                if (_move)
                {
                    XtraMessageBox.Show(this, "The computer is already in " + existing.Name + ". Pick another branch.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    cboTargetBranch.Focus();
                    return;
                }
                if (XtraMessageBox.Show(this, "The computer is already in " + existing.Name + ". Make a second copy there?",
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }
            TargetBranch = existing;
            // Setting DialogResult closes the modal dialog; the Cancel button closes through its
            // own DialogResult.
            DialogResult = DialogResult.OK;
        }

        #region Designer

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases designer components, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the DevExpress layout. It gives the group combo a 100-character limit, sorts the
        /// branch combo, checks the logins box by default, and wires Enter and Escape to OK and
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.lblSource = new DevExpress.XtraEditors.LabelControl();
            this.cboTargetGroup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboTargetBranch = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtNewName = new DevExpress.XtraEditors.TextEdit();
            this.chkLogins = new DevExpress.XtraEditors.CheckEdit();
            this.lblHint = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemSource = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemTargetGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemTargetBranch = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemNewName = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemLogins = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.spaceButtons = new DevExpress.XtraLayout.EmptySpaceItem();
            this.itemOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTargetGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTargetBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTargetGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTargetBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNewName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLogins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.lblSource);
            this.layoutControl.Controls.Add(this.cboTargetGroup);
            this.layoutControl.Controls.Add(this.cboTargetBranch);
            this.layoutControl.Controls.Add(this.txtNewName);
            this.layoutControl.Controls.Add(this.chkLogins);
            this.layoutControl.Controls.Add(this.lblHint);
            this.layoutControl.Controls.Add(this.btnOk);
            this.layoutControl.Controls.Add(this.btnCancel);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.lcgRoot;
            this.layoutControl.Size = new System.Drawing.Size(464, 245);
            this.layoutControl.TabIndex = 0;
            // 
            // lblSource
            // 
            this.lblSource.AllowHtmlString = true;
            this.lblSource.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSource.Location = new System.Drawing.Point(12, 12);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(440, 13);
            this.lblSource.StyleController = this.layoutControl;
            this.lblSource.TabIndex = 0;
            this.lblSource.Text = "Copy computer";
            // 
            // cboTargetGroup
            // 
            this.cboTargetGroup.Location = new System.Drawing.Point(97, 37);
            this.cboTargetGroup.Name = "cboTargetGroup";
            this.cboTargetGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboTargetGroup.Properties.MaxLength = 100;
            this.cboTargetGroup.Size = new System.Drawing.Size(355, 20);
            this.cboTargetGroup.StyleController = this.layoutControl;
            this.cboTargetGroup.TabIndex = 1;
            this.cboTargetGroup.EditValueChanged += new System.EventHandler(this.cboTargetGroup_EditValueChanged);
            // 
            // cboTargetBranch
            // 
            this.cboTargetBranch.Location = new System.Drawing.Point(97, 61);
            this.cboTargetBranch.Name = "cboTargetBranch";
            this.cboTargetBranch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboTargetBranch.Properties.DropDownRows = 20;
            this.cboTargetBranch.Properties.Sorted = true;
            this.cboTargetBranch.Size = new System.Drawing.Size(355, 20);
            this.cboTargetBranch.StyleController = this.layoutControl;
            this.cboTargetBranch.TabIndex = 2;
            this.cboTargetBranch.EditValueChanged += new System.EventHandler(this.cboTargetBranch_EditValueChanged);
            // 
            // txtNewName
            // 
            this.txtNewName.Location = new System.Drawing.Point(97, 85);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Size = new System.Drawing.Size(355, 20);
            this.txtNewName.StyleController = this.layoutControl;
            this.txtNewName.TabIndex = 3;
            this.txtNewName.EditValueChanged += new System.EventHandler(this.txtNewName_EditValueChanged);
            // 
            // chkLogins
            // 
            this.chkLogins.EditValue = true;
            this.chkLogins.Location = new System.Drawing.Point(12, 109);
            this.chkLogins.Name = "chkLogins";
            this.chkLogins.Properties.Caption = "Also copy the computer's logins";
            this.chkLogins.Size = new System.Drawing.Size(440, 20);
            this.chkLogins.StyleController = this.layoutControl;
            this.chkLogins.TabIndex = 4;
            // 
            // lblHint
            // 
            this.lblHint.AllowHtmlString = true;
            this.lblHint.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblHint.Appearance.Options.UseForeColor = true;
            this.lblHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblHint.Location = new System.Drawing.Point(12, 133);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(440, 13);
            this.lblHint.StyleController = this.layoutControl;
            this.lblHint.TabIndex = 5;
            this.lblHint.Text = "Type a new branch or group name to create it.";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(266, 211);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 22);
            this.btnOk.StyleController = this.layoutControl;
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Copy";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(362, 211);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 22);
            this.btnCancel.StyleController = this.layoutControl;
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // lcgRoot
            // 
            this.lcgRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemSource,
            this.itemTargetGroup,
            this.itemTargetBranch,
            this.itemNewName,
            this.itemLogins,
            this.itemHint,
            this.spaceButtons,
            this.itemOk,
            this.itemCancel});
            this.lcgRoot.Name = "lcgRoot";
            this.lcgRoot.Size = new System.Drawing.Size(464, 245);
            this.lcgRoot.TextVisible = false;
            // 
            // itemSource
            // 
            this.itemSource.Control = this.lblSource;
            this.itemSource.Location = new System.Drawing.Point(0, 0);
            this.itemSource.Name = "itemSource";
            this.itemSource.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 10);
            this.itemSource.Size = new System.Drawing.Size(444, 25);
            this.itemSource.TextVisible = false;
            // 
            // itemTargetGroup
            // 
            this.itemTargetGroup.Control = this.cboTargetGroup;
            this.itemTargetGroup.Location = new System.Drawing.Point(0, 25);
            this.itemTargetGroup.Name = "itemTargetGroup";
            this.itemTargetGroup.Size = new System.Drawing.Size(444, 24);
            this.itemTargetGroup.Text = "To group";
            this.itemTargetGroup.TextSize = new System.Drawing.Size(73, 13);
            // 
            // itemTargetBranch
            // 
            this.itemTargetBranch.Control = this.cboTargetBranch;
            this.itemTargetBranch.Location = new System.Drawing.Point(0, 49);
            this.itemTargetBranch.Name = "itemTargetBranch";
            this.itemTargetBranch.Size = new System.Drawing.Size(444, 24);
            this.itemTargetBranch.Text = "To branch";
            this.itemTargetBranch.TextSize = new System.Drawing.Size(73, 13);
            // 
            // itemNewName
            // 
            this.itemNewName.Control = this.txtNewName;
            this.itemNewName.Location = new System.Drawing.Point(0, 73);
            this.itemNewName.Name = "itemNewName";
            this.itemNewName.Size = new System.Drawing.Size(444, 24);
            this.itemNewName.Text = "Computer name";
            this.itemNewName.TextSize = new System.Drawing.Size(73, 13);
            // 
            // itemLogins
            // 
            this.itemLogins.Control = this.chkLogins;
            this.itemLogins.Location = new System.Drawing.Point(0, 97);
            this.itemLogins.Name = "itemLogins";
            this.itemLogins.Size = new System.Drawing.Size(444, 24);
            this.itemLogins.TextVisible = false;
            // 
            // itemHint
            // 
            this.itemHint.Control = this.lblHint;
            this.itemHint.Location = new System.Drawing.Point(0, 121);
            this.itemHint.Name = "itemHint";
            this.itemHint.Size = new System.Drawing.Size(444, 78);
            this.itemHint.TextVisible = false;
            // 
            // spaceButtons
            // 
            this.spaceButtons.Location = new System.Drawing.Point(0, 199);
            this.spaceButtons.Name = "spaceButtons";
            this.spaceButtons.Size = new System.Drawing.Size(254, 26);
            // 
            // itemOk
            // 
            this.itemOk.Control = this.btnOk;
            this.itemOk.Location = new System.Drawing.Point(254, 199);
            this.itemOk.Name = "itemOk";
            this.itemOk.Size = new System.Drawing.Size(94, 26);
            this.itemOk.TextVisible = false;
            // 
            // itemCancel
            // 
            this.itemCancel.Control = this.btnCancel;
            this.itemCancel.Location = new System.Drawing.Point(348, 199);
            this.itemCancel.Name = "itemCancel";
            this.itemCancel.Size = new System.Drawing.Size(96, 26);
            this.itemCancel.TextVisible = false;
            // 
            // FrmCopyComputer
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 245);
            this.Controls.Add(this.layoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCopyComputer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Computer To";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboTargetGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTargetBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTargetGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemTargetBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNewName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLogins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCancel)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls and layout items; itemLogins is the item the constructor hides
        /// when moving.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraEditors.LabelControl lblSource;
        private DevExpress.XtraEditors.ComboBoxEdit cboTargetGroup;
        private DevExpress.XtraEditors.ComboBoxEdit cboTargetBranch;
        private DevExpress.XtraEditors.TextEdit txtNewName;
        private DevExpress.XtraEditors.CheckEdit chkLogins;
        private DevExpress.XtraEditors.LabelControl lblHint;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraLayout.LayoutControlItem itemSource;
        private DevExpress.XtraLayout.LayoutControlItem itemTargetGroup;
        private DevExpress.XtraLayout.LayoutControlItem itemTargetBranch;
        private DevExpress.XtraLayout.LayoutControlItem itemNewName;
        private DevExpress.XtraLayout.LayoutControlItem itemLogins;
        private DevExpress.XtraLayout.LayoutControlItem itemHint;
        private DevExpress.XtraLayout.EmptySpaceItem spaceButtons;
        private DevExpress.XtraLayout.LayoutControlItem itemOk;
        private DevExpress.XtraLayout.LayoutControlItem itemCancel;

        #endregion
    }
}
