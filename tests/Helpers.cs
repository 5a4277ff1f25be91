/*
 * Gives the tests reflection access to the program's non-public methods, fields and properties
 * (Priv). It answers modal dialogs from a timer (Dialogs), builds and tears down the main
 * KnxProject window with access to its data set, tabs, grid and toolbox (Window), and makes
 * temporary and data file paths (Files). Tests create a Window, drive its handlers through Priv,
 * and wrap each step that opens dialogs in a Dialogs scope whose answers are queued in the order
 * the dialogs appear. Parallel test runs are turned off for the assembly, because Dialogs answers
 * whatever modal form is open anywhere in the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Client;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Reaches the program's non-public members the way its own event handlers do.</summary>
    static class Priv
    {
        /// <summary>
        /// Instance and static, public and non-public: every lookup below sees all four kinds.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// target is either an instance, or a Type for static members. Methods are tried by name
        /// and argument count. One whose parameter types reject the arguments throws
        /// ArgumentException, and the next one is tried. MissingMethodException is thrown if none
        /// accepts them.
        /// </summary>
        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            foreach (MethodInfo m in type.GetMethods(All))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    // The method's own exception is rethrown, so tests can assert on it directly
                    // rather than on TargetInvocationException.
                    try { return m.Invoke(target is Type ? null : target, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                    catch (ArgumentException) { }
                }
            }
            throw new MissingMethodException(type.Name, name);
        }

        /// <summary>
        /// Fields are looked up first, then properties, by exact name. The value is cast to T, so a
        /// wrong T throws InvalidCastException.
        /// </summary>
        public static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            FieldInfo f = type.GetField(name, All);
            if (f != null) return (T)f.GetValue(instance);
            return (T)type.GetProperty(name, All).GetValue(instance, null);
        }

        /// <summary>
        /// The lookup order is the same as in Get: a field first, then a property.
        /// </summary>
        public static void Set(object target, string name, object value)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            FieldInfo f = type.GetField(name, All);
            if (f != null) f.SetValue(instance, value);
            else type.GetProperty(name, All).SetValue(instance, value, null);
        }

        public static Type ClientType(string name)
        {
            // throwOnError is true, so an unknown name throws instead of returning null.
            return typeof(KnxProject).Assembly.GetType("Client." + name, true);
        }
    }

    /// <summary>
    /// Answers the program's modal dialogs (message boxes, InputBox, the page picker) in the order
    /// given, from a UI timer that ticks inside their modal loop, as a user would.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        readonly Timer timer = new Timer();
        /// <summary>
        /// Each dialog seen is recorded as its title, '|', then the text of all its controls. The
        /// list is public so tests can read it after disposal.
        /// </summary>
        public readonly List<string> Seen = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            foreach (Action<Form> a in answers) this.answers.Enqueue(a);
            // The open forms are scanned every 50 ms.
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The topmost modal form: a dialog opened from another dialog is answered first.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // A tick with no modal dialog open does nothing and uses no answer.
                if (form == null) return;
                Seen.Add(form.Text + "|" + TextOf(form));
                // Once the queue is empty, each further dialog is cancelled.
                Action<Form> answer = this.answers.Count > 0 ? this.answers.Dequeue() : Button(DialogResult.Cancel);
                // Answered after the tick, the timer resting till then: a dialog the answer opens is answered in turn.
                timer.Stop();
                // BeginInvoke posts the answer to the form's message queue, so it runs after this
                // tick returns.
                form.BeginInvoke(new MethodInvoker(delegate { timer.Start(); answer(form); }));
            };
            timer.Start();
        }

        /// <summary>
        /// Depth-first: the control's text, then each child's text, joined by spaces. An empty text
        /// still adds a space.
        /// </summary>
        static string TextOf(Control c)
        {
            string s = c.Text;
            foreach (Control child in c.Controls) s += " " + TextOf(child);
            return s;
        }

        public static Action<Form> Button(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result.
            return delegate(Form f) { f.DialogResult = result; };
        }

        /// <summary>Answers Mono's file dialog (a managed modal form) as a user does: types the name, presses Save/Open.</summary>
        public static Action<Form> FileName(string path)
        {
            return delegate(Form f)
            {
                // Only direct children are searched. Single throws unless there is exactly one
                // drop-down combo box and exactly one Save or Open button.
                f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        /// <summary>Types text into the dialog's first editable text box, then confirms it.</summary>
        public static Action<Form> Type(string text)
        {
            return delegate(Form f)
            {
                // Find is depth-first, so the first box in that order that is not read-only gets
                // the text.
                foreach (TextBox box in Find<TextBox>(f))
                {
                    if (!box.ReadOnly) { box.Text = text; break; }
                }
                // The text is also written to a public Input property when the form's type has
                // one.
                PropertyInfo input = f.GetType().GetProperty("Input");
                if (input != null) input.SetValue(f, text, null);
                f.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Lazily yields every descendant, each parent before its children.
        /// </summary>
        public static IEnumerable<T> Find<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in Find<T>(c)) yield return inner;
            }
        }

        public void Dispose()
        {
            // Stopped first, so no tick can answer a dialog after the scope ends. Seen stays
            // readable.
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>The main window as Main builds it: config read, splash shown, window shown and loaded.</summary>
    sealed class Window : IDisposable
    {
        public readonly KnxProject Form;

        public Window()
        {
            // Load_ConfigData, a static method of KnxProject, runs before the form is built.
            Priv.Call(typeof(KnxProject), "Load_ConfigData");
            CSparpSplash.Splash.ShowSplash(new Bitmap(16, 16));
            Form = new KnxProject();
            Form.Show();
            // DoEvents handles the messages left pending by showing the form before any test step
            // runs.
            Application.DoEvents();
        }

        /// <summary>
        /// Read by reflection on each access, so they return the form's current field values.
        /// </summary>
        public KnxDataSet Data { get { return Priv.Get<KnxDataSet>(Form, "knxDataSet"); } }
        public TabControl Tabs { get { return Priv.Get<TabControl>(Form, "tabControl1"); } }
        public PropertyGrid Grid { get { return Priv.Get<PropertyGrid>(Form, "PropertyGrid1"); } }
        /// <summary>
        /// Each tab holds its RTS_TabPage as its first child control.
        /// </summary>
        public RTS_TabPage Page(int i) { return (RTS_TabPage)Tabs.TabPages[i].Controls[0]; }

        public void Click(string handler) { Priv.Call(Form, handler, Form, EventArgs.Empty); }

        public RTS_TabPage AddPage()
        {
            Click("AddPage_Click");
            // The new page is taken to be the last tab.
            return Page(Tabs.TabCount - 1);
        }

        /// <summary>Drops a toolbox item on the page at (x, y), as a mouse drag from the toolbox would.</summary>
        public Control Drop(RTS_TabPage page, Silver.UI.ToolBoxItem item, int x, int y)
        {
            List<Control> before = new List<Control>();
            foreach (Control c in page.Controls) before.Add(c);
            // DragEventArgs carries screen coordinates, so (x, y) on the page is converted first.
            Point screen = page.PointToScreen(new Point(x, y));
            DragEventArgs e = new DragEventArgs(new DataObject(item), 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Move);
            Priv.Call(Form, "Page_DragDrop", page, e);
            // The returned control is the first child that was not there before the drop. If
            // Page_DragDrop adds none, InvalidOperationException is thrown.
            foreach (Control c in page.Controls)
                if (!before.Contains(c)) return c;
            throw new InvalidOperationException("no control was created");
        }

        /// <summary>
        /// Searches each toolbox tab in order and returns the first item with that caption. An
        /// unknown caption throws ArgumentException.
        /// </summary>
        public Silver.UI.ToolBoxItem Item(string caption)
        {
            Silver.UI.ToolBox box = Priv.Get<Silver.UI.ToolBox>(Form, "toolBox1");
            for (int t = 0; t < box.TabCount; t++)
                foreach (Silver.UI.ToolBoxItem item in box[t].Items)
                    if (item.Caption == caption) return item;
            throw new ArgumentException(caption);
        }

        public KnxDataSet.PropertiesRow Property(Control c, string name)
        {
            // as gives null when the handler returns no PropertiesRow.
            return Priv.Call(Form, "GetPropertiesRow", c, name) as KnxDataSet.PropertiesRow;
        }

        public KnxDataSet.ControlsRow Row(Control c)
        {
            // Rows are matched by the control's Name, and both zero matches and more than one give
            // null.
            KnxDataSet.ControlsRow[] rows = (KnxDataSet.ControlsRow[])Data.Controls.Select("Name = '" + c.Name + "'");
            return rows.Length == 1 ? rows[0] : null;
        }

        public void Dispose()
        {
            // Both data sets are marked unchanged before the form is disposed, so no pending edits
            // remain for its disposal. The library set is skipped when it is null.
            Data.AcceptChanges();
            KnxDataSet library = Priv.Get<KnxDataSet>(Form, "knxLibraryDataSet");
            if (library != null) library.AcceptChanges();
            Form.Dispose();
            Application.DoEvents();
        }
    }

    static class Files
    {
        public static string Temp(string name)
        {
            // All temporary files go into one knxtests folder, which is created if needed.
            string dir = Path.Combine(Path.GetTempPath(), "knxtests");
            Directory.CreateDirectory(dir);
            // A 32-digit GUID prefix makes each path unique per call. Only the folder is created,
            // not the file.
            return Path.Combine(dir, Guid.NewGuid().ToString("N") + "_" + name);
        }

        public static string Data(string name)
        {
            // The data folder beside the test assembly.
            return Path.Combine(Path.GetDirectoryName(typeof(Files).Assembly.Location), "data", name);
        }
    }
}
