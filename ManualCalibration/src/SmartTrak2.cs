/*
 * Main window of a manual calibration tool for a flow meter or controller on a serial port. It
 * opens the port through a Meter, sends one write command for each change the user makes, and
 * shows what the device reports back. Each reported value arrives as a Meter event carrying a
 * string. The handlers copy that string into the MeterParameters cache mp, turn 1-based device
 * indices into 0-based combo box indices or into item text, and push the result to labels and
 * combo boxes. The Set* helpers at the end apply those updates on the UI thread through Invoke,
 * because the handlers may run on another thread. The same Meter, and for adjustments the same mp,
 * are handed to the child windows, so all of them share one connection and one parameter cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FentaVia.MF232Comm;

namespace Manual_Calibration
{
    /// <summary>
    /// Owns the serial connection and the parameter cache for the lifetime of the window; the Meter
    /// is disposed together with the form in Dispose.
    /// </summary>
    public class SmartTrak2 : Form
    {
       
        /// <summary>
        /// The single serial connection of this window; the child forms opened from the menu
        /// receive this same instance rather than creating their own.
        /// </summary>
        private Meter meter;
        /// <summary>
        /// Cache of the values the device last reported, kept as strings and grouped into Tune,
        /// Analog, Cali, User and ID. The meter event handlers and adjustMenuItem_Click write to
        /// it, and MeterSettings is given this same instance.
        /// </summary>
        private MeterParameters.MeterParameters mp;
                       
        /// <summary>
        /// Port chosen in the last accepted port dialog; it is shown in front of the message count
        /// in comPortCountLabel.
        /// </summary>
        private string portName;
        /// <summary>
        /// Counts flow-and-setpoint messages since the port was set up or since the last plain flow
        /// reading. It wraps to zero after 999999999, which keeps it well inside int range.
        /// </summary>
        private int comCount;
            
        /// <summary>
        /// InitializeComponent runs first and sets the designer title, which the version title
        /// below then replaces. The Meter and the cache are created before InitializeMeterEvents,
        /// because the subscriptions need the Meter and the handlers write to mp.
        /// </summary>
        public SmartTrak2()
        {
            InitializeComponent();
            // The product version is read as .NET's ProductVersion reads it; Mono's looks for an
            // attribute the compiler does not emit and always answers 1.0.0.0.
            string verString = ((System.Reflection.AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(
                GetType().Assembly, typeof(System.Reflection.AssemblyInformationalVersionAttribute))).InformationalVersion;
            // Needs at least three dot-separated parts. The second and third parts are joined
            // without a dot, so "2.5.3" is shown as "ver 2.53".
            string[] ver = verString.Split('.');
            string titleString = this.ProductName +" ";
            titleString = titleString + "ver " + ver[0] + "." + ver[1] + ver[2];
            if (ver.GetUpperBound(0) == 3)
                titleString = titleString + "." + ver[3];

            this.Text = titleString;
            meter = new Meter();
            mp = new MeterParameters.MeterParameters();
            InitializeMeterEvents();
        }

        #region Button Methods
        /// <summary>
        /// Linear search of the units items by exact, case-sensitive text. It returns -1 when
        /// nothing matches; when that -1 is passed on to SelectedIndex, the selection is cleared
        /// instead of an item being picked.
        /// </summary>
        private int UnitStringToIndex(string units)
        {
            for (int n = 0; n < unitsComboBox.Items.Count; n++)
            {
                if (units == (string)unitsComboBox.Items[n])
                    return n;
            }
            return -1;
        }
        /// <summary>
        /// Inverse of UnitStringToIndex; the index is not checked here, so it must lie within the
        /// items.
        /// </summary>
        private string UnitIndexToString(int unitIndex)
        {
            return (string)unitsComboBox.Items[unitIndex];
        }

        /// <summary>
        /// Same exact-text search over the analog output items, returning -1 when no item matches.
        /// </summary>
        private int AnalogOutStringToIndex(string output)
        {
            for (int n = 0; n < analogOutComboBox.Items.Count; n++)
            {
                if (output == (string)analogOutComboBox.Items[n])
                    return n;
            }
            return -1;
        }
        /// <summary>
        /// Direct lookup; the index must be within the six analog output items.
        /// </summary>
        private string AnalogOutIndexToString(int outIndex)
        {
            return (string)analogOutComboBox.Items[outIndex];
        }

        /// <summary>
        /// Same exact-text search over the setpoint source items, returning -1 when no item
        /// matches.
        /// </summary>
        private int SetpointSourceStringToIndex(string source)
        {
            for (int n = 0; n < setpointSourceComboBox.Items.Count; n++)
            {
                if (source == (string)setpointSourceComboBox.Items[n])
                    return n;
            }
            return -1;
        }

        /// <summary>
        /// Direct lookup; the index must be within the setpoint source items.
        /// </summary>
        private string SetpointSourceIndexToString(int sourceIndex)
        {
            return (string)setpointSourceComboBox.Items[sourceIndex];
        }

        /// <summary>
        /// Same exact-text search over the valve items, returning -1 when no item matches.
        /// </summary>
        private int ValveStringToIndex(string valveString)
        {
            for (int n = 0; n < valveComboBox.Items.Count; n++)
            {
                if (valveString == (string)valveComboBox.Items[n])
                    return n;
            }
            return -1;
        }

        /// <summary>
        /// Unlike the other index lookups, this one is clamped. Only 0, 1 and 2 are looked up; any
        /// other index, such as 3 from a device value of 4, gives item 0, which is "Automatic" in
        /// the designer list.
        /// </summary>
        private string ValveIndexToString(int valveIndex)
        {
            if ((valveIndex == 0) || (valveIndex == 1) || (valveIndex == 2))
                return (string)valveComboBox.Items[valveIndex];
            else
                return (string)valveComboBox.Items[0];
        }

        /// <summary>
        /// Same exact-text search over the gas items. The items are renamed at run time by
        /// SetGasName, so a match depends on which names have already been reported.
        /// </summary>
        private int GasStringToIndex(string gasString)
        {
            for (int n = 0; n < gasComboBox.Items.Count; n++)
            {
                if (gasString == (string)gasComboBox.Items[n])
                    return n;
            }
            return -1;
        }
        /// <summary>
        /// Direct lookup; the index must be within the ten gas items.
        /// </summary>
        private string GasIndexToString(int gasIndex)
        {
            return (string)gasComboBox.Items[gasIndex];
        }

       

        #region Buttons and combo boxes
        /// <summary>
        /// Shows the port dialog modally. Only on OK is any open port closed and the chosen one
        /// opened. An IOException from Open is shown in a message box instead of ending the
        /// handler.
        /// </summary>
        private void portToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PortDialogBox portbox = new PortDialogBox();

            DialogResult = DialogResult.Yes;

            portbox.ShowDialog();

            if (portbox.DialogResult == DialogResult.OK)
            {
                if(meter.IsOpen)
                    meter.Close();
                
                portName = portbox.portName;
                try
                {
                    meter.Open(portName);
                }
                catch(System.IO.IOException exception)
                {
                    MessageBox.Show("Port Error: " + exception.Message);
                }
            }

            // The dialog is closed whatever its result; portName was already read from it above.
            portbox.Close();

            // This block runs whenever a port is open at this point. Cancelling the dialog while a
            // port is already open therefore still resends the three start-up commands and resets
            // the message count.
            if (meter.IsOpen)
            {
                meter.WriteMeter("Strm", "On");            
                // Thread.Sleep blocks the UI thread. During each 200 ms pause the window does not
                // repaint, and any Invoke call coming from a meter event waits until the pause
                // ends.
                Thread.Sleep(200);              
                meter.WriteMeter("Ttda", "");              
                Thread.Sleep(200);               
                meter.WriteMeter("Sync", "");
                comCount = 0;
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            meter.Close();
            Thread.Sleep(100);
            this.Close();
        }
        
        /// <summary>
        /// Does nothing when no port is open. Otherwise the dialog works on the same Meter and
        /// blocks this window until it is closed.
        /// </summary>
        private void getParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!meter.IsOpen)
                return;

            GetParamsForm getParamsForm = new GetParamsForm(meter);
            getParamsForm.ShowDialog();
            // A modal window is not disposed by Close, so it is disposed here and lets go of the meter.
            getParamsForm.Dispose();
                
           
        }
        
        /// <summary>
        /// SelectionChangeCommitted is raised only by user choices, not when the
        /// Set*ComboBoxDisplay helpers set SelectedIndex, so values reported by the device are not
        /// written back to it. The device numbers items from 1: choosing "scc/m", item 1, sends
        /// "2".
        /// </summary>
        private void unitsComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            meter.WriteMeter("Unti", (unitsComboBox.SelectedIndex + 1).ToString());
        }

        /// <summary>
        /// Same 1-based numbering: "0-10volt/4-20ma", item 1, sends "2".
        /// </summary>
        private void analogOutComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            meter.WriteMeter("Outi", (analogOutComboBox.SelectedIndex + 1).ToString());
        }

        /// <summary>
        /// Same 1-based numbering; the item order in InitializeComponent decides which number each
        /// valve state sends.
        /// </summary>
        private void valveComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            meter.WriteMeter("Vlvi", (valveComboBox.SelectedIndex + 1).ToString());
        }

        /// <summary>
        /// Same 1-based numbering: "Pilot/RS232", item 0, sends "1".
        /// </summary>
        private void setpointSourceComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            meter.WriteMeter("Sini", (setpointSourceComboBox.SelectedIndex + 1).ToString());
        }

        /// <summary>
        /// Sends the 1-based position of the chosen gas. meter_GasIndexEvent reads the reported gas
        /// index without subtracting 1.
        /// </summary>
        private void gasComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            meter.WriteMeter("Gasi", (gasComboBox.SelectedIndex + 1).ToString());
        }
        #endregion

        private void plotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch(Exception)
            {
            }
            
        }

        private void ManualCalibrationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        private void ManualCalibrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        
        private void tuneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Accepts digits, control characters such as Backspace and Enter, and the characters '.',
        /// '+', '-' and ','. This lets either decimal separator through. It checks single keys
        /// only, not whether the whole text forms a valid number.
        /// </summary>
        public bool IsFloatDigit(Char cf)
        {
            return Char.IsDigit(cf) || Char.IsControl(cf) || (cf == '.') || (cf == '+') || (cf == '-')
                || (cf == ',');

        }

        /// <summary>
        /// Enter (character 13) sends the box text as it stands. It then passes the filter, because
        /// it is a control character. Any other non-number key is dropped by marking it handled.
        /// Every key, accepted or not, turns the text crimson to mark it as not yet confirmed;
        /// SetSetpointBox turns it black again when the device reports a setpoint.
        /// </summary>
        private void setpointBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                meter.WriteMeter("Setf", setpointBox.Text);

            if (!IsFloatDigit(e.KeyChar))
                e.Handled = true;

            setpointBox.ForeColor = System.Drawing.Color.Crimson;
        }

        private void analogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }
        
        private void calibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        private void tempCompToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        private void factoryResetButton_Click(object sender, EventArgs e)
        {
            meter.WriteMeter("Rsfy", "");
            Thread.Sleep(500);
            meter.ReadMeter("Sall", "");
        }

        private void factorySettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {           
            try
            {
                  
            }
            catch(Exception)
            {
            }
        }
        #endregion

        #region Event handlers for Meter Events
        // These event handlers update the meter parameter class data
        private void ManualCalibrationForm_Load(object sender, EventArgs e)
        {
            
        }

        private void saveParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the factory settings window modelessly on the shared Meter; each click opens
        /// another window.
        /// </summary>
        private void infoMenuItem_Click(object sender, EventArgs e)
        {
            Factory.FactorySettings factSettings = new Factory.FactorySettings(meter);
            factSettings.Show();
        }

        /// <summary>
        /// Refreshes mp.User.GasName from the per-gas name table at the selected gas index before
        /// handing mp over. MeterSettings is modeless and receives this same mp instance, which the
        /// event handlers here keep updating.
        /// </summary>
        private void adjustMenuItem_Click(object sender, EventArgs e)
        {
            mp.User.GasName = mp.Cali.GasName[Convert.ToInt32(mp.User.GasNameIndex)];
            MeterSettings meterSettings = new MeterSettings(meter,mp);
            meterSettings.Show();
        }
        
        /// <summary>
        /// Subscribes one handler to each Meter event. It is called once, from the constructor; a
        /// second call would add every handler again, so each report would be processed twice. The
        /// handlers may run off the UI thread, which is why they reach the controls only through
        /// the Invoke helpers.
        /// </summary>
        private void InitializeMeterEvents()
        {
            comCount = 0;
            meter.FlowEvent += new MeterDelegate(meter_FlowEvent);
            meter.FlowSetpointEvent += new MeterDelegate(meter_FlowSetpointEvent);
            meter.FlowSetpointDacEvent += new MeterDelegate(meter_FlowSetpointDacEvent);
            meter.TotalDiffMaEvent += new MeterDelegate(meter_TotalDiffMaEvent);


            meter.SetpointEvent += new MeterDelegate(meter_SetpointEvent);
            meter.SetpointFlashEvent += new MeterDelegate(meter_SetpointFlashEvent);
            meter.SetpointRamEvent += new MeterDelegate(meter_SetpointRamEvent);
            meter.SetpointAnalogEvent += new MeterDelegate(meter_SetpointAnalogEvent);

            meter.FullScaleEvent += new MeterDelegate(meter_FullScaleEvent);

            meter.UnitIndexEvent += new MeterDelegate(meter_UnitIndexEvent);
            meter.SetpointIndexEvent += new MeterDelegate(meter_SetpointIndexEvent);
            meter.OutputIndexEvent += new MeterDelegate(meter_OutputIndexEvent);

            meter.ValveIndexEvent += new MeterDelegate(meter_ValveIndexEvent);
            meter.ValveFlashEvent += new MeterDelegate(meter_ValveFlashEvent);
            meter.ValveRamEvent += new MeterDelegate(meter_ValveRamEvent);

            meter.PassWordEvent += new MeterDelegate(meter_PassWordEvent);
            meter.GasIndexEvent += new MeterDelegate(meter_GasIndexEvent);

            meter.StreamEvent += new MeterDelegate(meter_StreamEvent);
            meter.UnitsEvent += new MeterDelegate(meter_UnitsEvent);
            meter.SetpointSourceEvent += new MeterDelegate(meter_SetpointSourceEvent);

            meter.ValveEvent += new MeterDelegate(meter_ValveEvent);
            meter.OutputSourceEvent += new MeterDelegate(meter_OutputSourceEvent);

            meter.VersionNumberEvent += new MeterDelegate(meter_VersionNumberEvent);
            meter.SerialNumberEvent += new MeterDelegate(meter_SerialNumberEvent);
            meter.ManufactureNumberEvent += new MeterDelegate(meter_ManufactureNumberEvent);
            meter.DateEvent += new MeterDelegate(meter_DateEvent);

            meter.SyncEvent += new MeterDelegate(meter_SyncEvent);
            meter.SyncAllEvent += new MeterDelegate(meter_SyncAllEvent);

            meter.TypeEvent += new MeterDelegate(meter_TypeEvent);

            meter.GasNameEvent += new MeterDelegate(meter_GasNameEvent);
            meter.GasFullScaleEvent += new MeterDelegate(meter_GasFullScaleEvent);
            meter.GasDensityEvent += new MeterDelegate(meter_GasDensityEvent);
            meter.GasKFactorEvent += new MeterDelegate(meter_GasKFactorEvent);
            meter.GasZeroEvent += new MeterDelegate(meter_GasZeroEvent);
            meter.GasSpanEvent += new MeterDelegate(meter_GasSpanEvent);
            meter.GasPointsEvent += new MeterDelegate(meter_GasPointsEvent);
           
            meter.CaliDiffDataEvent += new MeterDelegate(meter_CaliDiffDataEvent);
            meter.CaliFlowDataEvent += new MeterDelegate(meter_CaliFlowDataEvent);

            meter.In5ZeroEvent += new MeterDelegate(meter_In5ZeroEvent);
            meter.In1ZeroEvent += new MeterDelegate(meter_In1ZeroEvent);
            meter.In10ZeroEvent += new MeterDelegate(meter_In10ZeroEvent);
            meter.In4ZeroEvent += new MeterDelegate(meter_In4ZeroEvent);
            meter.In20ZeroEvent += new MeterDelegate(meter_In20ZeroEvent);

            meter.In5SpanEvent += new MeterDelegate(meter_In5SpanEvent);
            meter.In10SpanEvent += new MeterDelegate(meter_In10SpanEvent);
            meter.In20SpanEvent += new MeterDelegate(meter_In20SpanEvent);

            meter.Measured5ZeroEvent += new MeterDelegate(meter_Measured5ZeroEvent);
            meter.Measured1ZeroEvent += new MeterDelegate(meter_Measured1ZeroEvent);
            meter.Measured10ZeroEvent += new MeterDelegate(meter_Measured10ZeroEvent);
            meter.Measured4ZeroEvent += new MeterDelegate(meter_Measured4ZeroEvent);
            meter.Measured20ZeroEvent += new MeterDelegate(meter_Measured20ZeroEvent);

            meter.Measured5SpanEvent += new MeterDelegate(meter_Measured5SpanEvent);
            meter.Measured10SpanEvent += new MeterDelegate(meter_Measured10SpanEvent);
            meter.Measured20SpanEvent += new MeterDelegate(meter_Measured20SpanEvent);

            meter.Out5ZeroEvent += new MeterDelegate(meter_Out5ZeroEvent);
            meter.Out1ZeroEvent += new MeterDelegate(meter_Out1ZeroEvent);
            meter.Out10ZeroEvent += new MeterDelegate(meter_Out10ZeroEvent);
            meter.Out4ZeroEvent += new MeterDelegate(meter_Out4ZeroEvent);
            meter.Out20ZeroEvent += new MeterDelegate(meter_Out20ZeroEvent);
            

            meter.Out5SpanEvent += new MeterDelegate(meter_Out5SpanEvent);
            meter.Out10SpanEvent += new MeterDelegate(meter_Out10SpanEvent);
            meter.Out20SpanEvent += new MeterDelegate(meter_Out20SpanEvent);

            meter.P_ControlEvent += new MeterDelegate(meter_P_ControlEvent);
            meter.I_ControlEvent += new MeterDelegate(meter_I_ControlEvent);
            meter.PredictorEvent += new MeterDelegate(meter_PredictorEvent);
            meter.BoxCarEvent += new MeterDelegate(meter_BoxCarEvent);
            meter.MinPWM_Event += new MeterDelegate(meter_MinPWM_Event);
            meter.MaxPWM_Event += new MeterDelegate(meter_MaxPWM_Event);
            meter.PercentCutOffEvent += new MeterDelegate(meter_PercentCutOffEvent);
        }


        /// <summary>
        /// The tuning handlers store each reported value exactly as received, with no parsing and
        /// no display.
        /// </summary>
        void meter_PercentCutOffEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Tune.PercentCutoff = e.Data;
        }

        void meter_MaxPWM_Event(object sender, MF232.MeterEventArgs e)
        {
            mp.Tune.MaxPWM = e.Data;
        }

        void meter_MinPWM_Event(object sender, MF232.MeterEventArgs e)
        {
            mp.Tune.MinPWM = e.Data;
        }

        void meter_BoxCarEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Tune.BoxCar = e.Data;
        }

        void meter_PredictorEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Tune.Predictor = e.Data;
        }

        void meter_I_ControlEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Tune.IControl = e.Data;
        }

        void meter_P_ControlEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Tune.PControl = e.Data;
        }

        /// <summary>
        /// Analog output calibration values go into mp.Analog unchanged; none of these handlers
        /// touches the controls.
        /// </summary>
        void meter_Out20SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.OutTwentySpan = e.Data;
        }

        void meter_Out10SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.OutTenSpan = e.Data;
        }

        void meter_Out5SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.OutFiveSpan = e.Data;
        }

        void meter_Out20ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.OutTwentyZero = e.Data;
        }

        void meter_Out4ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.OutFourZero = e.Data;
        }

        void meter_Out10ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.OutTenZero = e.Data;
        }

        void meter_Out1ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.OutOneZero = e.Data;
        }

        void meter_Out5ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.OutFiveZero = e.Data;
        }

        /// <summary>
        /// Measured analog values are likewise stored raw in mp.Analog only.
        /// </summary>
        void meter_Measured20SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.MeasuredTwentySpan = e.Data;
        }

        void meter_Measured10SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.MeasuredTenSpan = e.Data;
        }

        void meter_Measured5SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.MeasuredFiveSpan = e.Data;
        }

        void meter_Measured20ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.MeasuredTwentyZero = e.Data;
        }

        void meter_Measured4ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.MeasuredFourZero = e.Data;
        }

        void meter_Measured10ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.MeasuredTenZero = e.Data;
        }

        void meter_Measured1ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.MeasuredOneZero = e.Data;
        }

        void meter_Measured5ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.MeasuredFiveZero = e.Data;
        }

        /// <summary>
        /// Analog input calibration values are likewise stored raw in mp.Analog only.
        /// </summary>
        void meter_In20SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.InTwentySpan = e.Data;
        }

        void meter_In10SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.InTenSpan = e.Data;
        }

        void meter_In5SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.InFiveSpan = e.Data;
        }

        void meter_In20ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.InTwentyZero = e.Data;
        }

        void meter_In4ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.InFourZero = e.Data;
        }

        void meter_In10ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.InTenZero = e.Data;
        }

        void meter_In1ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.InOneZero = e.Data;
        }

        void meter_In5ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Analog.InFiveZero = e.Data;
        }

        /// <summary>
        /// The payload packs two single-digit indices in front of the value: "3712.5" stores "12.5"
        /// at Flow[3, 7]. Only one character is read for each index, so this layout reaches indices
        /// 0 to 9. mp.Cali.GasIndex becomes the gas digit of the latest message.
        /// </summary>
        void meter_CaliFlowDataEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Cali.GasIndex = e.Data.Substring(0, 1);

            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            int pointIndex = Convert.ToInt32(e.Data.Substring(1, 1));

            mp.Cali.Flow[gasIndex, pointIndex] = e.Data.Substring(2);
        }

        /// <summary>
        /// Same layout as meter_CaliFlowDataEvent, filling Diff instead of Flow.
        /// </summary>
        void meter_CaliDiffDataEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Cali.GasIndex = e.Data.Substring(0, 1);

            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            int pointIndex = Convert.ToInt32(e.Data.Substring(1, 1));

            mp.Cali.Diff[gasIndex, pointIndex] = e.Data.Substring(2);

        }

       

        /// <summary>
        /// For these per-gas values the first character is the gas index and the rest is the value:
        /// "2100.0" sets Points[2] to "100.0". Each also moves mp.Cali.GasIndex to that gas.
        /// </summary>
        void meter_GasPointsEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Cali.GasIndex = e.Data.Substring(0, 1);
            mp.Cali.Points[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);
        }

        /// <summary>
        /// Same layout as meter_GasPointsEvent, into Span.
        /// </summary>
        void meter_GasSpanEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Cali.GasIndex = e.Data.Substring(0, 1);
            mp.Cali.Span[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);

        }

        /// <summary>
        /// Same layout, into Zero.
        /// </summary>
        void meter_GasZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Cali.GasIndex = e.Data.Substring(0, 1);
            mp.Cali.Zero[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);
        }

        /// <summary>
        /// Same layout, into KFactor.
        /// </summary>
        void meter_GasKFactorEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Cali.GasIndex = e.Data.Substring(0, 1);
            mp.Cali.KFactor[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);
        }

        /// <summary>
        /// Same layout, into Density.
        /// </summary>
        void meter_GasDensityEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Cali.GasIndex = e.Data.Substring(0, 1);
            mp.Cali.Density[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);
        }

        string MeterFormatter(string value, int places)
        {
            double num = Convert.ToDouble(value);

            if (places < 0)
            {
                // Convert.ToInt32 rounds halves to the even neighbour, so "1234.5" gives "1234."
                // and "1235.5" gives "1236.".
                if (num >= 1000.0)
                    return Convert.ToInt32(num).ToString() + ".";
                else if (num >= 100.0)
                    return num.ToString("F1");
                else if (num >= 10.0)
                    return num.ToString("F2");
                else
                    return num.ToString("F3");
            }
            else
                return num.ToString("F" + places.ToString());
        }

        /// <summary>
        /// Stores the raw value in the per-gas table under the leading gas digit. The display and a
        /// formatted mp.User.FullScale are set only when that digit equals mp.User.GasNameIndex,
        /// compared as strings; for any other gas, mp.User.FullScale keeps the raw value assigned
        /// just above.
        /// </summary>
        void meter_GasFullScaleEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.Cali.GasIndex = e.Data.Substring(0, 1);
            mp.User.FullScale = e.Data.Substring(1);
            mp.Cali.FullScale[Convert.ToUInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1); // save value in meter params

            if (mp.User.GasNameIndex == mp.Cali.GasIndex)
            {
                try
                {
                    SetFullScaleDisplay(MeterFormatter(e.Data.Substring(1), -1));                 
                    mp.User.FullScale = MeterFormatter(e.Data.Substring(1), -1);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Writes the name into the per-gas table and renames the matching gasComboBox item. The 0
        /// to 9 check matches the ten items gasComboBox is built with, so SetGasName stays within
        /// them.
        /// </summary>
        void meter_GasNameEvent(object sender, MF232.MeterEventArgs e)
        {
            string gasName;
            int gasIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            gasName = e.Data.Substring(1);

             mp.Cali.GasIndex = e.Data.Substring(0, 1);
             mp.User.GasName = gasName;
             mp.Cali.GasName[gasIndex] = gasName;

             if (gasIndex >= 0 && gasIndex <= 9)
             {
                SetGasName(gasIndex, gasName); 
             }
        }

        /// <summary>
        /// Only the exact type "Meter" disables the setpoint, setpoint source and valve controls;
        /// any other reported type enables them again. Each change goes through the Invoke helpers,
        /// so it is applied on the UI thread.
        /// </summary>
        void meter_TypeEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.ID.Type = e.Data;
            if (e.Data == "Meter")
            {
                SetComboBoxEnable(setpointSourceComboBox, false);
                SetComboBoxEnable(valveComboBox, false);
                SetTextBoxEnable(setpointBox, false);
                SetLabelEnable(valveDisplay, false);
                SetLabelEnable(setpointDisplay, false);
                SetLabelEnable(setpointUnitsDisplay, false);
                SetLabelEnable(setpointSourceDisplay, false);
            }
            else
            {
                SetComboBoxEnable(setpointSourceComboBox, true);
                SetComboBoxEnable(valveComboBox, true);
                SetTextBoxEnable(setpointBox, true);
                SetLabelEnable(valveDisplay, true);
                SetLabelEnable(setpointDisplay, true);
                SetLabelEnable(setpointUnitsDisplay, true);
                SetLabelEnable(setpointSourceDisplay, true);
            }
        }

        void meter_SyncAllEvent(object sender, MF232.MeterEventArgs e)
        {
            
        }

        void meter_SyncEvent(object sender, MF232.MeterEventArgs e)
        {
           
           
           
        }

        /// <summary>
        /// The identity values are stored raw in mp.ID and are not shown in this window.
        /// </summary>
        void meter_DateEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.ID.Date = e.Data;
        }

        void meter_ManufactureNumberEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.ID.ManufactureNumber = e.Data;
        }

        void meter_SerialNumberEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.ID.SerialNumber = e.Data;
        }

        void meter_VersionNumberEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.ID.Version = e.Data;
        }

        /// <summary>
        /// Text form of the analog output. The text is matched to an item; text with no matching
        /// item gives -1, which clears the combo selection while the label still shows the raw
        /// text. If the combo helper throws, the empty catch also skips the label update.
        /// </summary>
        void meter_OutputSourceEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.User.AnalogOut = e.Data;

            int analogIndex = AnalogOutStringToIndex(e.Data);

            try
            {
                SetAnalogOutComboBoxDisplay(analogIndex);
                SetAnalogOutDisplay(e.Data);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Text form of the valve state; the same matching as the analog output, with -1 clearing
        /// the combo selection.
        /// </summary>
        void meter_ValveEvent(object sender, MF232.MeterEventArgs e)
        {
            int valveIndex = ValveStringToIndex(e.Data);
            mp.User.Valve = e.Data;
            
            try
            {
                SetValveComboBoxDisplay(valveIndex);
                SetValveDisplay(e.Data);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// mp.User.SetpointSourceIndex holds the 0-based combo index as text, so "Pilot/RS232"
        /// stores "0". This is the same form meter_SetpointIndexEvent stores.
        /// </summary>
        void meter_SetpointSourceEvent(object sender, MF232.MeterEventArgs e)
        {
            int sourceIndex = SetpointSourceStringToIndex(e.Data);
            mp.User.SetpointSource =  e.Data;
            mp.User.SetpointSourceIndex = sourceIndex.ToString();
            
            try
            {
                SetSetpointSourceComboBoxDisplay(sourceIndex);
                SetSetpointSourceDisplay(e.Data);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sets all three units labels, so the flow, setpoint and full scale panels show the same
        /// units.
        /// </summary>
        void meter_UnitsEvent(object sender, MF232.MeterEventArgs e)
        {
            string units = e.Data;
            int unitsIndex = UnitStringToIndex(units);
            mp.User.Units = e.Data;
            mp.User.UnitIndex = unitsIndex.ToString();
            
            try
            {
                SetUnitsComboBoxDisplay(unitsIndex);
                SetFullScaleUnitsDisplay(units);
                SetSetpointUnitsDisplay(units);
                SetFlowUnitsDisplay(units);
            }
            catch (Exception) { }
        }

        void meter_StreamEvent(object sender, MF232.MeterEventArgs e)
        {
           
        }

        /// <summary>
        /// Unlike the other index events, the value is taken as 0-based without subtracting 1: "3"
        /// selects gasComboBox item 3 and mp.Cali.GasName[3]. Both mp.Cali.GasIndex and
        /// mp.User.GasNameIndex are set; meter_GasFullScaleEvent compares against the latter to
        /// decide whether to show a full scale.
        /// </summary>
        void meter_GasIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            int index = Convert.ToInt32(e.Data);
            mp.Cali.GasIndex = e.Data;
            mp.User.GasNameIndex = e.Data;
            mp.User.GasName = mp.Cali.GasName[index];

            string gasString = GasIndexToString(index);
            
            try
            {
                SetGasComboBoxDisplay(index);
                SetGasDisplay(gasString);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Stored raw in mp.ID; nothing here displays it.
        /// </summary>
        void meter_PassWordEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.ID.Password = e.Data;
        }

        /// <summary>
        /// Device valve states are numbered from 1, so "2" becomes index 1, "Closed" in the
        /// designer list. A value such as "4" gives index 3: the text falls back to item 0, but
        /// setting SelectedIndex to 3 throws inside the try, so neither the combo nor the label
        /// changes while mp still records "3".
        /// </summary>
        void meter_ValveRamEvent(object sender, MF232.MeterEventArgs e)
        {
            int valveIndex = Convert.ToInt32(e.Data)-1;
            string valveString = ValveIndexToString(valveIndex);
            mp.User.ValveIndex = valveIndex.ToString();
            mp.User.Valve = valveString;

            try
            {
                SetValveComboBoxDisplay(valveIndex);
                SetValveDisplay(valveString);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same mapping and updates as meter_ValveRamEvent.
        /// </summary>
        void meter_ValveFlashEvent(object sender, MF232.MeterEventArgs e)
        {
           int valveIndex = Convert.ToInt32(e.Data)-1;
           string valveString = ValveIndexToString(valveIndex);
           mp.User.ValveIndex = valveIndex.ToString();
           mp.User.Valve = valveString;

            try
            {
                SetValveComboBoxDisplay(valveIndex);
                SetValveDisplay(valveString);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same mapping and updates as meter_ValveRamEvent.
        /// </summary>
        void meter_ValveIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            int valveIndex = Convert.ToInt32(e.Data)-1;
            string valveString = ValveIndexToString(valveIndex);
            mp.User.ValveIndex = valveIndex.ToString();
            mp.User.Valve = valveString;

            try
            {
                SetValveComboBoxDisplay(valveIndex);
                SetValveDisplay(valveString);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Turns the 1-based device index into a 0-based item. AnalogOutIndexToString runs before
        /// the try, so the value must be 1 to 6.
        /// </summary>
        void meter_OutputIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            int analogIndex = Convert.ToInt32(e.Data)-1;
            string analogOutString = AnalogOutIndexToString(analogIndex);
            mp.User.AnalogOut = analogOutString;
            mp.User.AnalogOutIndex = analogIndex.ToString();
          
            try
            {
                SetAnalogOutComboBoxDisplay(analogIndex);
                SetAnalogOutDisplay(analogOutString);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same 1-based mapping: "1" becomes index 0, "Pilot/RS232". The lookup runs before the
        /// try, so the value must be within the six items.
        /// </summary>
        void meter_SetpointIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            int sourceIndex = Convert.ToInt32(e.Data)-1;
            string sourceString = SetpointSourceIndexToString(sourceIndex);
            mp.User.SetpointSourceIndex = sourceIndex.ToString();
            mp.User.SetpointSource = sourceString;

            try
            {
                SetSetpointSourceComboBoxDisplay(sourceIndex);
                SetSetpointSourceDisplay(sourceString);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 1-based device index to item: "17" becomes index 16, "sl/m". The lookup runs before the
        /// try, so the value must be 1 to 30.
        /// </summary>
        void meter_UnitIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            int unitsIndex = Convert.ToInt32(e.Data)-1;
            string units = UnitIndexToString(unitsIndex);
            mp.User.UnitIndex = unitsIndex.ToString();
            mp.User.Units = units;
            
            try
            {
                SetUnitsComboBoxDisplay(unitsIndex);
                SetFullScaleUnitsDisplay(units);
                SetSetpointUnitsDisplay(units);
                SetFlowUnitsDisplay(units);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Stored raw in mp but shown through MeterFormatter with automatic decimals; a value that
        /// cannot be parsed leaves the label unchanged.
        /// </summary>
        void meter_FullScaleEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.User.FullScale = e.Data;

            try
            {
                SetFullScaleDisplay(MeterFormatter(e.Data, -1));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A setpoint taken from the analog input updates only the display label. setpointBox and
        /// its colour are left to what the user typed.
        /// </summary>
        void meter_SetpointAnalogEvent(object send, MF232.MeterEventArgs e)
        {
            mp.User.Setpoint = e.Data;

            try
            {
                SetSetpointDisplay(e.Data);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// RAM and flash setpoint reports also overwrite the entry box. This turns it black again
        /// and replaces any typing that has not been sent.
        /// </summary>
        void meter_SetpointRamEvent(object send, MF232.MeterEventArgs e)
        {
            mp.User.Setpoint = e.Data;

            try
            {
                SetSetpointDisplay(e.Data);
                SetSetpointBox(e.Data);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same handling as meter_SetpointRamEvent.
        /// </summary>
        void meter_SetpointFlashEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.User.Setpoint = e.Data;

            try
            {
                SetSetpointDisplay(e.Data);
                SetSetpointBox(e.Data);
            }
            catch (Exception) { }
        }

        void meter_SetpointActiveEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.User.Setpoint = e.Data;

            try
            {
                SetSetpointDisplay(e.Data);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same handling as meter_SetpointRamEvent.
        /// </summary>
        void meter_SetpointEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.User.Setpoint = e.Data;

            try
            {
                SetSetpointDisplay(e.Data);
                SetSetpointBox(e.Data);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The payload is "flow,setpoint", and reading parts[1] needs at least one comma. Each
        /// message increments comCount, which is shown after the port name and lowercased by
        /// SetComPortCount: "COM3" and 12 give "com3: 12". Both values are shown as received,
        /// without MeterFormatter.
        /// </summary>
        void meter_FlowSetpointDacEvent(object sender, MF232.MeterEventArgs e)
        {
            string[] parts = e.Data.Split(',');

            mp.User.Flow = parts[0];
            mp.User.Setpoint = parts[1];

            comCount++;
            if (comCount > 999999999)
                comCount = 0;

            try
            {
                SetFlowDisplay(parts[0]);
                SetSetpointDisplay(parts[1]);
                SetComPortCount(portName + ": " + comCount.ToString());
            }
            catch (Exception) { }          
        }
        /// <summary>
        /// Same handling as meter_FlowSetpointDacEvent.
        /// </summary>
        void meter_FlowSetpointEvent(object sender, MF232.MeterEventArgs e)
        {
            string[] parts = e.Data.Split(',');

            mp.User.Flow = parts[0];
            mp.User.Setpoint = parts[1];

            comCount++;
            if (comCount > 999999999)
                comCount = 0;

            try
            {
                SetFlowDisplay(parts[0]);
                SetSetpointDisplay(parts[1]);
                SetComPortCount(portName + ": " + comCount.ToString());
            }
            catch (Exception) { }           
        }

        /// <summary>
        /// A plain flow reading resets the message count to zero and shows it. The reading reaches
        /// the display only while streamingCounter is zero; the counter is then decremented and
        /// held at zero, so it never goes negative.
        /// </summary>
        void meter_FlowEvent(object sender, MF232.MeterEventArgs e)
        {
            mp.User.Flow = e.Data;
            comCount = 0;
           
            if (streamingCounter == 0)
            {
                try
                {
                    SetFlowDisplay(e.Data);
                    SetComPortCount(portName + ": " + comCount.ToString());
                }
                catch (Exception) { }
            }
            else
            {
                
            }
            streamingCounter--;
            if (streamingCounter < 0)
                streamingCounter = 0;

        }

        /// <summary>
        /// Only the fourth comma-separated field (index 3) is used, shown in the DAC label; the
        /// payload needs at least four fields, and nothing is stored in mp.
        /// </summary>
        void meter_TotalDiffMaEvent(object sender, MF232.MeterEventArgs e)
        {
            string[] parts = e.Data.Split(',');

            SetValveDacDisplay(parts[3]);           
        }
        #endregion

        #region Background Thread callbacks for serial meter events
        /// <summary>
        /// Every helper below follows one pattern. Off the UI thread, InvokeRequired is true, and
        /// the method re-posts itself through Invoke, which blocks the calling thread until the UI
        /// thread has run it. On the UI thread it sets the control directly. Invoke rethrows
        /// exceptions on the caller, which is how a bad SelectedIndex reaches the handlers' catch
        /// blocks.
        /// </summary>
        private delegate void SetTextBoxEnableCallback(TextBox tb, bool flag);
        private void SetTextBoxEnable(TextBox tb, bool flag)
        {
            if (tb.InvokeRequired)
            {
                SetTextBoxEnableCallback d = new SetTextBoxEnableCallback(SetTextBoxEnable);
                this.Invoke(d, new object[] { tb, flag });
                // Returning here keeps the direct assignment below from also running on the
                // calling thread.
                return;
            }
            tb.Enabled = flag;
        }

        private delegate void SetComboBoxEnableCallBack(ComboBox comboBox, bool flag);
        private void SetComboBoxEnable(ComboBox comboBox, bool flag)
        {
            if (comboBox.InvokeRequired)
            {
                SetComboBoxEnableCallBack d = new SetComboBoxEnableCallBack(SetComboBoxEnable);
                this.Invoke(d, new object[] { comboBox, flag });
                return;
            }
            comboBox.Enabled = flag;
        }

        private delegate void SetLabelEnableCallBack(Label label, bool flag);
        private void SetLabelEnable(Label label, bool flag)
        {
            if (label.InvokeRequired)
            {
                SetLabelEnableCallBack d = new SetLabelEnableCallBack(SetLabelEnable);
                this.Invoke(d, new object[] { label, flag });
                return;
            }
            label.Enabled = flag;
        }

        private delegate void FlowDisplayCallback(string flow);
        private void SetFlowDisplay(string flow)
        {
            if (flowDisplay.InvokeRequired)
            {
                FlowDisplayCallback d = new FlowDisplayCallback(SetFlowDisplay);
                this.Invoke(d, new object[] { flow });
            }
            else
            {
                flowDisplay.Text = flow;
            }
        }
        private delegate void SetSetpointBoxCallback(string setpoint);
        /// <summary>
        /// Resetting the colour to black marks the box as matching the device again after
        /// setpointBox_KeyPress turned it crimson.
        /// </summary>
        private void SetSetpointBox(string setpoint)
        {
            if (setpointBox.InvokeRequired)
            {
                SetSetpointBoxCallback d = new SetSetpointBoxCallback(SetSetpointBox);
                this.Invoke(d, new object[] { setpoint });
            }
            else
            {
                setpointBox.ForeColor = System.Drawing.Color.Black;

                setpointBox.Text = setpoint;
            }
        }

        private delegate void SetpointDisplayCallback(string setpoint);
        private void SetSetpointDisplay(string setpoint)
        {
            if (setpointDisplay.InvokeRequired)
            {
                SetpointDisplayCallback d = new SetpointDisplayCallback(SetSetpointDisplay);
                this.Invoke(d, new object[] { setpoint });
            }
            else
            {
                setpointDisplay.Text = setpoint;
            }
        }

        private delegate void ValveDacDisplayCallback(string dac);
        /// <summary>
        /// Fed only by meter_TotalDiffMaEvent, with the fourth field of that payload.
        /// </summary>
        private void SetValveDacDisplay(string dac)
        {
            if (dacDisplay.InvokeRequired)
            {
                ValveDacDisplayCallback d = new ValveDacDisplayCallback(SetValveDacDisplay);
                this.Invoke(d, new object[] { dac });
            }
            else
            {
                dacDisplay.Text = dac;
            }
        }

        private delegate void FullScaleDisplayCallback(string fullScale);
        /// <summary>
        /// Receives text already formatted by MeterFormatter.
        /// </summary>
        private void SetFullScaleDisplay(string fullScale)
        {
            if (fullScaleDisplay.InvokeRequired)
            {
                FullScaleDisplayCallback d = new FullScaleDisplayCallback(SetFullScaleDisplay);
                this.Invoke(d, new object[] { fullScale });
            }
            else
            {
                fullScaleDisplay.Text = fullScale;
            }
        }

        private delegate void FlowUnitsDisplayCallback(string units);
        private void SetFlowUnitsDisplay(string units)
        {
            if (flowUnitsDisplay.InvokeRequired)
            {
                FlowUnitsDisplayCallback d = new FlowUnitsDisplayCallback(SetFlowUnitsDisplay);
                this.Invoke(d, new object[] { units });
            }
            else
            {
                flowUnitsDisplay.Text = units;
            }
        }

        private delegate void SetpointUnitsDisplayCallback(string units);
        private void SetSetpointUnitsDisplay(string units)
        {
            if (setpointUnitsDisplay.InvokeRequired)
            {
                SetpointUnitsDisplayCallback d = new SetpointUnitsDisplayCallback(SetSetpointUnitsDisplay);
                this.Invoke(d, new object[] { units });
            }
            else
            {
                setpointUnitsDisplay.Text = units;
            }
        }

        private delegate void FullScaleUnitsDisplayCallback(string units);
        private void SetFullScaleUnitsDisplay(string units)
        {
            if (fullScaleUnitsDisplay.InvokeRequired)
            {
                FullScaleUnitsDisplayCallback d = new FullScaleUnitsDisplayCallback(SetFullScaleUnitsDisplay);
                this.Invoke(d, new object[] { units });
            }
            else
            {
                fullScaleUnitsDisplay.Text = units;
            }
        }

        private delegate void UnitsComboBoxCallback(int unitIndex);
        /// <summary>
        /// Setting SelectedIndex from code does not raise SelectionChangeCommitted, so nothing is
        /// sent back to the device. -1 clears the selection, and an index past the items throws
        /// ArgumentOutOfRangeException, which reaches the handler that called this helper.
        /// </summary>
        private void SetUnitsComboBoxDisplay(int unitIndex)
        {
            if (unitsComboBox.InvokeRequired)
            {
                UnitsComboBoxCallback d = new UnitsComboBoxCallback(SetUnitsComboBoxDisplay);
                this.Invoke(d, new object[] { unitIndex });
            }
            else
            {
                unitsComboBox.SelectedIndex = unitIndex;
            }
        }

        private delegate void SetpointSourceComboBoxCallback(int setpointIndex);
        private void SetSetpointSourceComboBoxDisplay(int setpointIndex)
        {
            if (setpointSourceComboBox.InvokeRequired)
            {
                SetpointSourceComboBoxCallback d = new SetpointSourceComboBoxCallback(SetSetpointSourceComboBoxDisplay);
                this.Invoke(d, new object[] { setpointIndex });
            }
            else
            {
                setpointSourceComboBox.SelectedIndex = setpointIndex;
            }
        }

        private delegate void AnalogOutComboBoxCallback(int analogIndex);
        private void SetAnalogOutComboBoxDisplay(int analogIndex)
        {
            if (analogOutComboBox.InvokeRequired)
            {
                AnalogOutComboBoxCallback d = new AnalogOutComboBoxCallback(SetAnalogOutComboBoxDisplay);
                this.Invoke(d, new object[] { analogIndex });
            }
            else
            {
                analogOutComboBox.SelectedIndex = analogIndex;
            }
        }

        private delegate void ValveComboBoxCallback(int valveIndex);
        /// <summary>
        /// Receives the index unchecked from the valve handlers; only 0 to 2 select an item.
        /// </summary>
        private void SetValveComboBoxDisplay(int valveIndex)
        {
            if (valveComboBox.InvokeRequired)
            {
                ValveComboBoxCallback d = new ValveComboBoxCallback(SetValveComboBoxDisplay);
                this.Invoke(d, new object[] { valveIndex });
            }
            else
            {
                valveComboBox.SelectedIndex = valveIndex;
            }
        }

        private delegate void GasComboBoxCallback(int gasIndex);
        /// <summary>
        /// Index comes straight from the device gas index; 0 to 9 select one of the ten items.
        /// </summary>
        private void SetGasComboBoxDisplay(int gasIndex)
        {
            if (gasComboBox.InvokeRequired)
            {
                GasComboBoxCallback d = new GasComboBoxCallback(SetGasComboBoxDisplay);
                this.Invoke(d, new object[] { gasIndex });
            }
            else
            {
                gasComboBox.SelectedIndex = gasIndex;
            }
        }

        private delegate void SetpointSourceDisplayCallback(string setpointSource);
        private void SetSetpointSourceDisplay(string setpointSource)
        {
            if (setpointSourceDisplay.InvokeRequired)
            {
                SetpointSourceDisplayCallback d = new SetpointSourceDisplayCallback(SetSetpointSourceDisplay);
                this.Invoke(d, new object[] { setpointSource });
            }
            else
            {
                setpointSourceDisplay.Text = setpointSource;
            }
        }

        private delegate void ValveDisplayCallback(string valve);
        private void SetValveDisplay(string valve)
        {
            if (valveDisplay.InvokeRequired)
            {
                ValveDisplayCallback d = new ValveDisplayCallback(SetValveDisplay);
                this.Invoke(d, new object[] { valve });
            }
            else
            {
                valveDisplay.Text = valve;
            }
        }

        private delegate void AnalogOutDisplayCallback(string analogOut);
        private void SetAnalogOutDisplay(string analogOut)
        {
            if (analogOutDisplay.InvokeRequired)
            {
                AnalogOutDisplayCallback d = new AnalogOutDisplayCallback(SetAnalogOutDisplay);
                this.Invoke(d, new object[] { analogOut });
            }
            else
            {
                analogOutDisplay.Text = analogOut;
            }
        }

        private delegate void GasDisplayCallback(string gasString);
        private void SetGasDisplay(string gasString)
        {
            if (gasDisplay.InvokeRequired)
            {
                GasDisplayCallback d = new GasDisplayCallback(SetGasDisplay);
                this.Invoke(d, new object[] { gasString });
            }
            else
            {
                gasDisplay.Text = gasString;
            }
        }

        private delegate void GasNameCallback(int gasIndex, string gasName);
        /// <summary>
        /// Replaces the item text in place, keeping the order so gas indices stay the same. When
        /// the renamed item is the selected one, the gas label is refreshed too; that inner
        /// SetGasDisplay call is already on the UI thread and sets the label directly.
        /// </summary>
        private void SetGasName(int gasIndex, string gasName)
        {
            if (gasComboBox.InvokeRequired)
            {
                GasNameCallback d = new GasNameCallback(SetGasName);
                this.Invoke(d, new object[] { gasIndex, gasName });
            }
            else
            {
                gasComboBox.Items[gasIndex] = gasName;
                if(gasIndex == gasComboBox.SelectedIndex)
                    SetGasDisplay(gasName);
            }
        }

        private delegate void ComPortCountCallback(string portCount);

        /// <summary>
        /// Lowercases the whole text, port name included.
        /// </summary>
        private void SetComPortCount(string portCount)
        {
            if (comPortCountLabel.InvokeRequired)
            {
                ComPortCountCallback d = new ComPortCountCallback(SetComPortCount);
                this.Invoke(d, new object[] { portCount });
            }
            else
            {
                comPortCountLabel.Text = portCount.ToLower();
            }
        }
    
        #endregion

        #region component sets
        /// <summary>
        /// Holds the two tooltips, so disposing it releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The Meter is disposed whatever disposing says, so the serial connection is released with
        /// the window; components are disposed only on an explicit Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();    
            }
            meter.Dispose();    
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order of the items added to each combo box is the numbering shared
        /// with the device: the change handlers send SelectedIndex + 1 and the index events
        /// subtract 1, so reordering or inserting items changes what is sent and shown. The ten
        /// placeholder gas names are replaced as meter_GasNameEvent reports the real ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartTrak2));
            this.flowPanel = new System.Windows.Forms.Panel();
            this.gasDisplay = new System.Windows.Forms.Label();
            this.analogOutDisplay = new System.Windows.Forms.Label();
            this.flowUnitsDisplay = new System.Windows.Forms.Label();
            this.flowDisplay = new System.Windows.Forms.Label();
            this.flowDisplayLabel = new System.Windows.Forms.Label();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.portToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setpointPanel = new System.Windows.Forms.Panel();
            this.dacDisplay = new System.Windows.Forms.Label();
            this.valveDisplay = new System.Windows.Forms.Label();
            this.setpointSourceDisplay = new System.Windows.Forms.Label();
            this.setpointUnitsDisplay = new System.Windows.Forms.Label();
            this.setpointDisplayLabel = new System.Windows.Forms.Label();
            this.setpointDisplay = new System.Windows.Forms.Label();
            this.fullScalePanel = new System.Windows.Forms.Panel();
            this.comPortCountLabel = new System.Windows.Forms.Label();
            this.fullScaleUnitsDisplay = new System.Windows.Forms.Label();
            this.fullScaleDisplayLabel = new System.Windows.Forms.Label();
            this.fullScaleDisplay = new System.Windows.Forms.Label();
            this.userPanel = new System.Windows.Forms.Panel();
            this.gasLabel = new System.Windows.Forms.Label();
            this.gasComboBox = new System.Windows.Forms.ComboBox();
            this.valveComboBox = new System.Windows.Forms.ComboBox();
            this.analogOutComboBox = new System.Windows.Forms.ComboBox();
            this.setpointSourceComboBox = new System.Windows.Forms.ComboBox();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.unitsLabel = new System.Windows.Forms.Label();
            this.analogOutLabel = new System.Windows.Forms.Label();
            this.valveLabel = new System.Windows.Forms.Label();
            this.setpointSourceLabel = new System.Windows.Forms.Label();
            this.setpointBox = new System.Windows.Forms.TextBox();
            this.setpointLabel = new System.Windows.Forms.Label();
            this.ManualCalibrationTip = new System.Windows.Forms.ToolTip(this.components);
            this.ManualCalibrationBoxTip = new System.Windows.Forms.ToolTip(this.components);
            this.SaveParamsDialog = new System.Windows.Forms.OpenFileDialog();
            this.flowPanel.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.setpointPanel.SuspendLayout();
            this.fullScalePanel.SuspendLayout();
            this.userPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowPanel
            // 
            this.flowPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.flowPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowPanel.Controls.Add(this.gasDisplay);
            this.flowPanel.Controls.Add(this.analogOutDisplay);
            this.flowPanel.Controls.Add(this.flowUnitsDisplay);
            this.flowPanel.Controls.Add(this.flowDisplay);
            this.flowPanel.Controls.Add(this.flowDisplayLabel);
            this.flowPanel.Location = new System.Drawing.Point(8, 27);
            this.flowPanel.Name = "flowPanel";
            this.flowPanel.Size = new System.Drawing.Size(116, 64);
            this.flowPanel.TabIndex = 0;
            this.ManualCalibrationTip.SetToolTip(this.flowPanel, "Flow Box\r\nUpper left is box title.\r\nUpper right shows analog output channel.\r\nMiddl" +
        "e left shows current flow value.\r\nMiddle right shows current units.\r\nBottom show" +
        "s selected gas.\r\n");
            // 
            // gasDisplay
            // 
            this.gasDisplay.AutoSize = true;
            this.gasDisplay.Location = new System.Drawing.Point(-3, 44);
            this.gasDisplay.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.gasDisplay.Name = "gasDisplay";
            this.gasDisplay.Size = new System.Drawing.Size(24, 13);
            this.gasDisplay.TabIndex = 2;
            this.gasDisplay.Text = "gas";
            // 
            // analogOutDisplay
            // 
            this.analogOutDisplay.AutoSize = true;
            this.analogOutDisplay.Location = new System.Drawing.Point(30, 4);
            this.analogOutDisplay.Name = "analogOutDisplay";
            this.analogOutDisplay.Size = new System.Drawing.Size(54, 13);
            this.analogOutDisplay.TabIndex = 1;
            this.analogOutDisplay.Text = "analogout";
            // 
            // flowUnitsDisplay
            // 
            this.flowUnitsDisplay.AutoSize = true;
            this.flowUnitsDisplay.Location = new System.Drawing.Point(68, 28);
            this.flowUnitsDisplay.Name = "flowUnitsDisplay";
            this.flowUnitsDisplay.Size = new System.Drawing.Size(29, 13);
            this.flowUnitsDisplay.TabIndex = 0;
            this.flowUnitsDisplay.Text = "units";
            // 
            // flowDisplay
            // 
            this.flowDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowDisplay.Location = new System.Drawing.Point(0, 16);
            this.flowDisplay.Name = "flowDisplay";
            this.flowDisplay.Size = new System.Drawing.Size(76, 24);
            this.flowDisplay.TabIndex = 0;
            this.flowDisplay.Text = "0.000";
            this.flowDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowDisplayLabel
            // 
            this.flowDisplayLabel.AutoSize = true;
            this.flowDisplayLabel.Location = new System.Drawing.Point(0, 4);
            this.flowDisplayLabel.Name = "flowDisplayLabel";
            this.flowDisplayLabel.Size = new System.Drawing.Size(29, 13);
            this.flowDisplayLabel.TabIndex = 0;
            this.flowDisplayLabel.Text = "Flow";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.portToolStripMenuItem,
            this.getParametersToolStripMenuItem,
            this.infoMenuItem,
            this.adjustMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(385, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip1";
            // 
            // portToolStripMenuItem
            // 
            this.portToolStripMenuItem.Name = "portToolStripMenuItem";
            this.portToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.portToolStripMenuItem.Text = "ComPort";
            this.portToolStripMenuItem.ToolTipText = "Selects the RS232 port for this meter.";
            this.portToolStripMenuItem.Click += new System.EventHandler(this.portToolStripMenuItem_Click);
            // 
            // getParametersToolStripMenuItem
            // 
            this.getParametersToolStripMenuItem.Name = "getParametersToolStripMenuItem";
            this.getParametersToolStripMenuItem.Size = new System.Drawing.Size(99, 20);
            this.getParametersToolStripMenuItem.Text = "Get Parameters";
            this.getParametersToolStripMenuItem.ToolTipText = "Reads parameters from meter.\r\n";
            this.getParametersToolStripMenuItem.Click += new System.EventHandler(this.getParametersToolStripMenuItem_Click);
            // 
            // infoMenuItem
            // 
            this.infoMenuItem.Name = "infoMenuItem";
            this.infoMenuItem.Size = new System.Drawing.Size(40, 20);
            this.infoMenuItem.Text = "Info";
            this.infoMenuItem.Click += new System.EventHandler(this.infoMenuItem_Click);
            // 
            // adjustMenuItem
            // 
            this.adjustMenuItem.Name = "adjustMenuItem";
            this.adjustMenuItem.Size = new System.Drawing.Size(86, 20);
            this.adjustMenuItem.Text = "Adjustments";
            this.adjustMenuItem.Click += new System.EventHandler(this.adjustMenuItem_Click);
            // 
            // setpointPanel
            // 
            this.setpointPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.setpointPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.setpointPanel.Controls.Add(this.dacDisplay);
            this.setpointPanel.Controls.Add(this.valveDisplay);
            this.setpointPanel.Controls.Add(this.setpointSourceDisplay);
            this.setpointPanel.Controls.Add(this.setpointUnitsDisplay);
            this.setpointPanel.Controls.Add(this.setpointDisplayLabel);
            this.setpointPanel.Controls.Add(this.setpointDisplay);
            this.setpointPanel.Location = new System.Drawing.Point(132, 27);
            this.setpointPanel.Name = "setpointPanel";
            this.setpointPanel.Size = new System.Drawing.Size(116, 64);
            this.setpointPanel.TabIndex = 2;
            this.ManualCalibrationTip.SetToolTip(this.setpointPanel, resources.GetString("setpointPanel.ToolTip"));
            // 
            // dacDisplay
            // 
            this.dacDisplay.AutoSize = true;
            this.dacDisplay.Location = new System.Drawing.Point(84, 44);
            this.dacDisplay.Name = "dacDisplay";
            this.dacDisplay.Size = new System.Drawing.Size(25, 13);
            this.dacDisplay.TabIndex = 7;
            this.dacDisplay.Text = "dac";
            // 
            // valveDisplay
            // 
            this.valveDisplay.AutoSize = true;
            this.valveDisplay.Location = new System.Drawing.Point(3, 44);
            this.valveDisplay.Name = "valveDisplay";
            this.valveDisplay.Size = new System.Drawing.Size(33, 13);
            this.valveDisplay.TabIndex = 6;
            this.valveDisplay.Text = "valve";
            // 
            // setpointSourceDisplay
            // 
            this.setpointSourceDisplay.AutoSize = true;
            this.setpointSourceDisplay.Location = new System.Drawing.Point(50, 4);
            this.setpointSourceDisplay.Name = "setpointSourceDisplay";
            this.setpointSourceDisplay.Size = new System.Drawing.Size(65, 13);
            this.setpointSourceDisplay.TabIndex = 5;
            this.setpointSourceDisplay.Text = "Pilot/RS232";
            // 
            // setpointUnitsDisplay
            // 
            this.setpointUnitsDisplay.AutoSize = true;
            this.setpointUnitsDisplay.Location = new System.Drawing.Point(68, 28);
            this.setpointUnitsDisplay.Name = "setpointUnitsDisplay";
            this.setpointUnitsDisplay.Size = new System.Drawing.Size(29, 13);
            this.setpointUnitsDisplay.TabIndex = 4;
            this.setpointUnitsDisplay.Text = "units";
            // 
            // setpointDisplayLabel
            // 
            this.setpointDisplayLabel.AutoSize = true;
            this.setpointDisplayLabel.Location = new System.Drawing.Point(0, 4);
            this.setpointDisplayLabel.Name = "setpointDisplayLabel";
            this.setpointDisplayLabel.Size = new System.Drawing.Size(46, 13);
            this.setpointDisplayLabel.TabIndex = 2;
            this.setpointDisplayLabel.Text = "Setpoint";
            // 
            // setpointDisplay
            // 
            this.setpointDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setpointDisplay.Location = new System.Drawing.Point(0, 16);
            this.setpointDisplay.Name = "setpointDisplay";
            this.setpointDisplay.Size = new System.Drawing.Size(76, 24);
            this.setpointDisplay.TabIndex = 1;
            this.setpointDisplay.Text = "0.000";
            this.setpointDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fullScalePanel
            // 
            this.fullScalePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.fullScalePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fullScalePanel.Controls.Add(this.comPortCountLabel);
            this.fullScalePanel.Controls.Add(this.fullScaleUnitsDisplay);
            this.fullScalePanel.Controls.Add(this.fullScaleDisplayLabel);
            this.fullScalePanel.Controls.Add(this.fullScaleDisplay);
            this.fullScalePanel.Location = new System.Drawing.Point(257, 27);
            this.fullScalePanel.Name = "fullScalePanel";
            this.fullScalePanel.Size = new System.Drawing.Size(116, 64);
            this.fullScalePanel.TabIndex = 3;
            this.ManualCalibrationTip.SetToolTip(this.fullScalePanel, "Top shows title.\r\nMiddle left shows full scale value.\r\nMiddle right shows full s" +
        "cale units.\r\nBottom shows RS232 port that is in use.\r\n");
            // 
            // comPortCountLabel
            // 
            this.comPortCountLabel.AutoSize = true;
            this.comPortCountLabel.Location = new System.Drawing.Point(6, 44);
            this.comPortCountLabel.Name = "comPortCountLabel";
            this.comPortCountLabel.Size = new System.Drawing.Size(31, 13);
            this.comPortCountLabel.TabIndex = 6;
            this.comPortCountLabel.Text = "Com:";
            // 
            // fullScaleUnitsDisplay
            // 
            this.fullScaleUnitsDisplay.AutoSize = true;
            this.fullScaleUnitsDisplay.Location = new System.Drawing.Point(68, 28);
            this.fullScaleUnitsDisplay.Name = "fullScaleUnitsDisplay";
            this.fullScaleUnitsDisplay.Size = new System.Drawing.Size(29, 13);
            this.fullScaleUnitsDisplay.TabIndex = 5;
            this.fullScaleUnitsDisplay.Text = "units";
            // 
            // fullScaleDisplayLabel
            // 
            this.fullScaleDisplayLabel.AutoSize = true;
            this.fullScaleDisplayLabel.Location = new System.Drawing.Point(0, 4);
            this.fullScaleDisplayLabel.Name = "fullScaleDisplayLabel";
            this.fullScaleDisplayLabel.Size = new System.Drawing.Size(50, 13);
            this.fullScaleDisplayLabel.TabIndex = 4;
            this.fullScaleDisplayLabel.Text = "FullScale";
            // 
            // fullScaleDisplay
            // 
            this.fullScaleDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fullScaleDisplay.Location = new System.Drawing.Point(0, 16);
            this.fullScaleDisplay.Name = "fullScaleDisplay";
            this.fullScaleDisplay.Size = new System.Drawing.Size(76, 24);
            this.fullScaleDisplay.TabIndex = 3;
            this.fullScaleDisplay.Text = "0.000";
            this.fullScaleDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // userPanel
            // 
            this.userPanel.Controls.Add(this.gasLabel);
            this.userPanel.Controls.Add(this.gasComboBox);
            this.userPanel.Controls.Add(this.valveComboBox);
            this.userPanel.Controls.Add(this.analogOutComboBox);
            this.userPanel.Controls.Add(this.setpointSourceComboBox);
            this.userPanel.Controls.Add(this.unitsComboBox);
            this.userPanel.Controls.Add(this.unitsLabel);
            this.userPanel.Controls.Add(this.analogOutLabel);
            this.userPanel.Controls.Add(this.valveLabel);
            this.userPanel.Controls.Add(this.setpointSourceLabel);
            this.userPanel.Controls.Add(this.setpointBox);
            this.userPanel.Controls.Add(this.setpointLabel);
            this.userPanel.Location = new System.Drawing.Point(8, 97);
            this.userPanel.Name = "userPanel";
            this.userPanel.Size = new System.Drawing.Size(365, 105);
            this.userPanel.TabIndex = 4;
            // 
            // gasLabel
            // 
            this.gasLabel.AutoSize = true;
            this.gasLabel.Location = new System.Drawing.Point(187, 55);
            this.gasLabel.Name = "gasLabel";
            this.gasLabel.Size = new System.Drawing.Size(26, 13);
            this.gasLabel.TabIndex = 15;
            this.gasLabel.Text = "Gas";
            // 
            // gasComboBox
            // 
            this.gasComboBox.FormattingEnabled = true;
            this.gasComboBox.Items.AddRange(new object[] {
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
            this.gasComboBox.Location = new System.Drawing.Point(106, 73);
            this.gasComboBox.Name = "gasComboBox";
            this.gasComboBox.Size = new System.Drawing.Size(230, 21);
            this.gasComboBox.TabIndex = 6;
            this.ManualCalibrationBoxTip.SetToolTip(this.gasComboBox, "Selects the gas.");
            this.gasComboBox.SelectionChangeCommitted += new System.EventHandler(this.gasComboBox_SelectionChangeCommitted);
            // 
            // valveComboBox
            // 
            this.valveComboBox.AllowDrop = true;
            this.valveComboBox.FormattingEnabled = true;
            this.valveComboBox.Items.AddRange(new object[] {
            "Automatic",
            "Closed",
            "Purge"});
            this.valveComboBox.Location = new System.Drawing.Point(16, 73);
            this.valveComboBox.Name = "valveComboBox";
            this.valveComboBox.Size = new System.Drawing.Size(74, 21);
            this.valveComboBox.TabIndex = 2;
            this.ManualCalibrationBoxTip.SetToolTip(this.valveComboBox, "Selects the value state.\r\nClose equals no flow.\r\nPurge is max flow allowed by pl" +
        "umbing.\r\nAutomatic valve controls to the setpoint.");
            this.valveComboBox.SelectionChangeCommitted += new System.EventHandler(this.valveComboBox_SelectionChangeCommitted);
            // 
            // analogOutComboBox
            // 
            this.analogOutComboBox.FormattingEnabled = true;
            this.analogOutComboBox.Items.AddRange(new object[] {
            "0-5volt/4-20ma",
            "0-10volt/4-20ma",
            "1-5volt/4-20ma",
            "0-5volt/0-20ma",
            "0-10volt/0-20ma",
            "1-5volt/0-20ma"});
            this.analogOutComboBox.Location = new System.Drawing.Point(154, 24);
            this.analogOutComboBox.Name = "analogOutComboBox";
            this.analogOutComboBox.Size = new System.Drawing.Size(107, 21);
            this.analogOutComboBox.TabIndex = 4;
            this.ManualCalibrationBoxTip.SetToolTip(this.analogOutComboBox, "Selects the type analog output.\r\nFull scale flow equals full voltage or current.\r" +
        "\nZero flow equals low voltage or current.");
            this.analogOutComboBox.SelectionChangeCommitted += new System.EventHandler(this.analogOutComboBox_SelectionChangeCommitted);
            // 
            // setpointSourceComboBox
            // 
            this.setpointSourceComboBox.FormattingEnabled = true;
            this.setpointSourceComboBox.Items.AddRange(new object[] {
            "Pilot/RS232",
            "0-5volt",
            "0-10volt",
            "1-5volt",
            "4-20ma",
            "0-20ma"});
            this.setpointSourceComboBox.Location = new System.Drawing.Point(63, 25);
            this.setpointSourceComboBox.Name = "setpointSourceComboBox";
            this.setpointSourceComboBox.Size = new System.Drawing.Size(85, 21);
            this.setpointSourceComboBox.TabIndex = 3;
            this.ManualCalibrationBoxTip.SetToolTip(this.setpointSourceComboBox, "Selects the setpoint source.");
            this.setpointSourceComboBox.SelectionChangeCommitted += new System.EventHandler(this.setpointSourceComboBox_SelectionChangeCommitted);
            // 
            // unitsComboBox
            // 
            this.unitsComboBox.FormattingEnabled = true;
            this.unitsComboBox.Items.AddRange(new object[] {
            "scc/s",
            "scc/m",
            "scc/H",
            "Ncc/s",
            "Ncc/m",
            "Ncc/H",
            "SCF/s",
            "SCF/m",
            "SCF/H",
            "NM3/s",
            "NM3/m",
            "NM3/H",
            "SM3/s",
            "SM3/m",
            "SM3/H",
            "sl/s",
            "sl/m",
            "sl/H",
            "NL/s",
            "NL/m",
            "NL/H",
            "g/s",
            "g/m",
            "g/H",
            "kg/s",
            "kg/m",
            "kg/H",
            "lb/s",
            "lb/m",
            "lb/H"});
            this.unitsComboBox.Location = new System.Drawing.Point(267, 24);
            this.unitsComboBox.Name = "unitsComboBox";
            this.unitsComboBox.Size = new System.Drawing.Size(59, 21);
            this.unitsComboBox.TabIndex = 5;
            this.ManualCalibrationBoxTip.SetToolTip(this.unitsComboBox, "Selects the flow units to be displayed.");
            this.unitsComboBox.SelectionChangeCommitted += new System.EventHandler(this.unitsComboBox_SelectionChangeCommitted);
            // 
            // unitsLabel
            // 
            this.unitsLabel.AutoSize = true;
            this.unitsLabel.Location = new System.Drawing.Point(280, 8);
            this.unitsLabel.Name = "unitsLabel";
            this.unitsLabel.Size = new System.Drawing.Size(31, 13);
            this.unitsLabel.TabIndex = 9;
            this.unitsLabel.Text = "Units";
            // 
            // analogOutLabel
            // 
            this.analogOutLabel.AutoSize = true;
            this.analogOutLabel.Location = new System.Drawing.Point(187, 9);
            this.analogOutLabel.Name = "analogOutLabel";
            this.analogOutLabel.Size = new System.Drawing.Size(60, 13);
            this.analogOutLabel.TabIndex = 7;
            this.analogOutLabel.Text = "Analog Out";
            // 
            // valveLabel
            // 
            this.valveLabel.AutoSize = true;
            this.valveLabel.Location = new System.Drawing.Point(21, 55);
            this.valveLabel.Name = "valveLabel";
            this.valveLabel.Size = new System.Drawing.Size(34, 13);
            this.valveLabel.TabIndex = 5;
            this.valveLabel.Text = "Valve";
            // 
            // setpointSourceLabel
            // 
            this.setpointSourceLabel.AutoSize = true;
            this.setpointSourceLabel.Location = new System.Drawing.Point(68, 9);
            this.setpointSourceLabel.Name = "setpointSourceLabel";
            this.setpointSourceLabel.Size = new System.Drawing.Size(83, 13);
            this.setpointSourceLabel.TabIndex = 3;
            this.setpointSourceLabel.Text = "Setpoint Source";
            // 
            // setpointBox
            // 
            this.setpointBox.Location = new System.Drawing.Point(15, 25);
            this.setpointBox.Name = "setpointBox";
            this.setpointBox.Size = new System.Drawing.Size(42, 20);
            this.setpointBox.TabIndex = 1;
            this.setpointBox.Text = "0.000";
            this.setpointBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ManualCalibrationBoxTip.SetToolTip(this.setpointBox, "Digital setpoint input box.  This Box is active when\r\nthe setpoint source is set " +
        "to Pilot/RS232 mode.\r\nNormally value range between 0.0 and full scale.\r\nNegative" +
        " numbers are not allowed.");
            this.setpointBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.setpointBox_KeyPress);
            // 
            // setpointLabel
            // 
            this.setpointLabel.AutoSize = true;
            this.setpointLabel.Location = new System.Drawing.Point(12, 9);
            this.setpointLabel.Name = "setpointLabel";
            this.setpointLabel.Size = new System.Drawing.Size(46, 13);
            this.setpointLabel.TabIndex = 0;
            this.setpointLabel.Text = "Setpoint";
            // 
            // ManualCalibrationTip
            // 
            this.ManualCalibrationTip.AutoPopDelay = 10000;
            this.ManualCalibrationTip.InitialDelay = 500;
            this.ManualCalibrationTip.IsBalloon = true;
            this.ManualCalibrationTip.ReshowDelay = 100;
            this.ManualCalibrationTip.ToolTipTitle = "Calibration Help";
            // 
            // ManualCalibrationBoxTip
            // 
            this.ManualCalibrationBoxTip.ToolTipTitle = "Calibration Controls Help";
            // 
            // SaveParamsDialog
            // 
            this.SaveParamsDialog.DefaultExt = "xml";
            this.SaveParamsDialog.FileName = "MeterParams";
            this.SaveParamsDialog.Title = "Save Meter Parameters";
            // 
            // SmartTrak2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 202);
            this.Controls.Add(this.userPanel);
            this.Controls.Add(this.fullScalePanel);
            this.Controls.Add(this.setpointPanel);
            this.Controls.Add(this.flowPanel);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "SmartTrak2";
            this.Text = "Manual Calibration Version 2.5x";
            this.Load += new System.EventHandler(this.ManualCalibrationForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ManualCalibrationForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManualCalibrationForm_FormClosing);
            this.flowPanel.ResumeLayout(false);
            this.flowPanel.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.setpointPanel.ResumeLayout(false);
            this.setpointPanel.PerformLayout();
            this.fullScalePanel.ResumeLayout(false);
            this.fullScalePanel.PerformLayout();
            this.userPanel.ResumeLayout(false);
            this.userPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Panel flowPanel;
        private Label flowUnitsDisplay;
        private Label flowDisplay;
        private Label flowDisplayLabel;
        private MenuStrip menuStrip;
        private Panel setpointPanel;
        private Label setpointUnitsDisplay;
        private Label setpointDisplayLabel;
        private Label setpointDisplay;
        private Panel fullScalePanel;
        private Label fullScaleDisplay;
        private Label fullScaleDisplayLabel;
        private Label fullScaleUnitsDisplay;
        private Panel userPanel;
        private Label setpointLabel;
        private TextBox setpointBox;
        private Label setpointSourceLabel;
        private Label valveLabel;
        private Label analogOutLabel;
        /// <summary>
        /// Its thirty items, in order, are the units numbering used by
        /// unitsComboBox_SelectionChangeCommitted and meter_UnitIndexEvent.
        /// </summary>
        private ComboBox unitsComboBox;
        private Label unitsLabel;
        private ComboBox setpointSourceComboBox;
        private ComboBox analogOutComboBox;
        /// <summary>
        /// Holds three items; ValveIndexToString falls back to item 0 for any other index.
        /// </summary>
        private ComboBox valveComboBox;
        private Label gasLabel;
        private ComboBox gasComboBox;
        private ToolStripMenuItem portToolStripMenuItem;
        private ToolStripMenuItem getParametersToolStripMenuItem;
        private Label setpointSourceDisplay;
        private Label valveDisplay;
        private Label analogOutDisplay;
        private Label gasDisplay;
        private Label comPortCountLabel;
        private ToolTip ManualCalibrationTip;
        private ToolTip ManualCalibrationBoxTip;
        private ToolStripMenuItem infoMenuItem;
        private OpenFileDialog SaveParamsDialog;
        private Label dacDisplay;
        private ToolStripMenuItem adjustMenuItem;

        #endregion

        #region Data

        /// <summary>
        /// Read and decremented only by meter_FlowEvent. That handler shows a flow reading only
        /// while the counter is zero and never lets it drop below zero.
        /// </summary>
        private int streamingCounter = 0;

        #endregion

    }
}
