/*
 * Shows, one at a time, each parameter a connected meter reports: the name goes in a label and the
 * value in a text box. The constructor attaches a handler to every meter event. If the port is
 * open, it then sends Strm On and Ttda and reads Sync, and from then on only the meter's events
 * drive the window. Each handler builds a name, sometimes from a leading index character of the
 * frame, and passes the name and value to SetParamName and SetParamValue, which move the update
 * onto the UI thread. A VersionNumber frame sets paramStart, and the next FlowSetpointDac frame
 * closes the window through FormClose. Dispose detaches every handler so the longer-lived meter
 * stops calling into a closed window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FentaVia.MF232Comm;
using System.IO.Ports;
using System.IO;
using CallBackLib;

namespace Manual_Calibration
{
	/// <summary>
	/// Each instance runs a single session. paramStart is set once and never cleared, so the window
	/// closes at the first FlowSetpointDac frame after a version number and cannot be rearmed.
	/// </summary>
	public class GetParamsForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Supplied by the caller and shared with it. This window only subscribes to its events and
		/// sends it commands; it never opens or closes the port.
		/// </summary>
		private Meter meter;
		/// <summary>
		/// False until a VersionNumber frame arrives, and while it is false FlowSetpointDac frames
		/// are ignored. Once it is true, the next such frame closes the window.
		/// </summary>
		private bool paramStart;

        /// <summary>
        /// The meter must already be constructed. If its port is not open, no commands are sent and
        /// the window closes itself as soon as it loads.
        /// </summary>
        public GetParamsForm(Meter ccm)
		{
			// Cleared before any handler is attached, so a FlowSetpointDac frame that arrives
			// early cannot close the window.
			paramStart = false;
			meter = ccm;

			// The label and text box must exist before the handlers below are attached, because
			// every handler writes to them and a frame can arrive as soon as its handler is in
			// place.
			InitializeComponent();
			
			// Each handler below is attached here and detached in Dispose. The meter raises these
			// events from outside the UI thread, which is why SetParamName, SetParamValue and
			// FormClose marshal back to it.
			meter.FlowEvent += new MeterDelegate(meter_FlowEvent);
			// This handler ends the session. FlowEvent, just above, is attached too but leaves the
			// display alone.
			meter.FlowSetpointDacEvent += new MeterDelegate(meter_FlowSetpointDacEvent);
			meter.SetpointEvent += new MeterDelegate(meter_SetpointEvent);
			meter.FullScaleEvent += new MeterDelegate(meter_FullScaleEvent);
			meter.UnitIndexEvent += new MeterDelegate(meter_UnitIndexEvent);
			meter.SetpointIndexEvent += new MeterDelegate(meter_SetpointIndexEvent);
			meter.OutputIndexEvent += new MeterDelegate(meter_OutputIndexEvent);
			meter.ValveIndexEvent += new MeterDelegate(meter_ValveIndexEvent);
			meter.PassWordEvent += new MeterDelegate(meter_PassWordEvent);
			meter.GasIndexEvent += new MeterDelegate(meter_GasIndexEvent);
			meter.StreamEvent += new MeterDelegate(meter_StreamEvent);
			meter.VersionNumberEvent += new MeterDelegate(meter_VersionNumberEvent);
			meter.SerialNumberEvent += new MeterDelegate(meter_SerialNumberEvent);
			meter.ManufactureNumberEvent += new MeterDelegate(meter_ManufactureNumberEvent);
			meter.DateEvent += new  MeterDelegate(meter_DateEvent);
			meter.TypeEvent += new MeterDelegate(meter_TypeEvent);
			meter.SyncEvent += new MeterDelegate(meter_SyncEvent);
			meter.TCTemperatureEvent += new MeterDelegate(meter_TCTemperatureEvent);
			meter.TCDiffDeltaEvent += new MeterDelegate(meter_TCDiffDeltaEvent);
			meter.TCSpanModifierEvent += new MeterDelegate(meter_TCSpanModifierEvent);
			meter.TCTotalBVEvent += new MeterDelegate(meter_TCTotalBVEvent);
			meter.TCMinMaxEvent += new MeterDelegate(meter_TCMinMaxEvent);   
			meter.GasNameEvent += new MeterDelegate(meter_GasNameEvent);
			meter.GasKFactorEvent += new MeterDelegate(meter_GasKFactorEvent);
			meter.GasDensityEvent += new MeterDelegate(meter_GasDensityEvent);
			meter.GasZeroEvent += new MeterDelegate(meter_GasZeroEvent);
			meter.GasSpanEvent += new MeterDelegate(meter_GasSpanEvent);
			meter.GasFullScaleEvent += new MeterDelegate(meter_GasFullScaleEvent);
			meter.GasPointsEvent += new MeterDelegate(meter_GasPointsEvent);
			meter.CaliDiffDataEvent += new MeterDelegate(meter_CaliDiffDataEvent);
			meter.CaliFlowDataEvent += new MeterDelegate(meter_CaliFlowDataEvent);
			meter.In10SpanEvent += new MeterDelegate(meter_In10SpanEvent);
			meter.In10ZeroEvent += new MeterDelegate(meter_In10ZeroEvent);
			meter.In1ZeroEvent += new MeterDelegate(meter_In1ZeroEvent);
			meter.In20SpanEvent += new MeterDelegate(meter_In20SpanEvent);
			meter.In20ZeroEvent += new MeterDelegate(meter_In20ZeroEvent);
			meter.In4ZeroEvent += new MeterDelegate(meter_In4ZeroEvent);
			meter.In5SpanEvent += new MeterDelegate(meter_In5SpanEvent);
			meter.In5ZeroEvent += new MeterDelegate(meter_In5ZeroEvent);
			meter.Out10SpanEvent += new MeterDelegate(meter_Out10SpanEvent);
			meter.Out10ZeroEvent += new MeterDelegate(meter_Out10ZeroEvent);
			meter.Out1ZeroEvent += new MeterDelegate(meter_Out1ZeroEvent);
			meter.Out20SpanEvent += new MeterDelegate(meter_Out20SpanEvent);
			meter.Out20ZeroEvent += new MeterDelegate(meter_Out20ZeroEvent);
			meter.Out4ZeroEvent += new MeterDelegate(meter_Out4ZeroEvent);
			meter.Out5SpanEvent += new MeterDelegate(meter_Out5SpanEvent);
			meter.Out5ZeroEvent += new MeterDelegate(meter_Out5ZeroEvent);
			meter.Measured10SpanEvent += new MeterDelegate(meter_Measured10SpanEvent);
			meter.Measured10ZeroEvent += new MeterDelegate(meter_Measured10ZeroEvent);
			meter.Measured1ZeroEvent += new MeterDelegate(meter_Measured1ZeroEvent);
			meter.Measured20SpanEvent += new MeterDelegate(meter_Measured20SpanEvent);
			meter.Measured20ZeroEvent += new MeterDelegate(meter_Measured20ZeroEvent);
			meter.Measured4ZeroEvent += new MeterDelegate(meter_Measured4ZeroEvent);
			meter.Measured5SpanEvent += new MeterDelegate(meter_Measured5SpanEvent);
			meter.Measured5ZeroEvent += new MeterDelegate(meter_Measured5ZeroEvent);

			// The three commands go out in this order and nowhere else. The window sends nothing
			// more, so every later update and the closing come from the meter's events.
			if(meter.IsOpen)
			{
				meter.WriteMeter("Strm", "On");
				meter.WriteMeter("Ttda", "");
				meter.ReadMeter("Sync", "");
			}
			else
				// Closing before the window has a handle would dispose it, and Show would then throw.
				Load += delegate { Close(); };
		}
        /// <summary>
        /// The handlers from here through In10Span each show a fixed name and pass the frame data
        /// through unchanged, so the text box shows the data string exactly as received.
        /// </summary>
        private void meter_Measured5ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Measured 5 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Measured5SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Measured 5 Span");
            SetParamValue(e.Data);
        }

        private void meter_Measured4ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Measured 4 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Measured20ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Measured 20 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Measured20SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Measured 20 Span");
            SetParamValue(e.Data);
        }

        private void meter_Measured1ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Measured 1 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Measured10ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Measured 10 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Measured10SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Measured 10 Span");
            SetParamValue(e.Data);
        }

        /// <summary>
        /// The Out group follows the Measured group above: name first, then value, each replacing
        /// whatever the previous frame showed.
        /// </summary>
        private void meter_Out5ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Out 5 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Out5SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Out 5 Span");
            SetParamValue(e.Data);
        }

        private void meter_Out4ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Out 4 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Out20ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Out 20 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Out20SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Out 20 Span");
            SetParamValue(e.Data);
        }

        private void meter_Out1ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Out 1 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Out10ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Out 10 Zero");
            SetParamValue(e.Data);
        }

        private void meter_Out10SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Out 10 Span");
            SetParamValue(e.Data);
        }

        /// <summary>
        /// The In group follows the same pattern. Name and value are set by two separate Invoke
        /// calls, so for a moment the new name sits beside the old value.
        /// </summary>
        private void meter_In5ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("In 5 Zero");
            SetParamValue(e.Data);
        }

        private void meter_In5SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("In 5 Span");
            SetParamValue(e.Data);
        }

        private void meter_In4ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("In 4 Zero");
            SetParamValue(e.Data);
        }

        private void meter_In20ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("In 20 Zero");
            SetParamValue(e.Data);
        }

        private void meter_In20SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("In 20 Span");
            SetParamValue(e.Data);
        }

        private void meter_In1ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("In 1 Zero");
            SetParamValue(e.Data);
        }

        private void meter_In10ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("In 10 Zero");
            SetParamValue(e.Data);
        }

        private void meter_In10SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("In 10 Span");
            SetParamValue(e.Data);
        }

        /// <summary>
        /// The first two characters of the data are indexes that go into the name, and the rest is
        /// the value. For example, data "2112.5" gives the name "Gas2 Flow Box1" and the value
        /// "12.5". With fewer than two characters, Substring throws ArgumentOutOfRangeException,
        /// which this handler does not catch.
        /// </summary>
        private void meter_CaliFlowDataEvent(object sender, MF232.MeterEventArgs e)
        {
			SetParamName("Gas" + e.Data.Substring(0,1) + " Flow Box" + e.Data.Substring(1,1));
			SetParamValue(e.Data.Substring(2));
		}

        /// <summary>
        /// Same split as the flow handler: data "1305" gives the name "Gas1 Diff Box3" and the
        /// value "05".
        /// </summary>
        private void meter_CaliDiffDataEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Gas" + e.Data.Substring(0, 1) + " Diff Box" + e.Data.Substring(1, 1));
            SetParamValue(e.Data.Substring(2));
        }

        /// <summary>
        /// The gas handlers from here through KFactor take only the first character as the gas
        /// index. For example, data "4xyz" gives the name "Gas4 Name" and the value "xyz". Empty
        /// data makes Substring(0, 1) throw before the display changes.
        /// </summary>
        private void meter_GasNameEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Gas" + e.Data.Substring(0, 1) + " Name");
            SetParamValue(e.Data.Substring(1));
        }

        private void meter_GasPointsEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Gas" + e.Data.Substring(0, 1) + " Points");
            SetParamValue(e.Data.Substring(1));
        }
 
        private void meter_GasFullScaleEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Gas" + e.Data.Substring(0, 1) + " Full Scale");
            SetParamValue(e.Data.Substring(1));
        }

        private void meter_GasSpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Gas" + e.Data.Substring(0, 1) + " Span");
            SetParamValue(e.Data.Substring(1));
        }

        private void meter_GasZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Gas" + e.Data.Substring(0, 1) + " Zero");
            SetParamValue(e.Data.Substring(1));
        }

        private void meter_GasDensityEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Gas" + e.Data.Substring(0, 1) + " Density");
            SetParamValue(e.Data.Substring(1));
        }

        private void meter_GasKFactorEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Gas" + e.Data.Substring(0, 1) + " KFactor");
            SetParamValue(e.Data.Substring(1));
        }

        /// <summary>
        /// The first character is cut from the value but, unlike in the TC handlers below, not
        /// added to the name. For example, data "1-10" shows "Min Max Temperature" with the value
        /// "-10".
        /// </summary>
        private void meter_TCMinMaxEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Min Max Temperature");
            SetParamValue(e.Data.Substring(1));
        }

        /// <summary>
        /// The TC handlers append the first character to the name with no space. For example, data
        /// "30.97" gives the name "TC Total3" and the value "0.97".
        /// </summary>
        private void meter_TCTotalBVEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("TC Total" + e.Data.Substring(0, 1));
            SetParamValue(e.Data.Substring(1));
        }

        private void meter_TCSpanModifierEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("TC Span" + e.Data.Substring(0, 1));
            SetParamValue(e.Data.Substring(1));
        }

        private void meter_TCDiffDeltaEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("TC Diff" + e.Data.Substring(0, 1));
            SetParamValue(e.Data.Substring(1));
        }

        private void meter_TCTemperatureEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("TC Temperature" + e.Data.Substring(0, 1));
            SetParamValue(e.Data.Substring(1));
        }

        /// <summary>
        /// Only the name changes, to "Sync", and the value box is emptied; the frame data itself is
        /// never shown.
        /// </summary>
        private void meter_SyncEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Sync");
            SetParamValue("");
        }

        /// <summary>
        /// Like the Measured, Out and In groups, these handlers show the data unchanged under a
        /// fixed name.
        /// </summary>
        private void meter_TypeEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Type");
            SetParamValue(e.Data);
        }

        private void meter_DateEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Date");
            SetParamValue(e.Data);
        }

        private void meter_ManufactureNumberEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("ManufactureNumber");
            SetParamValue(e.Data);
        }

        private void meter_SerialNumberEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Serial Number");
            SetParamValue(e.Data);
        }

        private void meter_VersionNumberEvent(object sender, MF232.MeterEventArgs e)
        {
			// Once set, this stays true for the life of the window; the version value is still
			// displayed below as usual.
			paramStart = true;
            SetParamName("Version  Number");
            SetParamValue(e.Data);
        }
        private void meter_StreamEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Stream");
            SetParamValue(e.Data);
        }

        private void meter_GasIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Gas Index");
            SetParamValue(e.Data);
        }

        /// <summary>
        /// The data appears in the text box as plain text, like any other value.
        /// </summary>
        private void meter_PassWordEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Password");
            SetParamValue(e.Data);
        }

        private void meter_ValveIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Valve Index");
            SetParamValue(e.Data);
        }

        private void meter_OutputIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Output Index");
            SetParamValue(e.Data);
        }

        private void meter_SetpointIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Setpoint Index");
            SetParamValue(e.Data);
        }

        private void meter_UnitIndexEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Unit Index");
            SetParamValue(e.Data);
        }

        private void meter_FullScaleEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Full Scale");
            SetParamValue(e.Data);
        }

        private void meter_SetpointEvent(object sender, MF232.MeterEventArgs e)
        {
            SetParamName("Setpoint");
            SetParamValue(e.Data);
        }

        /// <summary>
        /// While paramStart is still false this does nothing, so FlowSetpointDac frames before the
        /// version number leave the window open. The first one after it closes the window.
        /// </summary>
        private void meter_FlowSetpointDacEvent(object sender, MF232.MeterEventArgs e)
        {
			if(paramStart)
				FormClose();
        }

        /// <summary>
        /// Flow frames are received, but the handler is empty, so they never change the name or the
        /// value.
        /// </summary>
        private void meter_FlowEvent(object sender, MF232.MeterEventArgs e)
        {
        }

        /// <summary>
        /// Closes on the UI thread. Invoke blocks the meter's thread until Close has finished. A
        /// frame already being handled when the window closes can still call this; an Invoke on
        /// the closed window throws under Mono and is ignored, as in SetParamName.
        /// </summary>
        private void FormClose()
        {
            try
            {
                // On the meter's thread this re-enters FormClose through Invoke. The second call
                // then takes the else branch, and Close runs on the UI thread.
                if (this.InvokeRequired)
                {
                    FormCloseCallback d = new FormCloseCallback(FormClose);
                    // The callback takes no arguments, hence the empty array.
                    this.Invoke(d, new object[] {});
                }
                else
                {
                    Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Its signature matches FormClose so the method can pass itself to Invoke.
        /// </summary>
        private delegate void FormCloseCallback();

        /// <summary>
        /// Sets the name on the UI thread and blocks the meter's thread until the label has
        /// changed, so in each handler the name is in place before the value is set. Any exception,
        /// such as one from an Invoke on a window that has already closed, is swallowed, and that
        /// name update is lost.
        /// </summary>
        private void SetParamName(string name)
        {
            try
            {
                // The label lives on the form's UI thread, so asking the label or the form gives
                // the same answer; the Invoke goes through the form.
                if (this.paramsNameLabel.InvokeRequired)
                {
                    ParamLabelCallback d = new ParamLabelCallback(SetParamName);
                    this.Invoke(d, new object[] { name });
                }
                else
                {
                    // Reached only on the UI thread, either directly or through the Invoke above.
                    this.paramsNameLabel.Text = name;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches SetParamName's signature; the name travels as the single element of the argument
        /// array.
        /// </summary>
        private delegate void ParamLabelCallback(string name);

        /// <summary>
        /// Works like SetParamName but on the text box, with the same blocking Invoke and the same
        /// silent loss of the update on any exception. Each value replaces the previous one, so the
        /// box keeps whatever the last displaying handler passed.
        /// </summary>
        private void SetParamValue(string value)
        {
            try
            {
                if (this.paramsValueBox.InvokeRequired)
                {
                    ParamValueCallback d = new ParamValueCallback(SetParamValue);
                    this.Invoke(d, new object[] { value });
                }
                else
                {
                    this.paramsValueBox.Text = value;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Matches SetParamValue so the method can hand itself to Invoke with the value as its only
        /// argument.
        /// </summary>
        private delegate void ParamValueCallback(string value);

        /// <summary>
        /// Detaches the handlers on every call, whether disposing is true or false, and then lets
        /// the base class release the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The meter outlives this window, so its handlers are taken off; a closed window would
            // otherwise be kept alive and still be called on the meter's thread.
            meter.FlowEvent -= new MeterDelegate(meter_FlowEvent);
            // Each removal builds a fresh delegate, which still matches the one attached in the
            // constructor because delegates compare equal by target and method. This list follows
            // the constructor's list in the same order.
            meter.FlowSetpointDacEvent -= new MeterDelegate(meter_FlowSetpointDacEvent);
            meter.SetpointEvent -= new MeterDelegate(meter_SetpointEvent);
            meter.FullScaleEvent -= new MeterDelegate(meter_FullScaleEvent);
            meter.UnitIndexEvent -= new MeterDelegate(meter_UnitIndexEvent);
            meter.SetpointIndexEvent -= new MeterDelegate(meter_SetpointIndexEvent);
            meter.OutputIndexEvent -= new MeterDelegate(meter_OutputIndexEvent);
            meter.ValveIndexEvent -= new MeterDelegate(meter_ValveIndexEvent);
            meter.PassWordEvent -= new MeterDelegate(meter_PassWordEvent);
            meter.GasIndexEvent -= new MeterDelegate(meter_GasIndexEvent);
            meter.StreamEvent -= new MeterDelegate(meter_StreamEvent);
            meter.VersionNumberEvent -= new MeterDelegate(meter_VersionNumberEvent);
            meter.SerialNumberEvent -= new MeterDelegate(meter_SerialNumberEvent);
            meter.ManufactureNumberEvent -= new MeterDelegate(meter_ManufactureNumberEvent);
            meter.DateEvent -= new MeterDelegate(meter_DateEvent);
            meter.TypeEvent -= new MeterDelegate(meter_TypeEvent);
            meter.SyncEvent -= new MeterDelegate(meter_SyncEvent);
            meter.TCTemperatureEvent -= new MeterDelegate(meter_TCTemperatureEvent);
            meter.TCDiffDeltaEvent -= new MeterDelegate(meter_TCDiffDeltaEvent);
            meter.TCSpanModifierEvent -= new MeterDelegate(meter_TCSpanModifierEvent);
            meter.TCTotalBVEvent -= new MeterDelegate(meter_TCTotalBVEvent);
            meter.TCMinMaxEvent -= new MeterDelegate(meter_TCMinMaxEvent);
            meter.GasNameEvent -= new MeterDelegate(meter_GasNameEvent);
            meter.GasKFactorEvent -= new MeterDelegate(meter_GasKFactorEvent);
            meter.GasDensityEvent -= new MeterDelegate(meter_GasDensityEvent);
            meter.GasZeroEvent -= new MeterDelegate(meter_GasZeroEvent);
            meter.GasSpanEvent -= new MeterDelegate(meter_GasSpanEvent);
            meter.GasFullScaleEvent -= new MeterDelegate(meter_GasFullScaleEvent);
            meter.GasPointsEvent -= new MeterDelegate(meter_GasPointsEvent);
            meter.CaliDiffDataEvent -= new MeterDelegate(meter_CaliDiffDataEvent);
            meter.CaliFlowDataEvent -= new MeterDelegate(meter_CaliFlowDataEvent);
            meter.In10SpanEvent -= new MeterDelegate(meter_In10SpanEvent);
            meter.In10ZeroEvent -= new MeterDelegate(meter_In10ZeroEvent);
            meter.In1ZeroEvent -= new MeterDelegate(meter_In1ZeroEvent);
            meter.In20SpanEvent -= new MeterDelegate(meter_In20SpanEvent);
            meter.In20ZeroEvent -= new MeterDelegate(meter_In20ZeroEvent);
            meter.In4ZeroEvent -= new MeterDelegate(meter_In4ZeroEvent);
            meter.In5SpanEvent -= new MeterDelegate(meter_In5SpanEvent);
            meter.In5ZeroEvent -= new MeterDelegate(meter_In5ZeroEvent);
            meter.Out10SpanEvent -= new MeterDelegate(meter_Out10SpanEvent);
            meter.Out10ZeroEvent -= new MeterDelegate(meter_Out10ZeroEvent);
            meter.Out1ZeroEvent -= new MeterDelegate(meter_Out1ZeroEvent);
            meter.Out20SpanEvent -= new MeterDelegate(meter_Out20SpanEvent);
            meter.Out20ZeroEvent -= new MeterDelegate(meter_Out20ZeroEvent);
            meter.Out4ZeroEvent -= new MeterDelegate(meter_Out4ZeroEvent);
            meter.Out5SpanEvent -= new MeterDelegate(meter_Out5SpanEvent);
            meter.Out5ZeroEvent -= new MeterDelegate(meter_Out5ZeroEvent);
            meter.Measured10SpanEvent -= new MeterDelegate(meter_Measured10SpanEvent);
            meter.Measured10ZeroEvent -= new MeterDelegate(meter_Measured10ZeroEvent);
            meter.Measured1ZeroEvent -= new MeterDelegate(meter_Measured1ZeroEvent);
            meter.Measured20SpanEvent -= new MeterDelegate(meter_Measured20SpanEvent);
            meter.Measured20ZeroEvent -= new MeterDelegate(meter_Measured20ZeroEvent);
            meter.Measured4ZeroEvent -= new MeterDelegate(meter_Measured4ZeroEvent);
            meter.Measured5SpanEvent -= new MeterDelegate(meter_Measured5SpanEvent);
            meter.Measured5ZeroEvent -= new MeterDelegate(meter_Measured5ZeroEvent);
            // The base Dispose runs last, after every handler has been taken off, so the meter's
            // event lists no longer point at this window when its controls are released.
            base.Dispose(disposing);
        }
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Holds the value of the most recently displayed parameter. It shows placeholder text
		/// until the first displaying frame arrives.
		/// </summary>
		private System.Windows.Forms.TextBox paramsValueBox;
		/// <summary>
		/// Holds the name of the most recently displayed parameter, either a handler's fixed string
		/// or a name built from the frame's index characters.
		/// </summary>
		private System.Windows.Forms.Label paramsNameLabel;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.paramsValueBox = new System.Windows.Forms.TextBox();
            this.paramsNameLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // paramsValueBox
            // 
            this.paramsValueBox.Location = new System.Drawing.Point(38, 38);
            this.paramsValueBox.Name = "paramsValueBox";
            this.paramsValueBox.Size = new System.Drawing.Size(211, 20);
            this.paramsValueBox.TabIndex = 0;
            this.paramsValueBox.Text = "Parameter Value";
            // 
            // paramsNameLabel
            // 
            this.paramsNameLabel.AutoSize = true;
            this.paramsNameLabel.Location = new System.Drawing.Point(40, 21);
            this.paramsNameLabel.Name = "paramsNameLabel";
            this.paramsNameLabel.Size = new System.Drawing.Size(86, 13);
            this.paramsNameLabel.TabIndex = 1;
            this.paramsNameLabel.Text = "Parameter Name";
            // 
            // GetParamsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 94);
            this.Controls.Add(this.paramsNameLabel);
            this.Controls.Add(this.paramsValueBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetParamsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Get Parameters ";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
