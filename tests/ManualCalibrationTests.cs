/*
 * Drives the main calibration window, which creates its own Meter, through the port dialog and its
 * menus, against a fresh StandIn server for each test. Reflection reaches the window's private
 * fields: the meter and the parameter cache mp, which tests poll to learn when a sync has
 * finished. ComPort answers the modal port dialog, and Commit picks a combo box entry and raises
 * the commit event a user's choice would. Dispose closes the window, and the last test checks that
 * closing it also closes the port.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FentaVia.MF232Comm;
using Manual_Calibration;
using Xunit;

namespace Tests
{
    public class ManualCalibrationTests : IDisposable
    {
        /// <summary>
        /// Initialisers run in order, so the window exists before the server starts; it does not
        /// connect until ComPort gives it the port name.
        /// </summary>
        private readonly Ui ui = new Ui(() => new SmartTrak2());
        private readonly string port = StandIn.Start();

        public void Dispose() { ui.Dispose(); }

        private T Get<T>(string field) { return Ui.Get<T>(ui.Form, field); }

        /// <summary>
        /// Read from the window each time, since the window owns and creates the meter.
        /// </summary>
        private Meter Meter { get { return Get<Meter>("meter"); } }

        private MeterParameters.MeterParameters Mp { get { return Get<MeterParameters.MeterParameters>("mp"); } }

        private void Click(string menuItem) { ui.Do(() => Get<ToolStripMenuItem>(menuItem).PerformClick()); }

        private void ComPort(string name)
        {
            // Start is used because the port menu item shows the dialog modally.
            ui.Start(() => Get<ToolStripMenuItem>("portToolStripMenuItem").PerformClick());
            PortDialogBox dialog = ui.Wait<PortDialogBox>();
            ui.Do(() =>
            {
                // The dialog offers COM1 until a name is typed.
                Assert.Equal("COM1", Ui.Get<TextBox>(dialog, "portNameBox").Text);
                Ui.Get<TextBox>(dialog, "portNameBox").Text = name;
                Ui.Get<Button>(dialog, "okButton").PerformClick();
            });
        }

        /// <summary>Opens the port and waits until the sync has reached its last value.</summary>
        private void Connect()
        {
            ComPort(port);
            Ui.Until(() => Mp.ID.Version == "2.51", "sync");
        }

        private void Commit(string comboBox, int index)
        {
            ComboBox combo = Get<ComboBox>(comboBox);
            ui.Do(() =>
            {
                combo.SelectedIndex = index;
                // Setting SelectedIndex from code does not raise SelectionChangeCommitted, which
                // WinForms raises only for a user's pick, so it is invoked directly.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(combo, new object[] { EventArgs.Empty });
            });
        }

        [Fact]
        public void TitleShowsProductAndVersion()
        {
            // The title carries the product name and a version beginning 2.5.
            Assert.StartsWith("Manual Calibration ver 2.5", ui.Text(ui.Form));
        }

        [Fact]
        public void ComPortOpensTheMeterAndTheLivePanelFills()
        {
            Connect();
            Assert.True(Meter.IsOpen);
            string prefix = port.ToLower() + ": ";
            Ui.Until(() => ui.Text(Get<Label>("comPortCountLabel")).StartsWith(prefix)
                && Convert.ToInt32(ui.Text(Get<Label>("comPortCountLabel")).Substring(prefix.Length)) > 1, "frame counter");
            // The remaining values are checked at once, so they must already be filled when the
            // dac value shows.
            Ui.Until(() => ui.Text(Get<Label>("dacDisplay")) == "30000", "valve dac from Ttda");
            Assert.Equal("5.000", ui.Text(Get<Label>("flowDisplay")));
            Assert.Equal("5.000", ui.Text(Get<Label>("setpointDisplay")));
            Assert.Equal("10.00", ui.Text(Get<Label>("fullScaleDisplay")));
            Assert.Equal("sl/m", ui.Text(Get<ComboBox>("unitsComboBox")));
            Assert.Equal("sl/m", ui.Text(Get<Label>("flowUnitsDisplay")));
            Assert.Equal("Air", ui.Text(Get<ComboBox>("gasComboBox")));
            Assert.Equal("Air", ui.Text(Get<Label>("gasDisplay")));
            Assert.Equal("0-5volt/4-20ma", ui.Text(Get<Label>("analogOutDisplay")));
            Assert.Equal("Automatic", ui.Text(Get<ComboBox>("valveComboBox")));
            Assert.Equal("Pilot/RS232", ui.Text(Get<Label>("setpointSourceDisplay")));
            Assert.True(ui.Do(() => Get<TextBox>("setpointBox").Enabled));
            // Analog input values are checked in the cache, not on screen.
            Assert.Equal("4.002", Mp.Analog.InFourZero);
            Assert.Equal("0.003", Mp.Analog.InTwentyZero);

            // A meter without a valve disables the controller-only controls.
            Meter.SendMeter("~TYPE", "Meter");
            Ui.Until(() => !ui.Do(() => Get<TextBox>("setpointBox").Enabled), "type Meter");
            Assert.False(ui.Do(() => Get<ComboBox>("valveComboBox").Enabled));
            Assert.False(ui.Do(() => Get<ComboBox>("setpointSourceComboBox").Enabled));
        }

        [Fact]
        public void RefusedPortShowsAPortErrorAndLeavesThePanel()
        {
            // Nothing listens on port 1, so the connection is refused and opening the port throws.
            ComPort("127.0.0.1:1");
            Form box = null;
            // The message box is looked for among the open forms by type name, and its text by
            // scanning its private string fields for the Port Error prefix.
            Ui.Until(() => (box = ui.Do(() => Application.OpenForms.Cast<Form>()
                .FirstOrDefault(f => f.GetType().Name.Contains("MessageBox")))) != null, "message box");
            string message = ui.Do(() => box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))
                .FirstOrDefault(s => s != null && s.StartsWith("Port Error: ")));
            Assert.NotNull(message);
            ui.Do(() => box.Close());
            // After the failure the meter stays closed and the panel keeps its initial values.
            Assert.False(Meter.IsOpen);
            Assert.Equal("Com:", ui.Text(Get<Label>("comPortCountLabel")));
            Assert.Equal("0.000", ui.Text(Get<Label>("flowDisplay")));
        }

        [Fact]
        public void SettingsAreWrittenAndShownAsTheMeterReports()
        {
            Connect();
            // The indexes stand for scc/m, 1-5volt/4-20ma, Closed, 4-20ma and O2, as the displays
            // checked below show.
            Commit("unitsComboBox", 1);
            Commit("analogOutComboBox", 2);
            Commit("valveComboBox", 1);
            Commit("setpointSourceComboBox", 4);
            Commit("gasComboBox", 2);
            Ui.Until(() => ui.Text(Get<Label>("gasDisplay")) == "O2", "gas reported back");
            // Changing the gas also changes the full scale the meter reports, here to 30.00.
            Ui.Until(() => ui.Text(Get<Label>("fullScaleDisplay")) == "30.00", "full scale of the new gas");
            Assert.Equal("scc/m", ui.Text(Get<Label>("flowUnitsDisplay")));
            Assert.Equal("scc/m", ui.Text(Get<Label>("fullScaleUnitsDisplay")));
            Assert.Equal("1-5volt/4-20ma", ui.Text(Get<Label>("analogOutDisplay")));
            Assert.Equal("Closed", ui.Text(Get<Label>("valveDisplay")));
            Assert.Equal("4-20ma", ui.Text(Get<Label>("setpointSourceDisplay")));
            // The closed valve stops the flow.
            Ui.Until(() => ui.Text(Get<Label>("flowDisplay")) == "0.000", "flow with the valve closed");

            // A valve report by name is kept as the valve's name; its index stays as reported.
            typeof(Meter).GetMethod("OnValveEvent", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Meter, new object[] { new MF232.MeterEventArgs("Vset", "Purge", new byte[2]) });
            Assert.Equal("Purge", Mp.User.Valve);
            // The 1 is the index of the Closed choice committed earlier in this test.
            Assert.Equal("1", Mp.User.ValveIndex);
        }

        [Fact]
        public void SetpointIsWrittenOnEnterAndConfirmedByTheMeter()
        {
            Connect();
            TextBox box = Get<TextBox>("setpointBox");
            // Key returns whether the box refused the key: a letter is refused, a digit accepted.
            Assert.True(ui.Key(box, 'a'));
            Assert.False(ui.Key(box, '7'));
            // Key only raises the event and types nothing, so the text is set directly.
            ui.Do(() => box.Text = "7");
            Assert.Equal(System.Drawing.Color.Crimson, ui.Do(() => { ui.Key(box, '\r'); return box.ForeColor; }));
            ui.Confirmed(box, "7");
            // The flow following the new setpoint shows the meter itself took the value.
            Ui.Until(() => ui.Text(Get<Label>("flowDisplay")) == "7.000", "flow following the new setpoint");
        }

        [Fact]
        public void GetParametersNeedsAPort()
        {
            Click("getParametersToolStripMenuItem");
            // Without an open port the menu item opens no window.
            Assert.Empty(ui.Do(() => Application.OpenForms.OfType<GetParamsForm>().ToList()));
            // Made without a port, the window closes itself once shown.
            Assert.Equal(DialogResult.Cancel, ui.Do(() => new GetParamsForm(Meter).ShowDialog()));
        }

        [Fact]
        public void GetParametersShowsEachValueAndClosesAfterTheVersion()
        {
            Connect();
            for (int run = 0; run < 2; run++)
            {
                // Start is used because the window is modal and the click would not return until
                // it closed.
                ui.Start(() => Get<ToolStripMenuItem>("getParametersToolStripMenuItem").PerformClick());
                GetParamsForm form = ui.Wait<GetParamsForm>();
                var seen = new System.Collections.Generic.List<string>();
                // Every value change records the label's name at that moment, giving one
                // name=value entry per parameter shown.
                ui.Do(() => Ui.Get<TextBox>(form, "paramsValueBox").TextChanged +=
                    (s, e) => seen.Add(Ui.Get<Label>(form, "paramsNameLabel").Text + "=" + ((TextBox)s).Text));
                // The window closes on its own, so the test waits for it to be hidden or disposed.
                Ui.Until(() => ui.Do(() => form.IsDisposed || !form.Visible), "window closing itself");
                Assert.Contains("Gas0 Name=Air", seen);
                Assert.Contains("Gas3 KFactor=1.395", seen);
                // The version is the last value shown before the window closes; the label text
                // holds two spaces.
                Assert.Equal("Version  Number=2.51", seen.Last());
            }
            // The closed windows let go of the meter; stream frames go on and the program lives on.
            System.Threading.Thread.Sleep(1500);
            Assert.True(Meter.IsOpen);
        }

        [Fact]
        public void InfoShowsTheFactoryCopyOfTheIdentity()
        {
            Connect();
            // The serial number is changed in the meter so the info window can be shown to use the
            // factory copy, which stays ST-000123.
            Meter.SendMeter("~IDSN", "CHANGED");
            Ui.Until(() => Mp.ID.SerialNumber == "CHANGED", "serial number written");
            Click("infoMenuItem");
            Factory.FactorySettings info = ui.Wait<Factory.FactorySettings>();
            Ui.Until(() => ui.Text(Ui.Get<TextBox>(info, "passFailBox")) == "Pass", "factory values");
            Assert.Equal("2.51", ui.Text(Ui.Get<TextBox>(info, "firmwareVersionBox")));
            Assert.Equal("ST-000123", ui.Text(Ui.Get<TextBox>(info, "serialNumberBox")));
            Assert.Equal("2026121410", ui.Text(Ui.Get<TextBox>(info, "manufactureNumberBox")));
            Assert.Equal("12/14/2026", ui.Text(Ui.Get<TextBox>(info, "dateBox")));
            Assert.Equal("Controller", ui.Text(Ui.Get<TextBox>(info, "typeBox")));
        }

        [Fact]
        public void AdjustmentsShowTheCacheAndWriteOnEnter()
        {
            Connect();
            // Gas index 3 is Ar, the gas whose values the adjustment window shows.
            Commit("gasComboBox", 3);
            Ui.Until(() => Mp.User.GasNameIndex == "3", "gas selected");
            for (int run = 0; run < 2; run++)
            {
                Click("adjustMenuItem");
                MeterSettings settings = ui.Wait<MeterSettings>();
                // Boxes are looked up by control name in the window's Controls collection.
                TextBox kFactor = (TextBox)ui.Do(() => settings.Controls["Gask"]);
                TextBox pControl = (TextBox)ui.Do(() => settings.Controls["Ppid"]);
                Assert.Equal("Ar", ui.Text(settings.Controls["Gasn"]));
                Assert.Equal("40.000", ui.Text(settings.Controls["Gasf"]));
                Assert.Equal("1.784", ui.Text(settings.Controls["Gasd"]));
                Assert.Equal("8", ui.Text(settings.Controls["Boxc"]));
                // Only the first run writes; the second run reopens the window and must show the
                // confirmed values from the cache.
                if (run == 0)
                {
                    Assert.Equal("1.395", ui.Text(kFactor));
                    Assert.Equal("0.500", ui.Text(pControl));
                    ui.Do(() => { kFactor.Text = "1.234"; pControl.Text = "0.75"; });
                    // The k-factor box turns crimson at once and stays so until the meter confirms
                    // the value.
                    Assert.Equal(System.Drawing.Color.Crimson, ui.Do(() => { ui.Key(kFactor, '\r'); return kFactor.ForeColor; }));
                    ui.Key(pControl, '\r');
                }
                ui.Confirmed(kFactor, "1.234");
                ui.Confirmed(pControl, "0.75");
                ui.Do(() => settings.Close());
            }
            // Another gas's k-factor stays as it was.
            Assert.Equal("0.737", Mp.Cali.KFactor[4]);
        }

        [Fact]
        public void ClosingTheWindowClosesThePortAndEndsTheProgram()
        {
            Connect();
            Meter meter = Meter;
            ui.Dispose();
            // Disposing the Ui closed the window, and the window closed the meter's port.
            Assert.False(meter.IsOpen);
            Assert.True(ui.Form.IsDisposed);
        }
    }
}
