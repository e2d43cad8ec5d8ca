/*
 * Drives the Factory window against a meter opened on a fresh StandIn server, pressing its
 * controls through reflection and waiting for the labels and boxes that the meter's replies fill.
 * Each test gets a new Meter and window from the constructor, and Dispose releases both. Sync
 * presses the sync button and waits for the firmware label and a confirmed serial number, so tests
 * use it to read back what a write or reset did. CloseAll closes every window and then scans the
 * meter's private delegate fields to prove that no window is still subscribed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Factory;
using FentaVia.MF232Comm;
using ResetDialogWindow;
using Xunit;

namespace Tests
{
    /// <summary>The Factory window on an open meter, as its example runs it.</summary>
    public class FactoryTests : IDisposable
    {
        /// <summary>
        /// Disposed in Dispose only after the window, so the window is gone before the link closes.
        /// </summary>
        private readonly Meter meter = new Meter();
        private readonly Ui ui;

        public FactoryTests()
        {
            meter.Open(StandIn.Start());
            // The window is built on the Ui thread with the meter already open.
            ui = new Ui(() => new Factory.Factory(meter, true));
        }

        public void Dispose()
        {
            ui.Dispose();
            meter.Dispose();
        }

        /// <summary>
        /// Fields are looked up by the designer's control names; a name that no longer exists makes
        /// GetField return null and the call fail with a null reference.
        /// </summary>
        private T Get<T>(string field) { return Ui.Get<T>(ui.Form, field); }

        private void Click(string control)
        {
            ui.Do(() =>
            {
                object c = Ui.Get<object>(ui.Form, control);
                // PerformClick is found by reflection so one helper serves Button, RadioButton and
                // ToolStripMenuItem. Running it inside ui.Do makes the click happen on the UI
                // thread, and Click returns only once the handler has.
                c.GetType().GetMethod("PerformClick").Invoke(c, null);
            });
        }

        private void Sync(string serialNumber)
        {
            Click("syncButton");
            // 2.51 is the version the server reports, and it is the value the test treats as the
            // end of a sync.
            Ui.Until(() => ui.Text(Get<Label>("firmwareVersionLabel")) == "Firmware Version: 2.51", "sync");
            ui.Confirmed(Get<TextBox>("serialNumberBox"), serialNumber);
        }

        private T Open<T>(string menuItem) where T : Form
        {
            // Because Click waits for the handler, this only works for windows shown without
            // ShowDialog; Wait then returns the first open form of type T, or times out after 30
            // seconds.
            Click(menuItem);
            return ui.Wait<T>();
        }

        /// <summary>Closes every window and checks that the meter holds none of them.</summary>
        private void CloseAll()
        {
            // ui.Dispose closes all open forms, newest first, and joins the UI thread before the
            // meter's handlers are inspected.
            ui.Dispose();
            // Only handlers whose target is a form are found, so the test's own lambda
            // subscriptions never fail this check.
            Assert.Empty(typeof(Meter).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Select(f => f.GetValue(meter)).OfType<MeterDelegate>()
                .SelectMany(d => d.GetInvocationList()).Select(d => d.Target).OfType<Form>());
        }

        [Fact]
        public void SyncReadsTheIdentity()
        {
            // ST-000123 is the serial number the server starts with.
            Sync("ST-000123");
            // Sync waits only for the firmware label and the serial number, so the manufacture
            // number is waited for on its own.
            Ui.Until(() => ui.Text(Get<Label>("manufactureNumberLabel")) == "Manufacture Num: 2026121410", "manufacture number");
            // The expected date is built from the first eight digits of that number, 2026 12 14,
            // shown as month/day/year.
            Assert.Equal("Date: 12/14/2026", ui.Text(Get<Label>("dateLabel")));
            Assert.True(ui.Do(() => Get<RadioButton>("controllerRadioButton").Checked));
            Assert.False(ui.Do(() => Get<RadioButton>("meterRadioButton").Checked));
        }

        [Fact]
        public void SerialNumberIsWrittenOnEnter()
        {
            TextBox box = Get<TextBox>("serialNumberBox");
            ui.Do(() => box.Text = "SN-42");
            // The colour is read in the same UI call as the Enter key, so the crimson state is
            // seen before any later work on the UI thread can clear it.
            Assert.Equal(System.Drawing.Color.Crimson, ui.Do(() => { ui.Key(box, '\r'); return box.ForeColor; }));
            ui.Confirmed(box, "SN-42");
            // Reading the serial back through a sync shows that the write reached the meter, not
            // only the box.
            Sync("SN-42");
        }

        [Fact]
        public void TypeButtonsShowWhatTheMeterReports()
        {
            RadioButton controller = Get<RadioButton>("controllerRadioButton");
            RadioButton meterButton = Get<RadioButton>("meterRadioButton");
            Click("meterRadioButton");
            Ui.Until(() => ui.Do(() => meterButton.Checked && !controller.Checked), "type Meter");
            Click("controllerRadioButton");
            Ui.Until(() => ui.Do(() => controller.Checked && !meterButton.Checked), "type Controller");
        }

        [Fact]
        public void ResetAllResetsOnlyOnYes()
        {
            int resets = 0;
            // The handler runs on whatever thread raises the event; the test only polls the count.
            meter.ResetFactoryEvent += (s, e) => resets++;
            // Changing the serial number first makes a reset visible: No must leave CHANGED, Yes
            // must bring back ST-000123.
            meter.SendMeter("~IDSN", "CHANGED");

            // Start is used because the reset button opens a modal dialog, and Invoke would not
            // return until that dialog closed.
            ui.Start(() => Get<Button>("factoryResetButton").PerformClick());
            ui.Do(() => Ui.Get<Button>(ui.Wait<ResetDialogUI>(), "noButton").PerformClick());
            Sync("CHANGED");
            Assert.Equal(0, resets);

            ui.Start(() => Get<Button>("factoryResetButton").PerformClick());
            ui.Do(() => Ui.Get<Button>(ui.Wait<ResetDialogUI>(), "yesButton").PerformClick());
            Ui.Until(() => resets == 1, "reset answered");
            Sync("ST-000123");
        }

        [Fact]
        public void FactoryWriteStepsTheBarAndSavesTheValues()
        {
            ProgressBar bar = Get<ProgressBar>("factoryProgressBar");
            Button button = Get<Button>("factoryWriteButton");
            List<int> steps = new List<int>();
            // Each Mark event records the bar's value at that moment, read on the UI thread.
            meter.MarkEvent += (s, e) => steps.Add(ui.Do(() => bar.Value));
            meter.SendMeter("~IDSN", "FW-1");

            Click("factoryWriteButton");
            // The button is already disabled when the click handler returns.
            Assert.False(ui.Do(() => button.Enabled));
            Ui.Until(() => ui.Do(() => button.Enabled), "button back after Mark 6");
            // Five marks step the bar to 1 through 5, and the sixth puts it back to 0.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 0 }, steps);

            FactorySettings saved = Open<FactorySettings>("factoryToolStripMenuItem");
            // The factory copy now reads FW-1, which shows the factory write saved the current
            // serial number.
            Ui.Until(() => ui.Text(Ui.Get<TextBox>(saved, "serialNumberBox")) == "FW-1", "factory copy of the serial number");
        }

        [Fact]
        public void FactoryParametersMenuOpensFilledWindows()
        {
            Assert.False(ui.Do(() => Get<ToolStripMenuItem>("tempCompToolStripMenuItem").Enabled));

            FactoryUser user = Open<FactoryUser>("userToolStripMenuItem");
            Ui.Until(() => ui.Text(Ui.Get<ComboBox>(user, "gasComboBox")) == "Air", "user gas name");
            Assert.Equal("5.000", ui.Text(Ui.Get<TextBox>(user, "setpointBox")));
            Assert.Equal("sl/m", ui.Text(Ui.Get<ComboBox>(user, "unitsComboBox")));
            Assert.Equal("Automatic", ui.Text(Ui.Get<ComboBox>(user, "valveComboBox")));

            // A closed window lets go of the meter; the next one reads the values again.
            for (int run = 0; run < 2; run++)
            {
                FactoryTune tune = Open<FactoryTune>("tuneToolStripMenuItem");
                Ui.Until(() => ui.Text(Ui.Get<TextBox>(tune, "pwmMaxBox")) == "4000", "tune values");
                Assert.Equal("0.500", ui.Text(Ui.Get<TextBox>(tune, "pControlBox")));
                // Closing it matters because Wait returns the first open FactoryTune, and the next
                // run would otherwise get this same window back.
                ui.Do(() => tune.Close());
            }

            FactoryAnalog analog = Open<FactoryAnalog>("analogToolStripMenuItem");
            Ui.Until(() => ui.Text(Ui.Get<TextBox>(analog, "mSpan020Box")) == "20.001", "analog values");
            Assert.Equal("100", ui.Text(Ui.Get<TextBox>(analog, "dacZero05Box")));
            Assert.Equal("4000", ui.Text(Ui.Get<TextBox>(analog, "dacSpan010Box")));
            Assert.Equal("4.002", ui.Text(Ui.Get<TextBox>(analog, "inZero420Box")));

            FactorySettings settings = Open<FactorySettings>("factoryToolStripMenuItem");
            Ui.Until(() => ui.Text(Ui.Get<TextBox>(settings, "passFailBox")) == "Pass", "factory identity");
            Assert.Equal("ST-000123", ui.Text(Ui.Get<TextBox>(settings, "serialNumberBox")));
            CloseAll();
        }

        [Fact]
        public void CalibrationShowsThePointsOfThePickedGas()
        {
            FactoryUser user = Open<FactoryUser>("userToolStripMenuItem");
            Ui.Until(() => ui.Text(Ui.Get<ComboBox>(user, "gasComboBox")) == "Air", "user gas name");
            // Closing the user window here means the final CloseAll also checks that it let go of
            // the meter.
            ui.Do(() => user.Close());

            FactoryCalibration calibration = Open<FactoryCalibration>("calibrationToolStripMenuItem");
            // The gas array is read from the test thread while the window fills it.
            FactoryCalibration.Gas[] gas = Ui.Get<FactoryCalibration.Gas[]>(calibration, "gas");
            // The entries are filled in order, so a name in the second entry is taken to mean the
            // first is complete.
            Ui.Until(() => gas[1].Name == "N2", "gas 0 read completely");
            string[] shown = ui.Do(() =>
            {
                // Picking gas 0 and reading the boxes in one UI call relies on the selection
                // handler filling them before it returns.
                Ui.Get<ComboBox>(calibration, "gasNameComboBox").SelectedIndex = 0;
                return Ui.Get<TextBox[]>(calibration, "flowBox").Concat(Ui.Get<TextBox[]>(calibration, "diffBox"))
                    .Select(b => b.Text.Trim()).ToArray();
            });
            // Ten flow boxes then ten diff boxes: five points with flow in steps of 2.5 up to the
            // full scale of 10, each diff half its flow, and NA for the unused five.
            Assert.Equal(new[] { "0.000", "2.500", "5.000", "7.500", "10.000", "NA", "NA", "NA", "NA", "NA",
                                 "0.000", "1.250", "2.500", "3.750", "5.000", "NA", "NA", "NA", "NA", "NA" }, shown);
            Assert.Equal("1.000", ui.Text(Ui.Get<TextBox>(calibration, "gasKFactorBox")));
            Assert.Equal("10.000", ui.Text(Ui.Get<TextBox>(calibration, "gasFullScaleBox")));
            CloseAll();
        }
    }
}
