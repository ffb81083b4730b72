using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Messenger.Properties;
using Messenger.UpdateScripts;
using ValteTra.Core.Common;
using Xunit;

namespace ValteTra.Tests.GuiPages
{
    /// <summary>
    /// Drives a GUI page as its user does: a database made as the splash makes it, the page in a
    /// window, its controls clicked, and the modal windows it opens answered in turn.
    /// </summary>
    internal static class PageDriver
    {
        /// <summary>
        /// dlm.db3 in a new folder, set up as Program and the splash do (connection, schema, the
        /// export number pool), plus the folders the splash creates.
        /// </summary>
        public static string NewDatabase()
        {
            var folder = Path.Combine(Path.GetTempPath(), "valtetra-pages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ApplicationParameter.Instance.SetupDatabaseConnection(ApplicationParameter.DbDestination.Custom, Path.Combine(folder, "dlm.db3"));
            Settings.Default["dlmConnectionString"] = ApplicationParameter.Instance.ConnectionString;
            new UpdateDatabase().DoUpdate();
            new UpdateNumberpool().DoUpdate();
            // The route Ids start at 100000 in every new database: no batch file of an earlier run may stay.
            if (Directory.Exists(MDirectories.BatchOutbound)) Directory.Delete(MDirectories.BatchOutbound, true);
            // The folders the splash creates after its licence step.
            typeof(Messenger.Forms.SplashScreen).GetMethod("CreateDir", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            return folder;
        }

        public static Form Host(Control page)
        {
            var form = new Form { Width = 1000, Height = 750 };
            page.Dock = DockStyle.Fill;
            form.Controls.Add(page);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object target, string field)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (info != null) return (T)info.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>The handle of the data row whose field has the value.</summary>
        public static int Handle(DevExpress.XtraGrid.Views.Grid.GridView view, string field, object value) =>
            Enumerable.Range(0, view.DataRowCount).First(h => Equals(view.GetRowCellValue(h, field), value));

        /// <summary>Opens the editor of an import or export way, fills it and clicks its add button.</summary>
        public static void Add(Messenger.Storages.InOutControlManager man, string way, string addButton, Action<Control> fill)
        {
            var entry = man.GetControlByName(way);
            Click(entry.Button);
            fill(entry.ViewControl);
            Click(Get<Control>(entry.ViewControl, addButton));
        }

        public static void Set(object target, string field, string text) => Get<Control>(target, field).Text = text;

        /// <summary>Calls a (private) method, such as an event handler, with the given arguments.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (info == null) continue;
                try
                {
                    return info.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        public static void Click(Control control) => Call(control, "OnClick", EventArgs.Empty);

        /// <summary>
        /// Runs the action and answers, in order, the modal windows that open meanwhile. A window
        /// past the last answer, or one its answer fails on, is closed (so nothing hangs) and fails the test.
        /// </summary>
        public static List<string> Answering(Action action, params Func<Form, string>[] answers)
        {
            var seen = new List<string>();
            var done = new HashSet<Form>();
            Exception failed = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !done.Contains(f));
                if (form == null) return;
                done.Add(form);
                try
                {
                    if (seen.Count >= answers.Length) throw new InvalidOperationException($"Unexpected window {form.GetType().Name} '{form.Text}'");
                    seen.Add(answers[seen.Count](form));
                }
                catch (Exception ex)
                {
                    failed = failed ?? ex;
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                PumpUntil(() => seen.Count >= answers.Length || failed != null);
            }
            finally
            {
                timer.Stop();
            }
            if (failed != null) ExceptionDispatchInfo.Capture(failed).Throw();
            Assert.Equal(answers.Length, seen.Count);
            return seen;
        }

        public static void PumpUntil(Func<bool> condition, int milliseconds = 30000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
                Application.DoEvents();
        }

        /// <summary>Clicks a message box button; gives the message text.</summary>
        public static Func<Form, string> Button(string text) => form =>
        {
            var message = Get<string>(form, "msgbox_text");
            form.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text == text).PerformClick();
            return message;
        };

        /// <summary>Types the path into a file dialog and confirms it.</summary>
        public static Func<Form, string> PickFile(string path) => form =>
        {
            var label = form.Controls.OfType<Label>().First(l => l.Text == "File name:");
            form.Controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = path;
            form.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            return path;
        };

        /// <summary>Picks the folder in a folder dialog and confirms it.</summary>
        public static Func<Form, string> PickFolder(string path) => form =>
        {
            ((FolderBrowserDialog)Get<CommonDialog>(form, "owner")).SelectedPath = path;
            form.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text == "OK").PerformClick();
            return path;
        };

        /// <summary>Reads what the window shows, then closes it.</summary>
        public static Func<Form, string> Close<T>(Func<T, string> read) where T : Form => form =>
        {
            var text = read((T)form);
            form.Close();
            return text;
        };
    }
}
