using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Signs in with the tests' own settings (tests/App.config) and opens forms the way the main
    /// window does; answers message boxes from a WinForms timer; reads results through DataTier.
    /// </summary>
    public static class App
    {
        static Start.frmMain main;

        /// <summary>The tests' own settings (tests/App.config).</summary>
        public static KeyValueConfigurationCollection Settings
        {
            get
            {
                var map = new ExeConfigurationFileMap { ExeConfigFilename = typeof(App).Assembly.Location + ".config" };
                return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
            }
        }

        public static Start.frmMain SignIn()
        {
            if (main != null)
                return main;
            var settings = Settings;
            if (!Start.Program.SignIn(settings["Server"].Value, settings["Port"].Value, settings["Database"].Value, settings["User"].Value, settings["ReportFolder"].Value))
                throw new InvalidOperationException("sign-in failed");
            main = new Start.frmMain();
            main.Show();
            return main;
        }

        /// <summary>Clicks the main window's menu item and returns the form it opened.</summary>
        public static T Open<T>(string menuText) where T : Form
        {
            var window = SignIn();
            var item = window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).First(i => i.Text == menuText);
            item.PerformClick();
            Application.DoEvents();
            return window.MdiChildren.OfType<T>().Last();
        }

        /// <summary>
        /// Runs the action while a timer answers each message box by clicking the button with the
        /// given text ("Yes", "No", "OK", "Cancel"); returns the texts of the boxes shown.
        /// </summary>
        public static List<string> Answering(string button, Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    texts.Add(field == null ? f.Text : (string)field.GetValue(f));
                    var b = AllControls(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == button) ?? AllControls(f).OfType<Button>().First();
                    b.PerformClick();
                }
            };
            timer.Start();
            try { action(); Application.DoEvents(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>Runs the trigger and returns the text of the report preview it opens (null when none opens), closing it.</summary>
        public static string Printed(Action print)
        {
            string printed = null;
            OnDialog<Lib.frmShowFReport>(d =>
            {
                printed = string.Join("|", Get<FastReport.Report>(d, "report").PreparedPages.SelectMany(p => p.Items).Select(i => i.Text));
                d.Close();
            }, print);
            return printed;
        }

        /// <summary>Runs the trigger while a timer hands each dialog of type T that opens to the handler.</summary>
        public static void OnDialog<T>(Action<T> handler, Action trigger) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                foreach (T f in Application.OpenForms.OfType<T>().Where(f => f.Visible && f.Tag as string != "handled").ToList())
                {
                    f.Tag = "handled";
                    handler(f);
                }
            };
            timer.Start();
            try { trigger(); Application.DoEvents(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>A control or component of a form, by its field name.</summary>
        public static T Get<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new ArgumentException(name);
        }

        public static void Click(Lib.vshNavigator navigator, string button)
        {
            navigator.Items[button].PerformClick();
            Application.DoEvents();
        }

        /// <summary>A key as the keyboard gives it to the control (its command keys, then its key press).</summary>
        public static void Key(Control control, Keys key)
        {
            var message = new Message();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            control.GetType().GetMethod("ProcessCmdKey", flags, null, new[] { typeof(Message).MakeByRefType(), typeof(Keys) }, null).Invoke(control, new object[] { message, key });
            Application.DoEvents();
        }

        public static void Char(Control control, char c)
        {
            control.GetType().GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { new KeyPressEventArgs(c) });
            Application.DoEvents();
        }

        /// <summary>Types the text into the cell and presses Enter, as a user does in the grid.</summary>
        public static void Type(DataGridView grid, int column, int row, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            Key(grid, Keys.Enter);
        }

        /// <summary>Chooses the row holding the text in a list dialog (code or matter list) and confirms.</summary>
        public static void Choose(Accounting.frmCodeListBase list, string text)
        {
            Get<TextBox>(list, "tbSearch").Text = text;
            AllControls(list).OfType<Button>().First(b => b.Text == "تایید").PerformClick();
        }

        public static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (var y in AllControls(x))
                    yield return y;
            }
        }

    }
}
