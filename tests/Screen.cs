/*
 * Runs the main window on its own STA thread and lets a test drive it like a user. Run builds the
 * form, starts a 50 ms timer that calls Dialogs, waits until the pigsty list and grid have loaded,
 * and then hands the Screen to the test. Any exception from that thread is rethrown on the
 * caller's thread. WaitFor pumps messages, so the form and the timer keep running while a test
 * waits. Find and All search the control tree depth-first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PigPaling.Tests
{
    /// <summary>
    /// The main window as Program creates it, shown on its own UI thread. Modal dialogs are
    /// answered by a timer: message boxes are recorded and closed with Answer.
    /// </summary>
    class Screen
    {
        public Form Main;
        public List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public Action<Form> OnDialog;
        /// <summary>
        /// Holds every dialog already handled, so one that stays visible across later ticks is not
        /// recorded or answered twice.
        /// </summary>
        HashSet<Form> _seen = new HashSet<Form>();

        public static void Run(int deptID, Action<Screen> test)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                Screen screen = new Screen();
                try
                {
                    SharedLibrary.UserAuth.deptID = deptID;
                    screen.Main = Program.CreateMainForm();
                    // A Windows Forms timer ticks through this thread's message loop, so Dialogs
                    // runs only while messages are pumped, for example inside WaitFor or a modal
                    // dialog's own loop.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (s, e) => screen.Dialogs();
                    timer.Start();
                    screen.Main.Show();
                    screen.WaitFor(() => screen.Pigsties().Count > 0 && screen.Grid.Rows.Count > 0);
                    test(screen);
                    timer.Stop();
                }
                catch (Exception ex) { error = ex; }
                finally { if (screen.Main != null) screen.Main.Dispose(); }
            });
            // Windows Forms controls need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // The original exception is kept as the inner exception, so its stack trace survives.
            if (error != null) throw new Exception(error.Message, error);
        }

        void Dialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // HashSet.Add returns false for a form already seen, which skips it.
                if (form == Main || !form.Visible || !_seen.Add(form)) continue;
                // A form with a private msgbox_text field is treated as a message box; any other
                // new visible form is passed to OnDialog, which must be set by then.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                    // Setting DialogResult on a modal form closes it.
                    form.DialogResult = Answer;
                }
                else OnDialog(form);
            }
        }

        public void WaitFor(Func<bool> done)
        {
            // The deadline is checked on each pass, and the condition is polled about every 10 ms.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not reached");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                // When name is null, the first control of type T matches; a control that matches
                // is returned before its children are searched.
                if (c is T && (name == null || c.Name == name)) return (T)c;
                T found = Find<T>(c, name);
                if (found != null) return found;
            }
            return null;
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T found in All<T>(c)) yield return found;
            }
        }

        public DataGridView Grid { get { return Find<DataGridView>(Main); } }
        public SharedLibrary.ucPaging Paging { get { return Find<SharedLibrary.ucPaging>(Main); } }
        public List<DevExpress.XtraEditors.Controls.CheckedListBoxItem> Pigsties()
        {
            return Find<DevExpress.XtraEditors.CheckedComboBoxEdit>(Main).Properties.Items;
        }

        public List<string> Names()
        {
            // Column 1 holds the name, and a null cell here would throw.
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToList();
        }

        /// <summary>
        /// The position text is the first Label in the paging control whose Name is empty.
        /// </summary>
        public string Position() { return Find<Label>(Paging, "").Text; }

        /// <summary>Clicks the named button and waits until the grid is rebuilt and nothing is open.</summary>
        public void Click(string button, Func<bool> done = null)
        {
            // By default the click counts as done once DataSource is a different object; if the
            // grid keeps the same source, WaitFor times out after 20 seconds.
            object before = Grid.DataSource;
            All<Button>(Main).First(b => b.Name == button || b.Text == button).PerformClick();
            WaitFor(done ?? (() => Grid.DataSource != before));
        }

        /// <summary>Types the name filter and queries.</summary>
        public void Query(string name)
        {
            Find<TextBox>(Main, "textEdit1").Text = name;
            Click("simpleButton_query");
        }

        public void Select(params string[] names)
        {
            Grid.ClearSelection();
            // Each row's selection is set by whether its column-1 text is among the given names.
            foreach (DataGridViewRow row in Grid.Rows) row.Selected = names.Contains(row.Cells[1].Value.ToString());
        }

        public static string Data(string file)
        {
            // Resolves the file under a data folder next to the test assembly.
            return Path.Combine(Path.GetDirectoryName(typeof(Screen).Assembly.Location), "data", file);
        }
    }
}
