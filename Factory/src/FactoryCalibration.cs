/*
 * Shows a meter's factory calibration for ten gases in a small window. The constructor builds the
 * controls, subscribes handlers to the meter's factory events and starts a worker thread. That
 * thread turns streaming off, requests every setting and calibration point for each gas, and turns
 * streaming back on. Each reply arrives as an event whose data begins with the gas digit, and for
 * points also the point digit. The handlers store the text in the gas array and push it to the
 * boxes through Invoke helpers. Picking a gas in the combo box redraws every box from the stored
 * array, and Dispose removes the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using FentaVia;
using FentaVia.MF232Comm;

namespace Factory
{
    /// <summary>
    /// A read-only view: the designer disables every text box, so the combo box is the only control
    /// a user can change.
    /// </summary>
    public class FactoryCalibration : System.Windows.Forms.Form
    {
        #region Local Variables
        /// <summary>
        /// Supplied by the caller. This form sends commands to it and listens to its events, and
        /// nothing in this class disposes it.
        /// </summary>
        private Meter meter; 
        /// <summary>
        /// Started once by the constructor to run GetParameters. Nothing in this class waits for it
        /// or stops it.
        /// </summary>
        Thread MeterCommandList; 
        private object eventLock;

        /// <summary>
        /// Values are kept as the text the meter returns; Points holds the count of valid
        /// calibration points for the gas.
        /// </summary>
        public class Gas
        {
            public string Name;
            public string KFactor;
            public string Density;
            public string Zero;
            public string Span;
            public string FullScale;
            /// <summary>
            /// Parsed with Convert.ToInt32 by both point handlers on every point reply, so it must
            /// hold an integer by the time the first point reply for its gas arrives.
            /// </summary>
            public string Points;
            /// <summary>
            /// Indexed by point number 0 to 9, the same index as diffBox and flowBox.
            /// </summary>
            public string[] Diff = new string[10];
            public string[] Flow = new string[10];

            public Gas()
            {
                Name = "";
                KFactor = "";
                Density = "";
                Zero = "";
                Span = "";
                FullScale = "";
                Points = "";
                // Every slot starts as an empty string, so GasShow never passes null to a box.
                for(int i = 0; i < 10; i++)
                {
                    Diff[i] = "";
                    Flow[i] = "";
                }
            }
        }

        /// <summary>
        /// Indexed by the gas digit parsed from each reply. That digit is also the position of the
        /// gas's entry in gasNameComboBox.
        /// </summary>
        private Gas[] gas;
        /// <summary>
        /// Filled in the constructor from the designer fields, so this stays null until then.
        /// </summary>
        private TextBox[] flowBox;
        private TextBox[] diffBox;
        #endregion
        /// <summary>
        /// gasIndex must be 0 to 9; a SelectedIndex of -1 would throw here.
        /// </summary>
        public void GasShow(int gasIndex)
        {
            // Called from SelectedIndexChanged on the UI thread, so each SetFactoryBoxText call
            // assigns the text directly without going through Invoke.
            SetFactoryBoxText(gasKFactorBox, gas[gasIndex].KFactor);
            SetFactoryBoxText(gasDensityBox, gas[gasIndex].Density);
            SetFactoryBoxText(gasZeroBox, gas[gasIndex].Zero);
            SetFactoryBoxText(gasSpanBox, gas[gasIndex].Span);
            SetFactoryBoxText(gasFullScaleBox, gas[gasIndex].FullScale);
            // All ten points are written, including those stored as "   NA", so a gas with fewer
            // points clears the values left by the previous gas.
            for(int i = 0; i < 10; i++) 
            {
                SetFactoryBoxText(diffBox[i], gas[gasIndex].Diff[i]);
                SetFactoryBoxText(flowBox[i], gas[gasIndex].Flow[i]);
            }
        }
 
        #region Delegates
        /// <summary>
        /// Each delegate signature matches its helper method exactly, so Invoke can call the same
        /// helper again with the packed argument array.
        /// </summary>
        private delegate void FactoryTextBoxCallback(TextBox tb, string text);
        private delegate void FactoryComboBoxCallback(ComboBox combo, string text);
        private delegate void FactoryComboBoxItemCallback(ComboBox combo, string text, int index);
        #endregion
        #region WindowsFormsVariables
        /// <summary>
        /// Stays null unless the designer adds components, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox diffBox9;
        private System.Windows.Forms.TextBox diffBox8;
        private System.Windows.Forms.TextBox diffBox7;
        private System.Windows.Forms.TextBox flowBox9;
        private System.Windows.Forms.TextBox flowBox8;
        private System.Windows.Forms.TextBox flowBox7;
        private System.Windows.Forms.Label diffLabel;
        private System.Windows.Forms.TextBox diffBox6;
        private System.Windows.Forms.TextBox diffBox5;
        private System.Windows.Forms.TextBox diffBox4;
        private System.Windows.Forms.TextBox diffBox3;
        private System.Windows.Forms.TextBox diffBox2;
        private System.Windows.Forms.TextBox diffBox1;
        private System.Windows.Forms.TextBox diffBox0;
        private System.Windows.Forms.Label flowLabel;
        private System.Windows.Forms.TextBox flowBox6;
        private System.Windows.Forms.TextBox flowBox5;
        private System.Windows.Forms.TextBox flowBox4;
        private System.Windows.Forms.TextBox flowBox3;
        private System.Windows.Forms.TextBox flowBox2;
        private System.Windows.Forms.TextBox flowBox1;
        private System.Windows.Forms.TextBox flowBox0;
        private System.Windows.Forms.Label gasNameLabel;
        private System.Windows.Forms.Label gasFullScaleLabel;
        private System.Windows.Forms.Label gasSpanLabel;
        private System.Windows.Forms.Label gasZeroLabel;
        private System.Windows.Forms.Label gasDensityLabel;
        private System.Windows.Forms.Label gasKFactorLabel;
        private System.Windows.Forms.TextBox gasFullScaleBox;
        private System.Windows.Forms.TextBox gasSpanBox;
        private System.Windows.Forms.TextBox gasZeroBox;
        private System.Windows.Forms.TextBox gasDensityBox;
        private System.Windows.Forms.TextBox gasKFactorBox;
        private System.Windows.Forms.ComboBox gasNameComboBox;
        #endregion


        /// <summary>
        /// ccm is the meter whose factory data is read and shown; it is kept for the lifetime of
        /// the form.
        /// </summary>
        public FactoryCalibration(Meter ccm)
        {
            meter = ccm;
            // Must run before the box arrays are built, because it creates the controls those
            // arrays reference.
            InitializeComponent();
            eventLock = new Object();
            // Array order matches point index, so flowBox[k] shows point k; the controls must
            // exist, so this comes after InitializeComponent.
            flowBox = new TextBox[10] { flowBox0, flowBox1, flowBox2,
                                        flowBox3, flowBox4, flowBox5,
                                        flowBox6, flowBox7, flowBox8,
                                        flowBox9};
            diffBox = new TextBox[10] { diffBox0, diffBox1, diffBox2,
                                        diffBox3, diffBox4, diffBox5,
                                        diffBox6, diffBox7, diffBox8,
                                        diffBox9};
            // All ten gases start with empty strings so GasShow can run before any reply arrives.
            gas = new Gas[10];
            for(int i = 0; i < 10; i++)
            {
                gas[i] = new Gas();
            }


            // Handlers are attached before the reading thread starts so no reply is lost.
            meter.FactoryGasDensityEvent += new MeterDelegate(meter_FactoryGasDensityEvent);
            meter.FactoryGasFullScaleEvent += new MeterDelegate(meter_FactoryGasFullScaleEvent);
            meter.FactoryGasIndexEvent += new MeterDelegate(meter_FactoryGasIndexEvent);
            meter.FactoryGasKFactorEvent += new MeterDelegate(meter_FactoryGasKFactorEvent);
            meter.FactoryGasNameEvent += new MeterDelegate(meter_FactoryGasNameEvent);
            meter.FactoryGasPointsEvent += new MeterDelegate(meter_FactoryGasPointsEvent);
            meter.FactoryGasSpanEvent += new MeterDelegate(meter_FactoryGasSpanEvent);
            meter.FactoryGasZeroEvent += new MeterDelegate(meter_FactoryGasZeroEvent);
            meter.FactoryCaliDiffDataEvent += new MeterDelegate(meter_FactoryCaliDiffDataEvent);
            meter.FactoryCaliFlowDataEvent += new MeterDelegate(meter_FactoryCaliFlowDataEvent);

            // A new Thread is a foreground thread by default, so the process stays alive until all
            // the requests have been sent, even if the window closes first.
            MeterCommandList = new Thread(new ThreadStart(GetParameters));
            MeterCommandList.Start();
        }
        /// <summary>
        /// Runs on its own thread so the form can open while some 270 reads (ten gases, seven
        /// settings and twenty points each) go out; every reply comes back through the event
        /// handlers, which marshal onto the UI thread.
        /// </summary>
        private void GetParameters()
        {
            // The stream is switched off first so replies to the factory reads are not mixed with
            // streamed readings, and the half-second pause gives the meter time to stop.
            meter.WriteMeter("Strm", "Off");
            Thread.Sleep(500);

            // For each gas, the name, the five settings and the point count are requested before
            // any of its point data, so gas i's Gpnt reply can arrive ahead of its Cdff and Cflw
            // replies.
            for (int i = 0; i < 10; i++ )
            {
                // The argument is a single digit from "0" to "9", which the handlers read back as
                // the first character of the reply.
                meter.ReadFactoryMeter("Gasn", i.ToString());
                meter.ReadFactoryMeter("Gask", i.ToString());
                meter.ReadFactoryMeter("Gasd", i.ToString());
                meter.ReadFactoryMeter("Gasz", i.ToString());
                meter.ReadFactoryMeter("Gass", i.ToString());
                meter.ReadFactoryMeter("Gasf", i.ToString());
                meter.ReadFactoryMeter("Gpnt", i.ToString());

                for(int k = 0; k < 10; k++)
                {
                    // The argument is the gas digit followed by the point digit, e.g. gas 2 point
                    // 5 sends "25", matching the two-digit prefix the handlers parse back.
                    meter.ReadFactoryMeter("Cdff", i.ToString() + k.ToString());
                    meter.ReadFactoryMeter("Cflw", i.ToString() + k.ToString());
                }
            }
             // Streaming resumes only after every request has been issued; an exception before
             // this line leaves the stream off.
             meter.WriteMeter("Strm", "On");
        }
        #region FactoryCalibrationEvents




        private void meter_FactoryCaliFlowDataEvent(object sender, MF232.MeterEventArgs e)
        {
            // e.Data starts with one digit for the gas and one for the point, then the value: "37
            // 12.5" gives gas 3, point 7, value " 12.5". Only single digits fit, which caps both
            // at ten.
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            // Substring(1, 1) takes the second character only, so a reply shorter than two
            // characters throws here before anything is stored.
            int pointIndex = Convert.ToInt32(e.Data.Substring(1, 1));
            // Points is filled by the Gpnt reply, which GetParameters requests before any
            // Cdff/Cflw for the same gas; if the point replies came first, Points would still be
            // "" here and Convert.ToInt32 would throw.
            if (Convert.ToInt32(gas[gasIndex].Points) > pointIndex)
                SetFactoryBoxText(flowBox[pointIndex], e.Data.Substring(2));
            else
                SetFactoryBoxText(flowBox[pointIndex], "   NA");

            // Points beyond the count are kept as "   NA" too, so GasShow shows them the same way.
            gas[gasIndex].Flow[pointIndex] = (Convert.ToInt32(gas[gasIndex].Points) > pointIndex) ? e.Data.Substring(2) : "   NA";
        }


        /// <summary>
        /// Mirrors the flow handler for the Diff row: the same two-digit prefix, the same Points
        /// check and the same "   NA" placeholder.
        /// </summary>
        private void meter_FactoryCaliDiffDataEvent(object sender, MF232.MeterEventArgs e)
        {
            // The first character gives the gas and the second gives the point, so "52..." refers
            // to gas 5, point 2.
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            int pointIndex = Convert.ToInt32(e.Data.Substring(1, 1));

            if (Convert.ToInt32(gas[gasIndex].Points) > pointIndex)
                SetFactoryBoxText(diffBox[pointIndex], e.Data.Substring(2));
            else
                SetFactoryBoxText(diffBox[pointIndex], "   NA");

            // Convert.ToInt32 parses Points again here, so a Points value that could not be parsed
            // above also throws here.
            gas[gasIndex].Diff[pointIndex] = (Convert.ToInt32(gas[gasIndex].Points) > pointIndex) ? e.Data.Substring(2) : "   NA";
        }


        /// <summary>
        /// Handlers for single settings write the value to the shared box immediately, whatever gas
        /// is selected; the last reply read wins until the user picks a gas.
        /// </summary>
        private void meter_FactoryGasZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            // Example: data "2 1.000" gives gas 2, and the stored value " 1.000" keeps its leading
            // space as received.
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            SetFactoryBoxText(gasZeroBox, e.Data.Substring(1));
            gas[gasIndex].Zero = e.Data.Substring(1);
        }

        private void meter_FactoryGasSpanEvent(object sender, MF232.MeterEventArgs e)
        {
            // Same pattern as the zero handler: the first character is the gas, the rest is the
            // value, stored as received.
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            SetFactoryBoxText(gasSpanBox, e.Data.Substring(1));
            gas[gasIndex].Span = e.Data.Substring(1);
        }

        /// <summary>
        /// Nothing is shown for the count; it only decides which points display as "   NA".
        /// </summary>
        private void meter_FactoryGasPointsEvent(object sender, MF232.MeterEventArgs e)
        {
            // The count is stored as text. Convert.ToInt32 accepts surrounding white space, so a
            // reply such as "3 6" later parses as 6.
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            gas[gasIndex].Points = e.Data.Substring(1);
        }

        private void meter_FactoryGasNameEvent(object sender, MF232.MeterEventArgs e)
        {
            // A non-digit first character makes Convert.ToInt32 throw, and neither the combo box
            // nor the gas array is changed.
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            // Replaces the placeholder "gasN" entry at the same position, so combo index and gas
            // index stay equal, which GasShow relies on.
            SetComboBoxItemText(gasNameComboBox, e.Data.Substring(1), gasIndex);
            // Each name reply also sets the displayed text, so while loading, the box shows the
            // most recent gas read, not necessarily the selected one.
            SetComboBoxText(gasNameComboBox, e.Data.Substring(1));
            gas[gasIndex].Name = e.Data.Substring(1);
        }

        private void meter_FactoryGasKFactorEvent(object sender, MF232.MeterEventArgs e)
        {
            // The KFactor box shows the last KFactor reply read, whatever gas is selected, until
            // GasShow runs.
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));

            SetFactoryBoxText(gasKFactorBox, e.Data.Substring(1));
            gas[gasIndex].KFactor = e.Data.Substring(1);
        }

        private void meter_FactoryGasIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            int index = Convert.ToInt32(e.Data.Substring(0, 1));
        }

        private void meter_FactoryGasFullScaleEvent(object sender, MF232.MeterEventArgs e)
        {
            // Same first-digit prefix as the other single-setting replies; the rest of the data is
            // the full-scale value.
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            SetFactoryBoxText(gasFullScaleBox, e.Data.Substring(1));
            gas[gasIndex].FullScale = e.Data.Substring(1);
        }

        private void meter_FactoryGasDensityEvent(object sender, MF232.MeterEventArgs e)
        {
            // Stores the density text for the parsed gas and shows it in the shared density box.
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            SetFactoryBoxText(gasDensityBox, e.Data.Substring(1));
            gas[gasIndex].Density = e.Data.Substring(1);
        }
        #endregion
        #region CalibrationDelegateText
        /// <summary>
        /// Event handlers run on the meter's thread, so updates are routed through Invoke to the UI
        /// thread; Invoke blocks the calling thread until the UI has applied the text.
        /// </summary>
        private void SetFactoryBoxText(TextBox tb, string text)
        {
            try
            {
                // True when called from the meter's thread. On the UI thread, the else branch sets
                // the text directly.
                if (tb.InvokeRequired)
                {
                    // Invoke takes the arguments as an object array in the delegate's parameter
                    // order: the box first, then the text.
                    object[] o = { tb, text };
                    // The same method is invoked again on the UI thread, where InvokeRequired is false
                    // and the else branch runs.
                    Invoke(new FactoryTextBoxCallback(SetFactoryBoxText), o);
                }
                else
                {
                    // Any exception raised here or by Invoke, for example once the window has no
                    // handle, is caught by the empty catch, so the calling thread carries on and
                    // the box keeps its old text.
                    tb.Text = text;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same Invoke pattern as SetFactoryBoxText, applied to the combo box's displayed text
        /// rather than to one of its items.
        /// </summary>
        private void SetComboBoxText(ComboBox combo, string text)
        {
            try
            {
                if (combo.InvokeRequired)
                {
                    object[] o = { combo, text };
                    Invoke(new FactoryComboBoxCallback(SetComboBoxText), o);
                }
                else
                {
                    // Runs only on the UI thread. Any exception here is absorbed by the catch
                    // below.
                    combo.Text = text;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Replaces one existing item of the combo box by position. Items are never added or
        /// removed by this method.
        /// </summary>
        private void SetComboBoxItemText(ComboBox combo, string text, int index)
        {
            try
            {
                if (combo.InvokeRequired)
                {
                    // The index is boxed into the argument array alongside the combo box and the
                    // text, matching FactoryComboBoxItemCallback.
                    object[] o = { combo, text, index };
                    Invoke(new FactoryComboBoxItemCallback(SetComboBoxItemText), o);
                }
                else
                {
                    // index must already exist in Items; the designer adds exactly ten, one per gas.
                    combo.Items[index] = text;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// The combo box items stay in gas order, because name replies replace items in place, so
        /// SelectedIndex can be passed to GasShow as the gas index.
        /// </summary>
        private void gasNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            GasShow(gasNameComboBox.SelectedIndex);
        }

        /// <summary>
        /// Swallowing every key stops typing into the box, so a gas can only be picked from the
        /// list.
        /// </summary>
        private void gasNameComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        #region Windows Designer Functions
        /// <summary>
        /// Runs when the form is disposed. It releases the designer components and then
        /// unsubscribes every handler the constructor added.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, but the handler removal below
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The meter outlives this window, so its handlers are taken off; a closed window would
            // otherwise be kept alive and still be called on the meter's thread.
            meter.FactoryGasDensityEvent -= new MeterDelegate(meter_FactoryGasDensityEvent);
            meter.FactoryGasFullScaleEvent -= new MeterDelegate(meter_FactoryGasFullScaleEvent);
            meter.FactoryGasIndexEvent -= new MeterDelegate(meter_FactoryGasIndexEvent);
            meter.FactoryGasKFactorEvent -= new MeterDelegate(meter_FactoryGasKFactorEvent);
            meter.FactoryGasNameEvent -= new MeterDelegate(meter_FactoryGasNameEvent);
            meter.FactoryGasPointsEvent -= new MeterDelegate(meter_FactoryGasPointsEvent);
            meter.FactoryGasSpanEvent -= new MeterDelegate(meter_FactoryGasSpanEvent);
            meter.FactoryGasZeroEvent -= new MeterDelegate(meter_FactoryGasZeroEvent);
            meter.FactoryCaliDiffDataEvent -= new MeterDelegate(meter_FactoryCaliDiffDataEvent);
            meter.FactoryCaliFlowDataEvent -= new MeterDelegate(meter_FactoryCaliFlowDataEvent);
            // Called last, after the handlers are off, so no meter event reaches the form while
            // its controls are being released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the designer controls. The flow row is at y 78 and the diff row at y 104, with
        /// boxes spaced 50 pixels apart starting at x 48. The combo box starts with ten placeholder
        /// items so that SetComboBoxItemText can replace them by index.
        /// </summary>
        private void InitializeComponent()
        {
            this.diffBox9 = new System.Windows.Forms.TextBox();
            this.diffBox8 = new System.Windows.Forms.TextBox();
            this.diffBox7 = new System.Windows.Forms.TextBox();
            this.flowBox9 = new System.Windows.Forms.TextBox();
            this.flowBox8 = new System.Windows.Forms.TextBox();
            this.flowBox7 = new System.Windows.Forms.TextBox();
            this.diffLabel = new System.Windows.Forms.Label();
            this.diffBox6 = new System.Windows.Forms.TextBox();
            this.diffBox5 = new System.Windows.Forms.TextBox();
            this.diffBox4 = new System.Windows.Forms.TextBox();
            this.diffBox3 = new System.Windows.Forms.TextBox();
            this.diffBox2 = new System.Windows.Forms.TextBox();
            this.diffBox1 = new System.Windows.Forms.TextBox();
            this.diffBox0 = new System.Windows.Forms.TextBox();
            this.flowLabel = new System.Windows.Forms.Label();
            this.flowBox6 = new System.Windows.Forms.TextBox();
            this.flowBox5 = new System.Windows.Forms.TextBox();
            this.flowBox4 = new System.Windows.Forms.TextBox();
            this.flowBox3 = new System.Windows.Forms.TextBox();
            this.flowBox2 = new System.Windows.Forms.TextBox();
            this.flowBox1 = new System.Windows.Forms.TextBox();
            this.flowBox0 = new System.Windows.Forms.TextBox();
            this.gasNameLabel = new System.Windows.Forms.Label();
            this.gasFullScaleLabel = new System.Windows.Forms.Label();
            this.gasSpanLabel = new System.Windows.Forms.Label();
            this.gasZeroLabel = new System.Windows.Forms.Label();
            this.gasDensityLabel = new System.Windows.Forms.Label();
            this.gasKFactorLabel = new System.Windows.Forms.Label();
            this.gasFullScaleBox = new System.Windows.Forms.TextBox();
            this.gasSpanBox = new System.Windows.Forms.TextBox();
            this.gasZeroBox = new System.Windows.Forms.TextBox();
            this.gasDensityBox = new System.Windows.Forms.TextBox();
            this.gasKFactorBox = new System.Windows.Forms.TextBox();
            this.gasNameComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // diffBox9
            // 
            this.diffBox9.Enabled = false;
            this.diffBox9.Location = new System.Drawing.Point(498, 104);
            this.diffBox9.Name = "diffBox9";
            this.diffBox9.Size = new System.Drawing.Size(44, 20);
            this.diffBox9.TabIndex = 96;
            // 
            // diffBox8
            // 
            this.diffBox8.Enabled = false;
            this.diffBox8.Location = new System.Drawing.Point(448, 104);
            this.diffBox8.Name = "diffBox8";
            this.diffBox8.Size = new System.Drawing.Size(44, 20);
            this.diffBox8.TabIndex = 95;
            // 
            // diffBox7
            // 
            this.diffBox7.Enabled = false;
            this.diffBox7.Location = new System.Drawing.Point(398, 104);
            this.diffBox7.Name = "diffBox7";
            this.diffBox7.Size = new System.Drawing.Size(44, 20);
            this.diffBox7.TabIndex = 94;
            // 
            // flowBox9
            // 
            this.flowBox9.Enabled = false;
            this.flowBox9.Location = new System.Drawing.Point(498, 78);
            this.flowBox9.Name = "flowBox9";
            this.flowBox9.Size = new System.Drawing.Size(44, 20);
            this.flowBox9.TabIndex = 93;
            // 
            // flowBox8
            // 
            this.flowBox8.Enabled = false;
            this.flowBox8.Location = new System.Drawing.Point(448, 78);
            this.flowBox8.Name = "flowBox8";
            this.flowBox8.Size = new System.Drawing.Size(44, 20);
            this.flowBox8.TabIndex = 92;
            // 
            // flowBox7
            // 
            this.flowBox7.Enabled = false;
            this.flowBox7.Location = new System.Drawing.Point(398, 77);
            this.flowBox7.Name = "flowBox7";
            this.flowBox7.Size = new System.Drawing.Size(44, 20);
            this.flowBox7.TabIndex = 91;
            // 
            // diffLabel
            // 
            this.diffLabel.AutoSize = true;
            this.diffLabel.Location = new System.Drawing.Point(13, 107);
            this.diffLabel.Name = "diffLabel";
            this.diffLabel.Size = new System.Drawing.Size(23, 13);
            this.diffLabel.TabIndex = 86;
            this.diffLabel.Text = "Diff";
            // 
            // diffBox6
            // 
            this.diffBox6.Enabled = false;
            this.diffBox6.Location = new System.Drawing.Point(348, 104);
            this.diffBox6.Name = "diffBox6";
            this.diffBox6.Size = new System.Drawing.Size(44, 20);
            this.diffBox6.TabIndex = 85;
            // 
            // diffBox5
            // 
            this.diffBox5.Enabled = false;
            this.diffBox5.Location = new System.Drawing.Point(298, 104);
            this.diffBox5.Name = "diffBox5";
            this.diffBox5.Size = new System.Drawing.Size(44, 20);
            this.diffBox5.TabIndex = 84;
            // 
            // diffBox4
            // 
            this.diffBox4.Enabled = false;
            this.diffBox4.Location = new System.Drawing.Point(248, 104);
            this.diffBox4.Name = "diffBox4";
            this.diffBox4.Size = new System.Drawing.Size(44, 20);
            this.diffBox4.TabIndex = 83;
            // 
            // diffBox3
            // 
            this.diffBox3.Enabled = false;
            this.diffBox3.Location = new System.Drawing.Point(198, 104);
            this.diffBox3.Name = "diffBox3";
            this.diffBox3.Size = new System.Drawing.Size(44, 20);
            this.diffBox3.TabIndex = 82;
            // 
            // diffBox2
            // 
            this.diffBox2.Enabled = false;
            this.diffBox2.Location = new System.Drawing.Point(148, 104);
            this.diffBox2.Name = "diffBox2";
            this.diffBox2.Size = new System.Drawing.Size(44, 20);
            this.diffBox2.TabIndex = 81;
            // 
            // diffBox1
            // 
            this.diffBox1.Enabled = false;
            this.diffBox1.Location = new System.Drawing.Point(98, 104);
            this.diffBox1.Name = "diffBox1";
            this.diffBox1.Size = new System.Drawing.Size(44, 20);
            this.diffBox1.TabIndex = 80;
            // 
            // diffBox0
            // 
            this.diffBox0.Enabled = false;
            this.diffBox0.Location = new System.Drawing.Point(48, 104);
            this.diffBox0.Name = "diffBox0";
            this.diffBox0.Size = new System.Drawing.Size(44, 20);
            this.diffBox0.TabIndex = 79;
            // 
            // flowLabel
            // 
            this.flowLabel.AutoSize = true;
            this.flowLabel.Location = new System.Drawing.Point(13, 81);
            this.flowLabel.Name = "flowLabel";
            this.flowLabel.Size = new System.Drawing.Size(29, 13);
            this.flowLabel.TabIndex = 78;
            this.flowLabel.Text = "Flow";
            // 
            // flowBox6
            // 
            this.flowBox6.Enabled = false;
            this.flowBox6.Location = new System.Drawing.Point(348, 78);
            this.flowBox6.Name = "flowBox6";
            this.flowBox6.Size = new System.Drawing.Size(44, 20);
            this.flowBox6.TabIndex = 77;
            // 
            // flowBox5
            // 
            this.flowBox5.Enabled = false;
            this.flowBox5.Location = new System.Drawing.Point(298, 78);
            this.flowBox5.Name = "flowBox5";
            this.flowBox5.Size = new System.Drawing.Size(44, 20);
            this.flowBox5.TabIndex = 76;
            // 
            // flowBox4
            // 
            this.flowBox4.Enabled = false;
            this.flowBox4.Location = new System.Drawing.Point(248, 78);
            this.flowBox4.Name = "flowBox4";
            this.flowBox4.Size = new System.Drawing.Size(44, 20);
            this.flowBox4.TabIndex = 75;
            // 
            // flowBox3
            // 
            this.flowBox3.Enabled = false;
            this.flowBox3.Location = new System.Drawing.Point(198, 78);
            this.flowBox3.Name = "flowBox3";
            this.flowBox3.Size = new System.Drawing.Size(44, 20);
            this.flowBox3.TabIndex = 74;
            // 
            // flowBox2
            // 
            this.flowBox2.Enabled = false;
            this.flowBox2.Location = new System.Drawing.Point(148, 78);
            this.flowBox2.Name = "flowBox2";
            this.flowBox2.Size = new System.Drawing.Size(44, 20);
            this.flowBox2.TabIndex = 73;
            // 
            // flowBox1
            // 
            this.flowBox1.Enabled = false;
            this.flowBox1.Location = new System.Drawing.Point(98, 78);
            this.flowBox1.Name = "flowBox1";
            this.flowBox1.Size = new System.Drawing.Size(44, 20);
            this.flowBox1.TabIndex = 72;
            // 
            // flowBox0
            // 
            this.flowBox0.Enabled = false;
            this.flowBox0.Location = new System.Drawing.Point(48, 78);
            this.flowBox0.Name = "flowBox0";
            this.flowBox0.Size = new System.Drawing.Size(44, 20);
            this.flowBox0.TabIndex = 71;
            // 
            // gasNameLabel
            // 
            this.gasNameLabel.AutoSize = true;
            this.gasNameLabel.Location = new System.Drawing.Point(55, 13);
            this.gasNameLabel.Name = "gasNameLabel";
            this.gasNameLabel.Size = new System.Drawing.Size(57, 13);
            this.gasNameLabel.TabIndex = 70;
            this.gasNameLabel.Text = "Gas Name";
            // 
            // gasFullScaleLabel
            // 
            this.gasFullScaleLabel.AutoSize = true;
            this.gasFullScaleLabel.Location = new System.Drawing.Point(370, 13);
            this.gasFullScaleLabel.Name = "gasFullScaleLabel";
            this.gasFullScaleLabel.Size = new System.Drawing.Size(50, 13);
            this.gasFullScaleLabel.TabIndex = 69;
            this.gasFullScaleLabel.Text = "FullScale";
            // 
            // gasSpanLabel
            // 
            this.gasSpanLabel.AutoSize = true;
            this.gasSpanLabel.Location = new System.Drawing.Point(325, 13);
            this.gasSpanLabel.Name = "gasSpanLabel";
            this.gasSpanLabel.Size = new System.Drawing.Size(32, 13);
            this.gasSpanLabel.TabIndex = 68;
            this.gasSpanLabel.Text = "Span";
            // 
            // gasZeroLabel
            // 
            this.gasZeroLabel.AutoSize = true;
            this.gasZeroLabel.Location = new System.Drawing.Point(280, 13);
            this.gasZeroLabel.Name = "gasZeroLabel";
            this.gasZeroLabel.Size = new System.Drawing.Size(29, 13);
            this.gasZeroLabel.TabIndex = 67;
            this.gasZeroLabel.Text = "Zero";
            // 
            // gasDensityLabel
            // 
            this.gasDensityLabel.AutoSize = true;
            this.gasDensityLabel.Location = new System.Drawing.Point(226, 13);
            this.gasDensityLabel.Name = "gasDensityLabel";
            this.gasDensityLabel.Size = new System.Drawing.Size(42, 13);
            this.gasDensityLabel.TabIndex = 66;
            this.gasDensityLabel.Text = "Density";
            // 
            // gasKFactorLabel
            // 
            this.gasKFactorLabel.AutoSize = true;
            this.gasKFactorLabel.Location = new System.Drawing.Point(173, 13);
            this.gasKFactorLabel.Name = "gasKFactorLabel";
            this.gasKFactorLabel.Size = new System.Drawing.Size(44, 13);
            this.gasKFactorLabel.TabIndex = 65;
            this.gasKFactorLabel.Text = "KFactor";
            // 
            // gasFullScaleBox
            // 
            this.gasFullScaleBox.Enabled = false;
            this.gasFullScaleBox.Location = new System.Drawing.Point(373, 27);
            this.gasFullScaleBox.Name = "gasFullScaleBox";
            this.gasFullScaleBox.Size = new System.Drawing.Size(44, 20);
            this.gasFullScaleBox.TabIndex = 64;
            this.gasFullScaleBox.Text = "fullscale";
            // 
            // gasSpanBox
            // 
            this.gasSpanBox.Enabled = false;
            this.gasSpanBox.Location = new System.Drawing.Point(323, 27);
            this.gasSpanBox.Name = "gasSpanBox";
            this.gasSpanBox.Size = new System.Drawing.Size(44, 20);
            this.gasSpanBox.TabIndex = 63;
            this.gasSpanBox.Text = "span";
            // 
            // gasZeroBox
            // 
            this.gasZeroBox.Enabled = false;
            this.gasZeroBox.Location = new System.Drawing.Point(273, 27);
            this.gasZeroBox.Name = "gasZeroBox";
            this.gasZeroBox.Size = new System.Drawing.Size(44, 20);
            this.gasZeroBox.TabIndex = 62;
            this.gasZeroBox.Text = "zero";
            // 
            // gasDensityBox
            // 
            this.gasDensityBox.Enabled = false;
            this.gasDensityBox.Location = new System.Drawing.Point(223, 27);
            this.gasDensityBox.Name = "gasDensityBox";
            this.gasDensityBox.Size = new System.Drawing.Size(44, 20);
            this.gasDensityBox.TabIndex = 61;
            this.gasDensityBox.Text = "density";
            // 
            // gasKFactorBox
            // 
            this.gasKFactorBox.Enabled = false;
            this.gasKFactorBox.Location = new System.Drawing.Point(173, 27);
            this.gasKFactorBox.Name = "gasKFactorBox";
            this.gasKFactorBox.Size = new System.Drawing.Size(44, 20);
            this.gasKFactorBox.TabIndex = 60;
            this.gasKFactorBox.Text = "kfactor";
            // 
            // gasNameComboBox
            // 
            this.gasNameComboBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gasNameComboBox.FormattingEnabled = true;
            this.gasNameComboBox.Items.AddRange(new object[] {
            "gas0",
            "gas1",
            "gas2",
            "gas3",
            "gas4",
            "gas5",
            "gas6",
            "gas7",
            "gas8",
            "gas9"});
            this.gasNameComboBox.Location = new System.Drawing.Point(20, 27);
            this.gasNameComboBox.MaxDropDownItems = 10;
            this.gasNameComboBox.Name = "gasNameComboBox";
            this.gasNameComboBox.Size = new System.Drawing.Size(133, 21);
            this.gasNameComboBox.TabIndex = 59;
            this.gasNameComboBox.TabStop = false;
            this.gasNameComboBox.Text = "gas0";
            this.gasNameComboBox.SelectedIndexChanged += new System.EventHandler(this.gasNameComboBox_SelectedIndexChanged);
            this.gasNameComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gasNameComboBox_KeyPress);
            // 
            // FactoryCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.CadetBlue;
            this.ClientSize = new System.Drawing.Size(581, 149);
            this.Controls.Add(this.diffBox9);
            this.Controls.Add(this.diffBox8);
            this.Controls.Add(this.diffBox7);
            this.Controls.Add(this.flowBox9);
            this.Controls.Add(this.flowBox8);
            this.Controls.Add(this.flowBox7);
            this.Controls.Add(this.diffLabel);
            this.Controls.Add(this.diffBox6);
            this.Controls.Add(this.diffBox5);
            this.Controls.Add(this.diffBox4);
            this.Controls.Add(this.diffBox3);
            this.Controls.Add(this.diffBox2);
            this.Controls.Add(this.diffBox1);
            this.Controls.Add(this.diffBox0);
            this.Controls.Add(this.flowLabel);
            this.Controls.Add(this.flowBox6);
            this.Controls.Add(this.flowBox5);
            this.Controls.Add(this.flowBox4);
            this.Controls.Add(this.flowBox3);
            this.Controls.Add(this.flowBox2);
            this.Controls.Add(this.flowBox1);
            this.Controls.Add(this.flowBox0);
            this.Controls.Add(this.gasNameLabel);
            this.Controls.Add(this.gasFullScaleLabel);
            this.Controls.Add(this.gasSpanLabel);
            this.Controls.Add(this.gasZeroLabel);
            this.Controls.Add(this.gasDensityLabel);
            this.Controls.Add(this.gasKFactorLabel);
            this.Controls.Add(this.gasFullScaleBox);
            this.Controls.Add(this.gasSpanBox);
            this.Controls.Add(this.gasZeroBox);
            this.Controls.Add(this.gasDensityBox);
            this.Controls.Add(this.gasKFactorBox);
            this.Controls.Add(this.gasNameComboBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FactoryCalibration";
            this.Text = "FactoryCalibration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
