// Stand-in for DevExpress WinForms message and input boxes: small modal forms of plain controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A modal XtraForm whose Text is the caption, holding directly a Label (the text), an
    /// optional editor and one Button per answer (Text "OK"/"Cancel"/"Yes"/"No", DialogResult set).
    /// Tests answer it from Application.OpenForms by clicking the button with the wanted result.
    /// </summary>
    internal static class DialogBox
    {
        public static DialogResult Run(IWin32Window owner, string caption, string text, Control editor,
            DialogResult[] answers, int defaultIndex)
        {
            using (var form = new XtraForm())
            {
                form.Text = caption ?? string.Empty;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                var textSize = TextRenderer.MeasureText(text ?? string.Empty, form.Font, new Size(420, 0), TextFormatFlags.WordBreak);
                int width = Math.Max(300, Math.Max(textSize.Width, 84 * answers.Length) + 24);
                var label = new Label { Name = "Prompt", Text = text, UseMnemonic = false, Location = new Point(12, 12), Size = new Size(width - 24, textSize.Height + 4) };
                form.Controls.Add(label);
                int y = label.Bottom + 8;
                if (editor != null)
                {
                    editor.Location = new Point(12, y);
                    editor.Width = width - 24;
                    form.Controls.Add(editor);
                    y = editor.Bottom + 12;
                }
                var buttons = new List<Button>();
                for (int i = 0; i < answers.Length; i++)
                {
                    // Captions are the enum names, so they read "Yes" and "OK" in English whatever
                    // the culture. XtraMessageBox takes its captions from its localizer.
                    var button = new Button { Text = answers[i].ToString(), Name = answers[i].ToString(), DialogResult = answers[i], Size = new Size(78, 26) };
                    button.Location = new Point(width - 12 - 84 * (answers.Length - i) + 6, y);
                    form.Controls.Add(button);
                    buttons.Add(button);
                }
                var cancel = buttons.FirstOrDefault(b => b.DialogResult == DialogResult.Cancel)
                    ?? buttons.FirstOrDefault(b => b.DialogResult == DialogResult.No) ?? buttons.Last();
                form.AcceptButton = buttons[Math.Min(defaultIndex, buttons.Count - 1)];
                form.CancelButton = cancel;
                form.ClientSize = new Size(width, y + 38);
                form.ActiveControl = editor ?? (Control)form.AcceptButton;
                // Closing the box by its frame counts as the cancel button.
                form.FormClosing += (s, e) =>
                {
                    if (form.DialogResult == DialogResult.Cancel || form.DialogResult == DialogResult.None)
                        form.DialogResult = cancel.DialogResult;
                };
                var result = form.ShowDialog(owner);
                if (editor != null) form.Controls.Remove(editor);
                return result;
            }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The icon argument is ignored and no icon is shown, while XtraMessageBox displays it
        /// beside the text.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            DialogResult[] answers;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: answers = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: answers = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.YesNoCancel: answers = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.RetryCancel: answers = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: answers = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                default: answers = new[] { DialogResult.OK }; break;
            }
            int index = defaultButton == MessageBoxDefaultButton.Button2 ? 1 : defaultButton == MessageBoxDefaultButton.Button3 ? 2 : 0;
            return DialogBox.Run(owner, caption, text, null, answers, index);
        }
    }

    public class XtraInputBoxArgs
    {
        public string Caption { get; set; }
        public string Prompt { get; set; }
        public BaseEdit Editor { get; set; }
        public object DefaultResponse { get; set; }
    }

    /// <summary>OK returns the editor's value, Cancel (or closing) returns null.</summary>
    public static class XtraInputBox
    {
        public static string Show(IWin32Window owner, string prompt, string title, string defaultResponse)
        {
            var editor = new TextEdit();
            using (editor)
            {
                var ok = Run(owner, new XtraInputBoxArgs { Caption = title, Prompt = prompt, Editor = editor, DefaultResponse = defaultResponse });
                return ok ? editor.Text : null;
            }
        }

        public static object Show(XtraInputBoxArgs args)
        {
            return Run(Form.ActiveForm, args) ? args.Editor.EditValue : null;
        }

        private static bool Run(IWin32Window owner, XtraInputBoxArgs args)
        {
            var editor = args.Editor ?? new TextEdit();
            args.Editor = editor;
            editor.EditValue = args.DefaultResponse;
            var answers = new[] { DialogResult.OK, DialogResult.Cancel };
            return DialogBox.Run(owner, args.Caption, args.Prompt, editor, answers, 0) == DialogResult.OK;
        }
    }
}
