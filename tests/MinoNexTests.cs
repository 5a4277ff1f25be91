/*
 * xUnit tests for the MinoNex WinForms controls: each test sets properties on a control, then
 * checks its Text, Size, rendered pixels or inner parts reached through Priv. Property editors are
 * exercised through PropertyGridHost, which gives a UITypeEditor a context and drop-down service,
 * records what a drop-down list offers and commits its last row. The thread culture is switched to
 * invariant per test instance and restored on Dispose, so number separators and day and month
 * names are the same on every machine. Small static helpers build CommObjects tables, solid
 * bitmaps and pixel samples.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using MinoNex;
using MinoNex.CounterLib;
using Xunit;

namespace Tests
{
    /// <summary>Each MinoNex control family computes what it shows from the input it gets.</summary>
    public class MinoNexTests : IDisposable
    {
        /// <summary>
        /// Captured by the field initializer, before the constructor changes the culture, so
        /// Dispose can put back the runner's own culture.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public MinoNexTests() { Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture; }

        public void Dispose() { Thread.CurrentThread.CurrentCulture = culture; }

        [Fact]
        public void ValueDisplaysFormatTheReceivedValueWithUnitAndScale()
        {
            KnxValueVolt_9020 volt = new KnxValueVolt_9020();
            volt.Value = 12.34;
            // 12.34 shows with one decimal; with KScale the same value is multiplied by 1000 into
            // mV and gets an explicit sign.
            Assert.Equal("12.3 V", volt.Text);
            volt.KScale = true;
            Assert.Equal("+ 12340.0 mV", volt.Text);

            KnxValuePower_9024 power = new KnxValuePower_9024();
            power.KScale = true;
            power.Value = 1.5;
            // KScale on power multiplies by 1000 (1.5 gives 1500.0), with no sign prefix since
            // SignEnabled is not set.
            Assert.Equal("1500.0 W", power.Text);

            KnxValueGeneric_9 generic = new KnxValueGeneric_9();
            generic.ValueLabel = "l/h";
            generic.SignEnabled = true;
            generic.KScale = false;
            generic.Value = -2.5;
            // SignEnabled puts the sign with a space before the number, and ValueLabel becomes the
            // unit.
            Assert.Equal("- 2.5 l/h", generic.Text);

            // The speed shows in Km/h or m/s, converted the same way when the value or KScale is set.
            KnxValueWsp_9005 wind = new KnxValueWsp_9005();
            wind.Value = 10;
            wind.KScale = false;
            // 10 m/s times 3.6 gives 36 Km/h, shown with no decimals.
            Assert.Equal("+ 36 Km/h", wind.Text);
            wind.KScale = true;
            // Only consistency is checked here: re-sending the same value after KScale changed
            // must not change the text.
            string scaled = wind.Text;
            wind.Value = 10;
            Assert.Equal(scaled, wind.Text);

            KnxThermometer thermometer = new KnxThermometer();
            thermometer.Value = 21.5;
            Assert.Equal("21.5°c", thermometer.Text);

            KnxDataLabel_DPT5 label = new KnxDataLabel_DPT5();
            label.UnitType = KnxDataLabel_DPT5.enumUnitType.Percent;
            // With no value received yet the label shows zero and the Percent unit.
            Assert.Equal("0 %", label.Text);
        }

        [Fact]
        public void SwitchDrawsImageOnOrImageOffAsValueChanges()
        {
            using (KnxDataSwitch sw = new KnxDataSwitch())
            {
                sw.Text = "";
                sw.ImageOn = Solid(Color.Red);
                sw.ImageOff = Solid(Color.Blue);
                // With empty text the switch sizes itself to the 16x16 image plus X_Offset
                // horizontally.
                Assert.Equal(new Size(16 + KnxDataSwitch.X_Offset, 16), sw.Size);

                sw.Value = KnxDataSwitch.OnOff.On;
                // Centre samples the rendered middle pixel, so this checks which image is painted,
                // not just which is stored.
                Assert.Equal(Color.Red.ToArgb(), Centre(sw));
                sw.Value = KnxDataSwitch.OnOff.Off;
                Assert.Equal(Color.Blue.ToArgb(), Centre(sw));
            }
        }

        [Fact]
        public void ThermostatsShowTheSetTemperature()
        {
            using (KnxThermostat thermostat = new KnxThermostat())
            using (KnxThermostatExt ext = new KnxThermostatExt())
            using (KnxCronoThermostat crono = new KnxCronoThermostat())
            {
                thermostat.SetTemperature = 21.5f;
                // The set point is held in an inner counter as an integer with an implied decimal:
                // 21.5 becomes 215 with DecimalPosition 1.
                KnxCounter counter = Priv.Get<KnxCounter>(thermostat, "cntTemperatureSet");
                Assert.Equal(215, counter.Value);
                Assert.Equal(1, counter.DecimalPosition);

                ext.SetTemperature = 18.5f;
                Assert.Equal(185, Priv.Get<KnxCounter>(ext, "cntTemperatureSet").Value);

                crono.SetTemperature = 21.5f;
                Assert.Equal("21.5 °", crono.Text);
                // The crono thermostat clamps 40 to 35, and both the property and the text show
                // the clamped value.
                crono.SetTemperature = 40f;
                Assert.Equal(35f, crono.SetTemperature);
                Assert.Equal("35.0 °", crono.Text);
            }
        }

        [Fact]
        public void ThermostatClicksOnTheControlOrItsPartsReachItsClickSubscribers()
        {
            using (KnxThermostat thermostat = new KnxThermostat())
            using (KnxThermostatExt ext = new KnxThermostatExt())
            using (KnxCronoThermostat crono = new KnxCronoThermostat())
            {
                string seen = "";
                thermostat.Click += (sender, e) => seen += " thermostat";
                ext.Click += (sender, e) => seen += " ext";
                crono.Click += (sender, e) => seen += " crono";
                // For each control an inner part is clicked first, then the control itself; each
                // should add its own word twice and nothing to the others.
                foreach (var c in new (Control control, string part)[] { (thermostat, "label1"), (ext, "btnSet"), (crono, "lblCurrentTemperature") })
                {
                    Priv.Call(Priv.Get<Control>(c.control, c.part), "OnClick", EventArgs.Empty);
                    Priv.Call(c.control, "OnClick", EventArgs.Empty);
                }
                Assert.Equal(" thermostat thermostat ext ext crono crono", seen);
            }
        }

        [Fact]
        public void CommObjectSelectorsListOnlyTheirDatapointTypes()
        {
            // The trailing digits in each name repeat its DatapointType only to make the expected
            // lists readable.
            DataTable t = CommObjects("a1", 1, "b3", 3, "c5", 5, "d9", 9, "e10", 10, "f11", 11, "g12", 12, "h14", 14);
            // Expected lists are space-joined in table row order; a bar accepts several types
            // until DataPointConnected narrows it to one.
            var cases = new (Control control, string property, string expected)[]
            {
                (new KnxDataSwitch { dataTable = t }, "CommObject", "a1"),
                (new KnxDataSwitch_3007 { dataTable = t }, "CommObject", "b3"),
                (new KnxSetPoint_14 { dataTable = t }, "CommObject", "h14"),
                (new KnxValueVolt_9020 { dataTable = t }, "CommObject", "d9"),
                (new KnxThermometer { dataTable = t }, "CommObject", "d9"),
                (new KnxDataLabel_DPT5 { CommObjects = t }, "CommObject", "c5"),
                (new KnxHVProgressBar { dataTable = t }, "CommObject", "c5 d9 h14"),
                (new KnxHVProgressBar { dataTable = t, DataPointConnected = 9 }, "CommObject", "d9"),
                (new KnxDataDimmer_5001 { CommObjects = t }, "CommObject", "b3 c5 d9 g12 h14"),
                (new KnxCounter_12001 { dataTable = t }, "CommObject", "g12"),
                (new KnxDate { dataTable = t }, "CommObject", "f11"),
                (new KnxTime { dataTable = t }, "CommObject", "e10"),
                (new KnxThermostat { groupAddresses = t }, "TxCommObject", "d9"),
            };
            foreach (var c in cases)
            {
                // Opening the editor makes it drop down its list, which the host reads and then
                // commits by choosing the last row.
                PropertyGridHost grid = PropertyGridHost.Edit(c.control, c.property);
                string listed = string.Join(" ", grid.Listed);
                Assert.Equal(c.control.Name + ": " + c.expected, c.control.Name + ": " + listed);
                // The edited result must be the last listed name, since that is the row the host
                // selects before sending Return.
                Assert.Equal(c.control.Name + ": " + grid.Listed.Last(), c.control.Name + ": " + grid.Result);
                c.control.Dispose();
            }
        }

        [Fact]
        public void DimmerTakesItsRangeFromTheCommObjectAndClampsTheValue()
        {
            using (KnxDataDimmer_5001 dimmer = new KnxDataDimmer_5001())
            {
                int changed = 0;
                dimmer.ValueChanged += delegate { changed++; };
                dimmer.CommObjects = CommObjects("signed", 6, "counter", 13);
                dimmer.CommObject = "signed";
                Assert.Equal(-128f, dimmer.Minimum);
                Assert.Equal(127f, dimmer.Maximum);

                // 500 is clamped to the signed byte maximum 127; the counter shows ValueChanged
                // fired once here and not when the comm object was assigned.
                dimmer.Value = 500;
                Assert.Equal(127f, dimmer.Value);
                Assert.Equal(1, changed);
                // The thumb's x runs from 11 at Minimum to Width - 12 at Maximum.
                Assert.Equal(dimmer.Width - 12, Thumb(dimmer));
                dimmer.Value = -500;
                Assert.Equal(11, Thumb(dimmer));

                // A 4-byte signed object takes the whole 32-bit range; a name with no row is refused and not kept.
                dimmer.CommObject = "counter";
                Assert.Equal((float)int.MaxValue, dimmer.Maximum);
                Assert.ThrowsAny<Exception>(() => dimmer.CommObject = "missing");
                Assert.Equal("counter", dimmer.CommObject);
            }
        }

        [Fact]
        public void DateAndTimeShowTheReceivedValueInTheChosenForm()
        {
            using (KnxDate date = new KnxDate())
            using (KnxTime time = new KnxTime())
            {
                date.Date = "2024-03-05";
                // Under the invariant culture the short form puts the month first; the long form
                // adds the weekday and month names.
                Assert.Equal("03/05/2024", date.Text);
                date.ShortFormActive = false;
                Assert.Equal("Tuesday, 05 March 2024", date.Text);

                time.Time = "14:05:09";
                Assert.Equal("14:05:09", time.Text);
                // In short form the text becomes the selected day's name plus hours and minutes,
                // dropping the seconds.
                time.DaySelected = 9;
                time.ShortFormActive = true;
                Assert.Equal("Sunday 14:05", time.Text);
            }
        }

        [Fact]
        public void SceneEditorsShowOnlyThisScenesStepsAndSwitchAddresses()
        {
            DataTable scenes = new DataTable("Scenes");
            scenes.Columns.Add("Control", typeof(int));
            scenes.Columns.Add("Scene", typeof(int));
            scenes.Columns.Add("GroupAddress", typeof(string));
            scenes.Columns.Add("Value", typeof(string));
            scenes.Columns.Add("DelayInSec", typeof(int));
            // Rows for control 3 are added out of Scene order and mixed with a row for control 4,
            // so the test checks both filtering and sorting.
            scenes.Rows.Add(3, 2, "1/1/2", "0", 0);
            scenes.Rows.Add(4, 1, "1/1/1", "1", 0);
            scenes.Rows.Add(3, 1, "1/1/1", "1", 5);
            DataTable addresses = CommObjects("light", 1, "temp", 9);
            // The address table needs a GroupAddress column next to Name and DatapointType for the
            // scene's CommObject editor.
            addresses.Columns.Add("GroupAddress", typeof(string));

            using (KnxScene scene = new KnxScene())
            {
                scene.Name = "KnxScene3";
                scene.dataTable = scenes;
                scene.groupAddresses = addresses;

                // The Value editor drops down a grid, not a list, so the host only records it in
                // Shown.
                DataGridView steps = (DataGridView)PropertyGridHost.Edit(scene, "Value").Shown;
                DataView view = (DataView)steps.DataSource;
                Assert.Equal(new[] { "3:1", "3:2" }, view.Cast<DataRowView>().Select(r => r["Control"] + ":" + r["Scene"]).ToArray());
                // The editor sets the Control column's default to this scene's number, so rows
                // added in the grid belong to KnxScene3.
                Assert.Equal(3, scenes.Columns["Control"].DefaultValue);

                // Only the type 1 object is offered; the type 9 one is left out.
                Assert.Equal(new[] { "light" }, PropertyGridHost.Edit(scene, "CommObject").Listed);
            }
        }

        /// <summary>
        /// Reads the slider's private thumbLocation field through reflection and returns its x
        /// coordinate.
        /// </summary>
        static int Thumb(KnxDataSliderBase slider)
        {
            return ((Point)typeof(KnxDataSliderBase).GetField("thumbLocation", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(slider)).X;
        }

        /// <summary>
        /// Builds a CommObjects table from alternating name and DatapointType arguments; an odd
        /// count makes the last pair read past the array and throw.
        /// </summary>
        static DataTable CommObjects(params object[] nameAndType)
        {
            DataTable t = new DataTable("CommObjects");
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("DatapointType", typeof(int));
            for (int i = 0; i < nameAndType.Length; i += 2)
                t.Rows.Add(nameAndType[i], nameAndType[i + 1]);
            return t;
        }

        /// <summary>
        /// 16x16 to match the size the switch test expects from its images.
        /// </summary>
        static Bitmap Solid(Color color)
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b)) g.Clear(color);
            return b;
        }

        /// <summary>
        /// Renders the whole control off-screen and returns the ARGB of its middle pixel, using
        /// integer division for odd sizes.
        /// </summary>
        static int Centre(Control c)
        {
            using (Bitmap b = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(b, new Rectangle(Point.Empty, c.Size));
                return b.GetPixel(c.Width / 2, c.Height / 2).ToArgb();
            }
        }
    }

    /// <summary>
    /// What a PropertyGrid hands a UITypeEditor: the context of the edited property and the
    /// drop-down service. A drop-down list is bound, read, and its last row picked with Return.
    /// </summary>
    sealed class PropertyGridHost : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        public object Instance { get; private set; }
        public PropertyDescriptor PropertyDescriptor { get; private set; }
        /// <summary>
        /// No container is offered, so an editor cannot reach design-time services through it.
        /// </summary>
        public IContainer Container { get { return null; } }
        /// <summary>
        /// Last control handed to DropDownControl, whatever its type.
        /// </summary>
        public Control Shown;
        /// <summary>
        /// Stays empty unless a ListBox with items was dropped down.
        /// </summary>
        public string[] Listed = new string[0];
        /// <summary>
        /// Whatever the editor's EditValue returned for this edit.
        /// </summary>
        public object Result;

        public static PropertyGridHost Edit(object component, string property)
        {
            PropertyGridHost host = new PropertyGridHost();
            host.Instance = component;
            // The property is looked up by name on the component's descriptors, so attributes such
            // as its Editor are honoured.
            host.PropertyDescriptor = TypeDescriptor.GetProperties(component)[property];
            UITypeEditor editor = (UITypeEditor)host.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
            // The host serves as both context and service provider, and the editor starts from the
            // property's current value.
            host.Result = editor.EditValue(host, host, host.PropertyDescriptor.GetValue(component));
            return host;
        }

        public void DropDownControl(Control control)
        {
            Shown = control;
            ListBox list = control as ListBox;
            if (list == null) return;
            // A list that is never placed on a form has no binding context, and a data-bound list
            // would show no items without one.
            list.BindingContext = new BindingContext();
            // GetItemText applies DisplayMember, so Listed holds the text the user would see.
            Listed = list.Items.Cast<object>().Select(list.GetItemText).ToArray();
            if (Listed.Length == 0) return;
            list.SelectedIndex = Listed.Length - 1;
            // Sends Return as a preview key, so a Return handler on the list can commit the
            // selected row as the edit's result.
            Priv.Call(list, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Return));
        }

        public void CloseDropDown() { }
        /// <summary>
        /// Any modal editor is answered with Cancel.
        /// </summary>
        public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
        /// <summary>
        /// Only the drop-down service is provided; every other request gets null.
        /// </summary>
        public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
        /// <summary>
        /// Returning true lets the editor go ahead with the change.
        /// </summary>
        public bool OnComponentChanging() { return true; }
        public void OnComponentChanged() { }
    }
}
