using System;
using System.Drawing;
using System.Windows.Forms;
using FentaVia.MF232Comm;

namespace Manual_Calibration
{
    /// <summary>
    /// Manual calibration window. It shows the selected gas's calibration values and the tuning
    /// values cached in MeterParameters; Enter in a box writes it to the meter, and the box stays
    /// crimson until the meter reports the value back.
    /// </summary>
    public class MeterSettings : System.Windows.Forms.Form
    {
        private Meter meter;
        /// <summary>
        /// Gas digit of the selected gas; per-gas values are written and reported with it first.
        /// </summary>
        private string gasIndex;
        private TextBox gasNameBox;
        private TextBox[] valueBoxes;

        /// <summary>
        /// The gas is fixed when the window opens. A later gas change on the main panel does not
        /// move this window to the new gas.
        /// </summary>
        public MeterSettings(Meter ccm, MeterParameters.MeterParameters mp)
        {
            meter = ccm;
            // GasNameIndex must be a digit string. It indexes every per-gas array below and
            // becomes the digit prefix on writes.
            int gas = Convert.ToInt32(mp.User.GasNameIndex);
            // The text is rebuilt from the int, so "02" becomes "2". That matches the single
            // payload digit compared in meter_ValueEvent.
            gasIndex = gas.ToString();
            InitializeComponent();

            gasNameBox.Text = mp.User.GasName;
            // The order must match valueBoxes in InitializeComponent: five per-gas values, then
            // seven tuning values.
            string[] values = { mp.Cali.FullScale[gas], mp.Cali.KFactor[gas], mp.Cali.Density[gas],
                                mp.Cali.Zero[gas], mp.Cali.Span[gas],
                                mp.Tune.PControl, mp.Tune.IControl, mp.Tune.Predictor, mp.Tune.BoxCar,
                                mp.Tune.PercentCutoff, mp.Tune.MinPWM, mp.Tune.MaxPWM };
            // This relies on values and valueBoxes having the same length (12) and the same order.
            for (int i = 0; i < valueBoxes.Length; i++)
                valueBoxes[i].Text = values[i];

            // All twelve reports share one handler. It picks the box whose Tag equals the report
            // header.
            meter.GasFullScaleEvent += new MeterDelegate(meter_ValueEvent);
            meter.GasKFactorEvent += new MeterDelegate(meter_ValueEvent);
            meter.GasDensityEvent += new MeterDelegate(meter_ValueEvent);
            meter.GasZeroEvent += new MeterDelegate(meter_ValueEvent);
            meter.GasSpanEvent += new MeterDelegate(meter_ValueEvent);
            meter.P_ControlEvent += new MeterDelegate(meter_ValueEvent);
            meter.I_ControlEvent += new MeterDelegate(meter_ValueEvent);
            meter.PredictorEvent += new MeterDelegate(meter_ValueEvent);
            meter.BoxCarEvent += new MeterDelegate(meter_ValueEvent);
            meter.PercentCutOffEvent += new MeterDelegate(meter_ValueEvent);
            meter.MinPWM_Event += new MeterDelegate(meter_ValueEvent);
            meter.MaxPWM_Event += new MeterDelegate(meter_ValueEvent);
        }

        /// <summary>
        /// Each box's Tag is the command it writes and the reply header that confirms it.
        /// </summary>
        private void valueBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = (TextBox)sender;
            string cmnd = (string)box.Tag;
            // Enter (13) sends the box text as typed, with no numeric check.
            if (e.KeyChar == 13)
            {
                // Per-gas commands carry the gas digit first. For example, with gasIndex "2" and
                // text "100.0", "Gasf" is sent with "2100.0".
                if (cmnd.StartsWith("Gas"))
                    meter.WriteMeter(cmnd, gasIndex + box.Text);
                else
                    meter.WriteMeter(cmnd, box.Text);
            }
            // Every keystroke turns the box crimson, not just Enter, so text that was edited but
            // not sent also shows as unconfirmed.
            box.ForeColor = Color.Crimson;
        }

        /// <summary>
        /// This may run off the UI thread, so boxes are set only through SetValueBox.
        /// </summary>
        private void meter_ValueEvent(object sender, MF232.MeterEventArgs e)
        {
            string value = e.Data;
            if (e.Header.StartsWith("Gas"))
            {
                // Reports for other gases are left to the cache.
                if (e.Data.Substring(0, 1) != gasIndex)
                    return;
                // For example, header "Gasf" with data "2150.0" and gasIndex "2" shows "150.0".
                value = e.Data.Substring(1);
            }
            foreach (TextBox box in valueBoxes)
            {
                // Tags must equal the reply headers exactly, for example "Ppid", or the box is
                // never updated.
                if ((string)box.Tag == e.Header)
                    SetValueBox(box, value);
            }
        }

        private delegate void ValueBoxCallback(TextBox tb, string text);
        private void SetValueBox(TextBox tb, string text)
        {
            // Exceptions are dropped so the meter's thread carries on, for example when Invoke
            // runs after the window has closed.
            try
            {
                // Re-enters on the UI thread through Invoke, which waits for the update.
                if (tb.InvokeRequired)
                {
                    ValueBoxCallback d = new ValueBoxCallback(SetValueBox);
                    this.Invoke(d, new object[] { tb, text });
                }
                else
                {
                    // Black marks the text as the value the meter reported.
                    tb.ForeColor = Color.Black;
                    tb.Text = text;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The label sits 3 px lower than the box so the texts line up. The box is 70 px to the
        /// right.
        /// </summary>
        private TextBox AddBox(string labelText, string cmnd, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y + 3);
            label.Text = labelText;
            TextBox box = new TextBox();
            box.Location = new Point(x + 70, y);
            box.Size = new Size(70, 20);
            box.Name = cmnd;
            box.Tag = cmnd;
            // "Gasn" is the read-only gas name box, so it gets no key handler and never writes.
            if (cmnd != "Gasn")
                box.KeyPress += new KeyPressEventHandler(valueBox_KeyPress);
            this.Controls.Add(label);
            this.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The valueBoxes order is the order the constructor fills them in.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.gasNameBox = AddBox("Gas", "Gasn", 12, 12);
            this.gasNameBox.ReadOnly = true;
            this.valueBoxes = new TextBox[] {
                AddBox("Full Scale", "Gasf", 12, 38),
                AddBox("K-Factor", "Gask", 12, 64),
                AddBox("Density", "Gasd", 12, 90),
                AddBox("Zero", "Gasz", 12, 116),
                AddBox("Span", "Gass", 12, 142),
                AddBox("P Control", "Ppid", 170, 12),
                AddBox("I Control", "Ipid", 170, 38),
                AddBox("Predictor", "Pdft", 170, 64),
                AddBox("Box Car", "Boxc", 170, 90),
                AddBox("%Cutoff", "Perc", 170, 116),
                AddBox("PWM Min", "Pwmn", 170, 142),
                AddBox("PWM Max", "Pwmx", 170, 168)};
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 200);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MeterSettings";
            this.Text = "Adjustments";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
