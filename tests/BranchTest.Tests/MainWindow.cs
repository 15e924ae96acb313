// Drives the main window as a user does: a fresh settings folder (and so a fresh database),
// ribbon items clicked, keys pressed, and each dialog answered from a queue.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace BranchTest.Tests
{
    sealed class ThreadContext : SynchronizationContext
    {
        readonly Control _control = new Control();

        public ThreadContext() { _control.CreateControl(); }

        public override void Post(SendOrPostCallback d, object state) { _control.BeginInvoke(d, state); }

        public override void Send(SendOrPostCallback d, object state) { _control.Invoke(d, state); }
    }

    sealed class MainWindow : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        readonly Queue<object> _answers = new Queue<object>();
        readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 20 };
        public readonly List<string> Dialogs = new List<string>();
        public readonly string Folder;
        public FrmMain Form { get; private set; }

        /// <summary>Opens the window on the settings folder given, or a new one; answers go to dialogs shown at start.</summary>
        public MainWindow(string folder = null, params object[] answers)
        {
            Folder = folder ?? Path.Combine(Path.GetTempPath(), "branchtest-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            // The program's awaits come back to this thread, as under Application.Run (Mono's own
            // context posts to the first thread that used it, and the tests run on several).
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new ThreadContext());
            _timer.Tick += (s, e) => AnswerDialog();
            _timer.Start();
            Answer(answers);
            Start();
        }

        public void Start()
        {
            Form = new FrmMain();
            Form.Show();
            Pump();
        }

        public void Answer(params object[] answers) { foreach (var a in answers) _answers.Enqueue(a); }

        public T Get<T>(string field) { return (T)typeof(FrmMain).GetField(field, Any).GetValue(Form); }

        public BranchStore Store => Get<BranchStore>("_store");

        /// <summary>Clicks a ribbon item, answering its dialogs in turn.</summary>
        public void Click(string item, params object[] answers)
        {
            Answer(answers);
            Get<BarItem>(item).PerformClick();
            Pump(() => _answers.Count == 0);
            Pump();
            Assert.Empty(_answers);
        }

        public void Call(string method, params object[] args)
        {
            typeof(FrmMain).GetMethod(method, Any).Invoke(Form, args);
            Pump();
        }

        public void Key(Keys keys, params object[] answers)
        {
            Answer(answers);
            var message = new Message();
            typeof(Form).GetMethod("ProcessCmdKey", Any).Invoke(Form, new object[] { message, keys });
            Pump();
        }

        public string Status => Get<BarStaticItem>("bsiCount").Caption;

        public void Pump(Func<bool> until = null)
        {
            var end = DateTime.Now.AddSeconds(until == null ? 0.2 : 20);
            do { Application.DoEvents(); Thread.Sleep(5); }
            while (DateTime.Now < end && (until == null || !until()));
        }

        void AnswerDialog()
        {
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null || dialog.Tag as string == "answered") { return; }
            dialog.Tag = "answered";
            Dialogs.Add(string.Join(" ", dialog.Controls.OfType<Label>().Select(l => l.Text)));
            object answer = _answers.Count > 0 ? _answers.Dequeue() : DialogResult.Cancel;
            if (answer is Action<Form> act)
            {
                // Runs after this tick, so the boxes it opens are answered too; a dialog still open is answered again.
                dialog.BeginInvoke((Action)(() => { act(dialog); if (!dialog.IsDisposed) { dialog.Tag = null; } }));
                return;
            }
            if (answer is string text)
            {
                var editor = dialog.Controls.OfType<BaseEdit>().First();
                editor.EditValue = text;
                answer = DialogResult.OK;
            }
            var button = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == (DialogResult)answer)
                ?? dialog.Controls.OfType<Button>().Last();
            button.PerformClick();
        }

        public void Dispose()
        {
            _answers.Clear();
            if (!Form.IsDisposed)
            {
                Answer(DialogResult.No);
                Form.Close();
                Form.Dispose();
            }
            _timer.Dispose();
            Pump();
        }
    }
}
