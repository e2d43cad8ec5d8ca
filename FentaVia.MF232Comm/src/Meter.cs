/*
 * Wraps one MF232 link object and turns each message it reports into a specific .NET event for
 * callers. The constructor creates the link and subscribes a single handler, which routes by the
 * four-character header. Replies headed "Fctr" go to ParseFactory, which cuts a second header out
 * of the data and raises a Factory event. All other replies go to Parse, whose switch raises one
 * named event per known header, or ErrorEvent for any header it does not list. After that specific
 * event, MessageEvent is raised with the original arguments, so a catch-all subscriber sees every
 * reply. Open, Close, the port properties and the send methods pass straight through to the link.
 */
using System;
using System.Linq;

namespace FentaVia.MF232Comm
{
    /// <summary>
    /// Methods and event handler registration for the MF232 meter.
    /// </summary>
    public class Meter : IDisposable
    {
        /// <summary>
        /// A basic meter object to handle all the low level
        /// communication with the meter.
        /// </summary>
        protected MF232 mf;

        /// <summary>
        /// Closes the link before disposing it, so the port is shut through the same path as an
        /// explicit Close call. Every other member still forwards to that same disposed link
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            Close();
            mf.Dispose();
        }

        /// <summary>
        /// Formats the link's numeric CRC of text as lowercase hexadecimal padded to at least four
        /// digits: a CRC of 10 gives "000a" and 0x1A2B gives "1a2b", while a value above 0xFFFF
        /// would yield more than four digits.
        /// </summary>
        public string GetCRC(string text)
        {
            return mf.GetCRC(text).ToString("x4");
        }

        /// <summary>
        /// Creates a new MF232 and registers the event handler methods.
        /// This is the only operations that causes events to be triggered.
        /// We have allowed the user to registered many events or to just 
        /// register the event handlers he needs.
        /// </summary>
        public Meter()
        {
            // The link is created here rather than in Open, so Port, PortName and the send methods
            // have an object to forward to from construction onward.
            mf = new MF232();

            // This subscription is the only route by which any event on this class fires. It is
            // made once per Meter and not removed in this class, so every message the link reports
            // passes through mf_MessageReceivedEvent.
            mf.MessageReceivedEvent += new MF232.MessageReceivedHandler(mf_MessageReceivedEvent);
        }

        /// <summary>
        /// Runs synchronously inside the link's own raise call, so every subscriber handler reached
        /// from here runs on that same thread. An exception thrown by a subscriber or by
        /// ParseFactory propagates back to the link and skips MessageEvent for that message.
        /// </summary>
        private void mf_MessageReceivedEvent(object sender, MF232.MeterEventArgs e)
        {
            // The literal "Fctr" is the same text as CMNDS.FACTORY, and the comparison is exact
            // and case-sensitive; such replies go straight to ParseFactory so the inner header can
            // be unwrapped.
            if (e.Header == "Fctr")
                ParseFactory(e);
            else
                Parse(e);
            // Raised after the specific event with the unmodified arguments, so for an "Fctr"
            // reply MessageEvent still shows header "Fctr" and the whole data. For a gas index
            // reply it shows the raw value rather than the shifted one that GasIndexEvent
            // receives.
            OnMessageEvent(e);
        }

        /// <summary>
        /// Readonly object used to query the port.
        /// </summary>
        public System.IO.Ports.SerialPort Port
        {
            get { return mf.Port; }
        }

        /// <summary>
        /// Sets the PortName parameter.  PortName must be assigned
        /// before opening the port.
        /// </summary>
        public string PortName
        {
            // Stored on the link, not in Meter, so Open() without an argument reads back whatever
            // was last assigned here.
            get { return mf.PortName; }
            set { mf.PortName = value; }
        }

        /// <summary>
        /// The connection is open ready for business or not.
        /// </summary>
        public bool IsOpen
        {
            // Meter keeps no open flag of its own, so this reports whatever the link holds at the
            // moment of the call.
            get { return mf.IsOpen; }
        }

        public string Header
        {
            // Header and Data read the link's properties at call time. Handlers for factory
            // replies and gas index replies instead receive new MeterEventArgs objects built by
            // this class, not the link's own arguments.
            get { return mf.Header; }
        }

        public string Data
        {
            get { return mf.Data; }
        }

        /// <summary>
        /// The communication port to open.
        /// </summary>
        /// <param name="portName"></param>
        public void Open(string portName)
        {
            // The name passed here is handed straight to the link, and PortName is not consulted
            // by this overload.
            mf.Open(portName);
        }

        public void Open()
        {
            // Uses the name previously assigned through PortName, which is this overload's only
            // source for the name.
            mf.Open(this.PortName);
        }

        /// <summary>
        /// Close down our operational relationship.  This is attached
        /// also to the IDisposable method.
        /// </summary>
        public void Close()
        {
            // Dispose also calls this, so an explicit Close followed by Dispose closes the link
            // twice.
            mf.Close();
        }

        /// <summary>
        /// Sends our command and the data
        /// </summary>
        /// <param name="cmnd"></param>
        /// <param name="data"></param>
        public void SendMeter(string cmnd, string data)
        {
            // Forwards the command header and data unchanged, and WriteMeter, ReadMeter and
            // ReadFactoryMeter below do the same. Any reply arrives later through
            // mf_MessageReceivedEvent, not as a return value.
            mf.SendMeter(cmnd, data);
        }

        public void WriteMeter(string cmnd, string data)
        {
            mf.WriteMeter(cmnd, data);
        }

        public void ReadMeter(string cmnd, string data)
        {
            mf.ReadMeter(cmnd, data);
        }

        public void ReadFactoryMeter(string cmnd, string data)
        {
            mf.ReadFactoryMeter(cmnd, data);
        }

        /// <summary>
        /// Builds a stamp from the local clock and sends it with the "~" prefix used for this
        /// command. The parts are joined without padding or separators, so the length varies. For
        /// example month 1, day 5, hour 9, minute 3, second 7 and millisecond 42 give "15" "9" "3"
        /// "7" "42" after the year, while two-digit parts give a longer stamp.
        /// </summary>
        public void WriteManufacturingNumber()
        {
            // The clock is read once, so every part comes from the same instant. Calling
            // DateTime.Now separately for each part could mix a minute taken before a rollover
            // with a second taken after it.
            DateTime dt = DateTime.Now;
            string stamp = dt.Year.ToString();
            stamp += dt.Month.ToString();
            stamp += dt.Day.ToString();
            stamp += dt.Hour.ToString();
            stamp += dt.Minute.ToString();
            stamp += dt.Second.ToString();
            // Millisecond runs from 0 to 999 without padding, so 7 ms adds one digit and 70 ms
            // adds two.
            stamp += dt.Millisecond.ToString();
            // The command sent becomes "~MFGN". A reply headed "MFGN" is routed by Parse to
            // ManufactureNumberEvent, the same event a "Mfgn" read reply raises.
            SendMeter("~" + CMNDS.WRITE_MANUFACTURE_NUMBER, stamp);
        }

        #region Private Methods

        /// <summary>
        /// Chooses exactly one event per message by exact, case-sensitive comparison of the header
        /// against the CMNDS constants. For example, header "Flsp" raises FlowSetpointEvent, while
        /// "flsp" matches no case and raises ErrorEvent with the arguments untouched.
        /// </summary>
        private void Parse(MF232.MeterEventArgs meArgs)
        {
            // A null header matches no case and lands in default, because a string switch compares
            // by equality and does not dereference the header.
            switch (meArgs.Header)
            {
                case CMNDS.FLOW:
                    OnFlowEvent(meArgs);
                    break;
                case CMNDS.FLOWwSETPOINT:
                    OnFlowSetpointEvent(meArgs);
                    break;
                case CMNDS.FLOWwSETPOINTwDAC:
                    OnFlowSetpointDacEvent(meArgs);
                    break;
                case CMNDS.TOTALwDIFFwMA:
                    OnTotalDiffMaEvent(meArgs);
                    break;
                case CMNDS.SETPOINT:
                    OnSetpointEvent(meArgs);
                    break;
                case CMNDS.SETPOINT_FLASH:
                    OnSetpointFlashEvent(meArgs);
                    break;
                case CMNDS.SETPOINT_RAM:
                    OnSetpointRamEvent(meArgs);
                    break;
                case CMNDS.SETPOINT_ANALOG:
                    OnSetpointAnalogEvent(meArgs);
                    break;
                case CMNDS.FULL_SCALE:
                    OnFullScaleEvent(meArgs);
                    break;
                case CMNDS.UNIT_INDEX:
                    OnUnitIndexEvent(meArgs);
                    break;
                case CMNDS.SETPOINT_INDEX:
                    OnSetpointIndexEvent(meArgs);
                    break;
                case CMNDS.OUTPUT_INDEX:
                    OnOutputIndexEvent(meArgs);
                    break;
                case CMNDS.VALVE_INDEX:
                    OnValveIndexEvent(meArgs);
                    break;
                case CMNDS.VALVE_FLASH_INDEX:
                    OnValveFlashEvent(meArgs);
                    break;
                case CMNDS.VALVE_RAM_INDEX:
                    OnValveRamEvent(meArgs);
                    break;
                case CMNDS.PASSWORD:
                    OnPassWordEvent(meArgs);
                    break;
                case CMNDS.GAS_INDEX:
                    OnGasIndexEvent(meArgs);
                    break;
                case CMNDS.STREAM:
                    OnStreamEvent(meArgs);
                    break;
                case CMNDS.UNITS:
                    OnUnitsEvent(meArgs);
                    break;
                case CMNDS.SETPOINT_SOURCE:
                    OnSetpointSourceEvent(meArgs);
                    break;
                case CMNDS.VALVE:
                    OnValveEvent(meArgs);
                    break;
                case CMNDS.OUTPUT_SOURCE:
                    OnOutputSourceEvent(meArgs);
                    break;
                case CMNDS.VERSION_NUMBER:
                    OnVersionNumberEvent(meArgs);
                    break;
                case CMNDS.SERIAL_NUMBER:
                    OnSerialNumberEvent(meArgs);
                    break;
                case CMNDS.MANUFACTURE_NUMBER:
                    OnManufactureNumberEvent(meArgs);
                    break;
                // The read header "Mfgn" and the upper-case write header "MFGN" share one event,
                // so a handler can tell them apart only through e.Header.
                case CMNDS.WRITE_MANUFACTURE_NUMBER:
                    OnManufactureNumberEvent(meArgs);
                    break;
                case CMNDS.DATE:
                    OnDateEvent(meArgs);
                    break;
                case CMNDS.TYPE:
                    OnTypeEvent(meArgs);
                    break;
                case CMNDS.PASSFAIL:
                    OnPassFailEvent(meArgs);
                    break;
                case CMNDS.SYNC:
                    OnSyncEvent(meArgs);
                    break;
                case CMNDS.SYNC_ALL:
                    OnSyncAllEvent(meArgs);
                    break;
                case CMNDS.SYNC_ANALOG:
                    OnSyncAnalogEvent(meArgs);
                    break;
                case CMNDS.SYNC_TUNE:
                    OnSyncTuneEvent(meArgs);
                    break;
                case CMNDS.SYNC_CALI:
                    OnSyncCaliEvent(meArgs);
                    break;
                case CMNDS.SYNC_TC:
                    OnSyncTCEvent(meArgs);
                    break;
                case CMNDS.RESET_FACTORY:
                    OnResetFactoryEvent(meArgs);
                    break;
                case CMNDS.RESET_TEMPCOMP:
                    OnResetTCEvent(meArgs);
                    break;
                case CMNDS.RESET_CALI:
                    OnResetCaliEvent(meArgs);
                    break;
                case CMNDS.RESET_TUNE:
                    OnResetTuneEvent(meArgs);
                    break;
                case CMNDS.RESET_ANALOG:
                    OnResetAnalogEvent(meArgs);
                    break;
                case CMNDS.RESET_ZERO:
                    OnResetZeroEvent(meArgs);
                    break;
                case CMNDS.TEST:
                    OnTestEvent(meArgs);
                    break;
                case CMNDS.MARK:
                    OnMarkEvent(meArgs);
                    break;
                case CMNDS.GAS_NAME:
                    OnGasNameEvent(meArgs);
                    break;
                case CMNDS.GAS_KFACTOR:
                    OnGasKFactorEvent(meArgs);
                    break;
                case CMNDS.GAS_DENSITY:
                    OnGasDensityEvent(meArgs);
                    break;
                case CMNDS.GAS_ZERO:
                    OnGasZeroEvent(meArgs);
                    break;
                case CMNDS.GAS_SPAN:
                    OnGasSpanEvent(meArgs);
                    break;
                case CMNDS.GAS_FULLSCALE:
                    OnGasFullScaleEvent(meArgs);
                    break;
                case CMNDS.GAS_POINTS:
                    OnGasPointsEvent(meArgs);
                    break;
                case CMNDS.GAS_INFO:
                    OnGasInfoEvent(meArgs);
                    break;
                case CMNDS.GAS_PARAMS:
                    OnGasParamsEvent(meArgs);
                    break;
                case CMNDS.CALI_FLOW_DATA:
                    OnCaliFlowDataEvent(meArgs);
                    break;
                case CMNDS.CALI_DIFF_DATA:
                    OnCaliDiffDataEvent(meArgs);
                    break;
                case CMNDS.TC_MINMAX:
                    OnTCMinMaxEvent(meArgs);
                    break;
                case CMNDS.TC_TEMPERATURE:
                    OnTCTemperatureEvent(meArgs);
                    break;
                case CMNDS.TC_DIFF_DELTA:
                    OnTCDiffDeltaEvent(meArgs);
                    break;
                case CMNDS.TC_SPAN_MODIFIER:
                    OnTCSpanModifierEvent(meArgs);
                    break;
                case CMNDS.TC_TOTAL_BV:
                    OnTCTotalBVEvent(meArgs);
                    break;   
                case CMNDS.P_CONTROL:
                    OnP_ControlEvent(meArgs);
                    break;
                case CMNDS.I_CONTROL:
                    OnI_ControlEvent(meArgs);
                    break;
                case CMNDS.PREDICTOR:
                    OnPredictorEvent(meArgs);
                    break;
                case CMNDS.PERCENT_CUTOFF:
                    OnPercentCutOffEvent(meArgs);
                    break;
                case CMNDS.BOX_CAR:
                    OnBoxCarEvent(meArgs);
                    break;
                case CMNDS.MIN_PWM:
                    OnMinPWM_Event(meArgs);
                    break;
                case CMNDS.MAX_PWM:
                    OnMaxPWM_Event(meArgs);
                    break;
                case CMNDS.OUT_5_ZERO:
                    OnOut5ZeroEvent(meArgs);
                    break;
                case CMNDS.OUT_1_ZERO:
                    OnOut1ZeroEvent(meArgs);
                    break;
                case CMNDS.OUT_10_ZERO:
                    OnOut10ZeroEvent(meArgs);
                    break;
                case CMNDS.OUT_20_ZERO:
                    OnOut20ZeroEvent(meArgs);
                    break;
                case CMNDS.OUT_4_ZERO:
                    OnOut4ZeroEvent(meArgs);
                    break;
                case CMNDS.OUT_5_SPAN:
                    OnOut5SpanEvent(meArgs);
                    break;
                case CMNDS.OUT_10_SPAN:
                    OnOut10SpanEvent(meArgs);
                    break;
                case CMNDS.OUT_20_SPAN:
                    OnOut20SpanEvent(meArgs);
                    break;
                case CMNDS.IN_5_ZERO:
                    OnIn5ZeroEvent(meArgs);
                    break;
                case CMNDS.IN_1_ZERO:
                    OnIn1ZeroEvent(meArgs);
                    break;
                case CMNDS.IN_10_ZERO:
                    OnIn10ZeroEvent(meArgs);
                    break;
                case CMNDS.IN_20_ZERO:
                    OnIn20ZeroEvent(meArgs);
                    break;
                case CMNDS.IN_4_ZERO:
                    OnIn4ZeroEvent(meArgs);
                    break;
                case CMNDS.IN_5_SPAN:
                    OnIn5SpanEvent(meArgs);
                    break;
                case CMNDS.IN_10_SPAN:
                    OnIn10SpanEvent(meArgs);
                    break;
                case CMNDS.IN_20_SPAN:
                    OnIn20SpanEvent(meArgs);
                    break;
                case CMNDS.MEASURED_5_ZERO:
                    OnMeasured5ZeroEvent(meArgs);
                    break;
                case CMNDS.MEASURED_1_ZERO:
                    OnMeasured1ZeroEvent(meArgs);
                    break;
                case CMNDS.MEASURED_10_ZERO:
                    OnMeasured10ZeroEvent(meArgs);
                    break;
                case CMNDS.MEASURED_20_ZERO:
                    OnMeasured20ZeroEvent(meArgs);
                    break;
                case CMNDS.MEASURED_4_ZERO:
                    OnMeasured4ZeroEvent(meArgs);
                    break;
                case CMNDS.MEASURED_5_SPAN:
                    OnMeasured5SpanEvent(meArgs);
                    break;
                case CMNDS.MEASURED_10_SPAN:
                    OnMeasured10SpanEvent(meArgs);
                    break;
                case CMNDS.MEASURED_20_SPAN:
                    OnMeasured20SpanEvent(meArgs);
                    break;
                case CMNDS.WRITE_SERIAL_NUMBER:
                    OnWriteSerialEvent(meArgs);
                    break;
                case CMNDS.WRITE_DATE:
                    OnWriteDateEvent(meArgs);
                    break;
                case CMNDS.WRITE_TYPE:
                    OnWriteTypeEvent(meArgs);
                    break;
                case CMNDS.WRITE_FACTORY:
                    OnWriteFactoryEvent(meArgs);
                    break;
                case CMNDS.WRITE_FLASH:
                    OnWriteFlashEvent(meArgs);
                    break;
                case CMNDS.ERASE_FLASH:
                    OnEraseFlashEvent(meArgs);
                    break;
                case CMNDS.READ_FLASH:
                    OnReadFlashEvent(meArgs);
                    break;
                case CMNDS.GRAPH_VALUE:
                    OnGraphEvent(meArgs);
                    break;
                case CMNDS.FACTORY:
                    ParseFactory(meArgs);
                    break;
                default:
                    // Unmatched headers are not dropped. They reach ErrorEvent with the link's
                    // original arguments, so the subscriber can still read the header and data
                    // that failed to match.
                    OnErrorEvent(meArgs);
                    break;
            }
        }

        /// <summary>
        /// Unwraps a factory reply whose Data begins with its own four-character header: Data
        /// "Sinv25.0" becomes header "Sinv" with data "25.0", keeps the outer CRC, and raises the
        /// matching Factory event.
        /// </summary>
        private void ParseFactory(MF232.MeterEventArgs meterArgs)
        {
            // Data must hold at least four characters. Exactly four leaves empty inner data, fewer
            // makes Substring throw ArgumentOutOfRangeException, and a null Data throws
            // NullReferenceException; in each case no event is raised for the message.
            string header = meterArgs.Data.Substring(0, 4);
            string data = meterArgs.Data.Substring(4);
            // A new arguments object is built instead of altering the incoming one, so
            // MessageEvent later still receives the outer "Fctr" header and the full data.
            MF232.MeterEventArgs factoryArgs = new MF232.MeterEventArgs(header, data, meterArgs.CRC);
            // This switch lists fewer headers than Parse, so inner headers such as "Flow", "Sync"
            // or "Grph" have no factory case and go to ErrorEvent.
            switch (factoryArgs.Header)
            {
                case CMNDS.SETPOINT:
                    OnFactorySetpointEvent(factoryArgs);
                    break;
                case CMNDS.UNIT_INDEX:
                    OnFactoryUnitIndexEvent(factoryArgs);
                    break;
                case CMNDS.SETPOINT_INDEX:
                    OnFactorySetpointIndexEvent(factoryArgs);
                    break;
                case CMNDS.OUTPUT_INDEX:
                    OnFactoryOutputIndexEvent(factoryArgs);
                    break;
                case CMNDS.VALVE_INDEX:
                    OnFactoryValveIndexEvent(factoryArgs);
                    break;
                case CMNDS.PASSWORD:
                    OnFactoryPassWordEvent(factoryArgs);
                    break;
                case CMNDS.GAS_INDEX:
                    OnFactoryGasIndexEvent(factoryArgs);
                    break;
                case CMNDS.STREAM:
                    OnFactoryStreamEvent(factoryArgs);
                    break;
                case CMNDS.UNITS:
                    OnFactoryUnitsEvent(factoryArgs);
                    break;
                case CMNDS.VERSION_NUMBER:
                    OnFactoryVersionNumberEvent(factoryArgs);
                    break;
                case CMNDS.SERIAL_NUMBER:
                    OnFactorySerialNumberEvent(factoryArgs);
                    break;
                case CMNDS.MANUFACTURE_NUMBER:
                    OnFactoryManufactureNumberEvent(factoryArgs);
                    break;
                case CMNDS.DATE:
                    OnFactoryDateEvent(factoryArgs);
                    break;
                case CMNDS.TYPE:
                    OnFactoryTypeEvent(factoryArgs);
                    break;
                case CMNDS.PASSFAIL:
                    OnFactoryPassFailEvent(factoryArgs);
                    break;
                case CMNDS.GAS_NAME:
                    OnFactoryGasNameEvent(factoryArgs);
                    break;
                case CMNDS.GAS_KFACTOR:
                    OnFactoryGasKFactorEvent(factoryArgs);
                    break;
                case CMNDS.GAS_DENSITY:
                    OnFactoryGasDensityEvent(factoryArgs);
                    break;
                case CMNDS.GAS_ZERO:
                    OnFactoryGasZeroEvent(factoryArgs);
                    break;
                case CMNDS.GAS_SPAN:
                    OnFactoryGasSpanEvent(factoryArgs);
                    break;
                case CMNDS.GAS_FULLSCALE:
                    OnFactoryGasFullScaleEvent(factoryArgs);
                    break;
                case CMNDS.GAS_POINTS:
                    OnFactoryGasPointsEvent(factoryArgs);
                    break;
                case CMNDS.CALI_FLOW_DATA:
                    OnFactoryCaliFlowDataEvent(factoryArgs);
                    break;
                case CMNDS.CALI_DIFF_DATA:
                    OnFactoryCaliDiffDataEvent(factoryArgs);
                    break;
                case CMNDS.TC_MINMAX:
                    OnFactoryTCMinMaxEvent(factoryArgs);
                    break;
                case CMNDS.TC_TEMPERATURE:
                    OnFactoryTCTemperatureEvent(factoryArgs);
                    break;
                case CMNDS.TC_DIFF_DELTA:
                    OnFactoryTCDiffDeltaEvent(factoryArgs);
                    break;
                case CMNDS.TC_SPAN_MODIFIER:
                    OnFactoryTCSpanModifierEvent(factoryArgs);
                    break;
                case CMNDS.TC_TOTAL_BV:
                    OnFactoryTCTotalBVEvent(factoryArgs);
                    break;
                case CMNDS.P_CONTROL:
                    OnFactoryP_ControlEvent(factoryArgs);
                    break;
                case CMNDS.I_CONTROL:
                    OnFactoryI_ControlEvent(factoryArgs);
                    break;
                case CMNDS.PREDICTOR:
                    OnFactoryPredictorEvent(factoryArgs);
                    break;
                case CMNDS.PERCENT_CUTOFF:
                    OnFactoryPercentCutOffEvent(factoryArgs);
                    break;
                case CMNDS.BOX_CAR:
                    OnFactoryBoxCarEvent(factoryArgs);
                    break;
                case CMNDS.MIN_PWM:
                    OnFactoryMinPWM_Event(factoryArgs);
                    break;
                case CMNDS.MAX_PWM:
                    OnFactoryMaxPWM_Event(factoryArgs);
                    break;
                case CMNDS.OUT_5_ZERO:
                    OnFactoryOut5ZeroEvent(factoryArgs);
                    break;
                case CMNDS.OUT_1_ZERO:
                    OnFactoryOut1ZeroEvent(factoryArgs);
                    break;
                case CMNDS.OUT_10_ZERO:
                    OnFactoryOut10ZeroEvent(factoryArgs);
                    break;
                case CMNDS.OUT_20_ZERO:
                    OnFactoryOut20ZeroEvent(factoryArgs);
                    break;
                case CMNDS.OUT_4_ZERO:
                    OnFactoryOut4ZeroEvent(factoryArgs);
                    break;
                case CMNDS.OUT_5_SPAN:
                    OnFactoryOut5SpanEvent(factoryArgs);
                    break;
                case CMNDS.OUT_10_SPAN:
                    OnFactoryOut10SpanEvent(factoryArgs);
                    break;
                case CMNDS.OUT_20_SPAN:
                    OnFactoryOut20SpanEvent(factoryArgs);
                    break;
                case CMNDS.IN_5_ZERO:
                    OnFactoryIn5ZeroEvent(factoryArgs);
                    break;
                case CMNDS.IN_1_ZERO:
                    OnFactoryIn1ZeroEvent(factoryArgs);
                    break;
                case CMNDS.IN_10_ZERO:
                    OnFactoryIn10ZeroEvent(factoryArgs);
                    break;
                case CMNDS.IN_20_ZERO:
                    OnFactoryIn20ZeroEvent(factoryArgs);
                    break;
                case CMNDS.IN_4_ZERO:
                    OnFactoryIn4ZeroEvent(factoryArgs);
                    break;
                case CMNDS.IN_5_SPAN:
                    OnFactoryIn5SpanEvent(factoryArgs);
                    break;
                case CMNDS.IN_10_SPAN:
                    OnFactoryIn10SpanEvent(factoryArgs);
                    break;
                case CMNDS.IN_20_SPAN:
                    OnFactoryIn20SpanEvent(factoryArgs);
                    break;
                case CMNDS.MEASURED_5_ZERO:
                    OnFactoryMeasured5ZeroEvent(factoryArgs);
                    break;
                case CMNDS.MEASURED_1_ZERO:
                    OnFactoryMeasured1ZeroEvent(factoryArgs);
                    break;
                case CMNDS.MEASURED_10_ZERO:
                    OnFactoryMeasured10ZeroEvent(factoryArgs);
                    break;
                case CMNDS.MEASURED_20_ZERO:
                    OnFactoryMeasured20ZeroEvent(factoryArgs);
                    break;
                case CMNDS.MEASURED_4_ZERO:
                    OnFactoryMeasured4ZeroEvent(factoryArgs);
                    break;
                case CMNDS.MEASURED_5_SPAN:
                    OnFactoryMeasured5SpanEvent(factoryArgs);
                    break;
                case CMNDS.MEASURED_10_SPAN:
                    OnFactoryMeasured10SpanEvent(factoryArgs);
                    break;
                case CMNDS.MEASURED_20_SPAN:
                    OnFactoryMeasured20SpanEvent(factoryArgs);
                    break;
                default:
                    // ErrorEvent here carries the inner header and the data after it, not "Fctr",
                    // so an unmatched factory reply looks like an unmatched plain reply with that
                    // header.
                    OnErrorEvent(factoryArgs);
                    break;
            }
        }
        #endregion Private Methods

        #region Event Handling
        /// <summary>
        /// This class contains the command strings of all the known
        /// meter commands.
        /// </summary>
        public class CMNDS
        {
            /// <summary>
            /// Every constant is exactly four characters, matching the four characters ParseFactory
            /// cuts from factory data. Being const, these values are copied into any assembly that
            /// uses them, so changing one requires rebuilding those callers.
            /// </summary>
            public const string FLOW = "Flow";
            public const string FLOWwSETPOINT = "Flsp";
            public const string FLOWwSETPOINTwDAC = "Flsd";
            public const string TOTALwDIFFwMA = "Ttda";
            public const string SETPOINT = "Sinv";
            public const string SETPOINT_ACTIVE = "Setp";
            public const string SETPOINT_FLASH = "Setf";
            public const string SETPOINT_RAM = "Setr";
            public const string SETPOINT_ANALOG = "Seta";
            public const string FULL_SCALE = "Fscl";
            public const string UNIT_INDEX = "Unti";
            public const string SETPOINT_INDEX = "Sini";
            public const string OUTPUT_INDEX = "Outi";
            public const string VALVE_INDEX = "Vlvi";
            public const string VALVE_FLASH_INDEX = "Vlvf";
            public const string VALVE_RAM_INDEX = "Vlvr";
            public const string PASSWORD = "Xwrd";
            public const string GAS_INDEX = "Gasi";
            public const string STREAM = "Strm";
            public const string UNITS = "Unts";
            public const string SETPOINT_SOURCE = "Inpt";
            public const string VALVE = "Vset";
            public const string OUTPUT_SOURCE = "Otpt";
            public const string VERSION_NUMBER = "Vern";
            public const string SERIAL_NUMBER = "Srnm";
            public const string MANUFACTURE_NUMBER = "Mfgn";
            public const string DATE = "Date";
            public const string TYPE = "Type";
            public const string PASSFAIL = "Psfl";
            public const string SYNC = "Sync";
            public const string SYNC_ANALOG = "Syan";
            public const string SYNC_TUNE = "Sytn";
            public const string SYNC_CALI = "Syca";
            public const string SYNC_TC = "Sytc";
            public const string SYNC_ALL = "Sall";
            public const string RESET_FACTORY = "Rsfy";
            public const string RESET_TEMPCOMP = "Rstc";
            public const string RESET_CALI = "Rcal";
            public const string RESET_TUNE = "Rtun";
            public const string RESET_ANALOG = "Rana";
            public const string RESET_ZERO = "Rezr";
            public const string ZERO = "Zero";
            public const string TEST = "Test";
            public const string MARK = "Mark";
            /// <summary>
            /// No case in Parse or ParseFactory matches "Errr", so a reply with this header reaches
            /// ErrorEvent through the default branch.
            /// </summary>
            public const string ERROR = "Errr";
            public const string GAS_NAME = "Gasn";
            public const string GAS_KFACTOR = "Gask";
            public const string GAS_DENSITY = "Gasd";
            public const string GAS_ZERO = "Gasz";
            public const string GAS_SPAN = "Gass";
            public const string GAS_FULLSCALE = "Gasf";
            public const string GAS_POINTS = "Gpnt";
            public const string GAS_PARAMS = "Gasp";
            public const string GAS_INFO = "Gasx";
            public const string CALI_FLOW_DATA = "Cflw";
            public const string CALI_DIFF_DATA = "Cdff";
            public const string TC_MINMAX = "Tcmm";
            public const string TC_TEMPERATURE = "Tctm";
            public const string TC_DIFF_DELTA = "Tcdd";
            public const string TC_SPAN_MODIFIER = "Tcsm";
            public const string TC_TOTAL_BV = "Tctb";
            public const string P_CONTROL = "Ppid";
            public const string I_CONTROL = "Ipid";
            public const string PREDICTOR = "Pdft";
            public const string PERCENT_CUTOFF = "Perc";
            public const string BOX_CAR = "Boxc";
            public const string MIN_PWM = "Pwmn";
            public const string MAX_PWM = "Pwmx";
            public const string OUT_5_ZERO = "Zo5_";
            public const string OUT_1_ZERO = "Zo1_";
            public const string OUT_10_ZERO = "Zo10";
            public const string OUT_20_ZERO = "Zo20";
            public const string OUT_4_ZERO = "Zo4_";
            public const string OUT_5_SPAN = "So5_";
            public const string OUT_10_SPAN = "So10";
            public const string OUT_20_SPAN = "So20";
            public const string IN_5_ZERO = "Zi5_";
            public const string IN_1_ZERO = "Zi1_";
            public const string IN_10_ZERO = "Zi10";
            public const string IN_20_ZERO = "Zi20";
            public const string IN_4_ZERO = "Zi4_";
            public const string IN_5_SPAN = "Si5_";
            public const string IN_10_SPAN = "Si10";
            public const string IN_20_SPAN = "Si20";
            public const string MEASURED_5_ZERO = "M5z_";
            public const string MEASURED_1_ZERO = "M1z_";
            public const string MEASURED_10_ZERO = "M10z";
            public const string MEASURED_20_ZERO = "M20z";
            public const string MEASURED_4_ZERO = "M4z_";
            public const string MEASURED_5_SPAN = "M5s_";
            public const string MEASURED_10_SPAN = "M10s";
            public const string MEASURED_20_SPAN = "M20s";
            public const string WRITE_SERIAL_NUMBER = "IDSN";
            /// <summary>
            /// The upper-case constants are headers distinct from their mixed-case counterparts
            /// because matching is case-sensitive. "MFGN" is also the command that
            /// WriteManufacturingNumber sends with a "~" prefix.
            /// </summary>
            public const string WRITE_MANUFACTURE_NUMBER = "MFGN";
            public const string WRITE_DATE = "DATE";
            public const string WRITE_TYPE = "TYPE";
            public const string WRITE_PASSFAIL = "PSFL";
            public const string WRITE_FACTORY = "FCTY";
            public const string WRITE_FLASH = "WRFL";
            public const string ERASE_FLASH = "ERFL";
            public const string READ_FLASH = "RDFL";
            public const string WRITE_TEMPERATURE = "TEMP";
            public const string WRITE_DIFF_DELTA = "TDIF";
            public const string WRITE_SPAN_MODIFIER = "TSPM";
            public const string WRITE_TOTAL_BV = "TTOT";
            // Factory Only Commands
            public const string FACTORY = "Fctr";
            // Old Style Factory Commands
            public const string VERSION_NUMBER_OLD = "?Ver";
            public const string SERIAL_NUMBER_OLD = "?Srn";
            /// <summary>
            /// Only Parse handles "Grph", raising GraphEvent; inside an "Fctr" reply it would fall
            /// to ErrorEvent.
            /// </summary>
            public const string GRAPH_VALUE = "Grph";
        };

        /// <summary>
        /// This delegate is called when the meter receives a message from the meter.
        /// The sub method that handles this call back, first check the header value
        /// from the meterEventArgs and then pulls out data string.  Its the programmers
        /// responsibility to parse header and data using the proper formats.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public event MeterDelegate MessageEvent;
        /// <summary>
        /// Raised for every message after its specific event, including unmatched headers that have
        /// already raised ErrorEvent. A derived class that overrides this without calling the base
        /// method stops MessageEvent for all messages.
        /// </summary>
        protected virtual void OnMessageEvent(MF232.MeterEventArgs e)
        {
            // With no subscriber the method does nothing. Every On method below follows the same
            // rule, and OnGasIndexEvent also skips its conversion in that case.
            if (MessageEvent != null)
                MessageEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Flow", with the link's arguments passed through unchanged.
        /// </summary>
        public event MeterDelegate FlowEvent;
        /// <summary>
        /// Being protected virtual, this can be overridden in a derived Meter to filter or log flow
        /// replies. Skipping the base call suppresses FlowEvent for every subscriber.
        /// </summary>
        protected virtual void OnFlowEvent(MF232.MeterEventArgs e)
        {
            if (FlowEvent != null)
                FlowEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Flsp", with the link's header, data and CRC as received.
        /// </summary>
        public event MeterDelegate FlowSetpointEvent;
        protected virtual void OnFlowSetpointEvent(MF232.MeterEventArgs e)
        {
            if (FlowSetpointEvent != null)
                FlowSetpointEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Flsd"; this is a separate event from the "Flsp" one above,
        /// not a variant of it.
        /// </summary>
        public event MeterDelegate FlowSetpointDacEvent;
        protected virtual void OnFlowSetpointDacEvent(MF232.MeterEventArgs e)
        {
            if (FlowSetpointDacEvent != null)
                FlowSetpointDacEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Ttda", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate TotalDiffMaEvent;
        protected virtual void OnTotalDiffMaEvent(MF232.MeterEventArgs e)
        {
            if (TotalDiffMaEvent != null)
                TotalDiffMaEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Sinv". The factory form of the same header raises
        /// FactorySetpointEvent instead.
        /// </summary>
        public event MeterDelegate SetpointEvent;
        protected virtual void OnSetpointEvent(MF232.MeterEventArgs e)
        {
            if (SetpointEvent != null)
                SetpointEvent(this, e);
        }

        /// <summary>
        /// Raised for header "Setf", while "Setr" below raises SetpointRamEvent; the two are
        /// separate cases, so each subscriber hears only its own header.
        /// </summary>
        public event MeterDelegate SetpointFlashEvent;
        protected virtual void OnSetpointFlashEvent(MF232.MeterEventArgs e)
        {
            if (SetpointFlashEvent != null)
                SetpointFlashEvent(this, e);
        }

        public event MeterDelegate SetpointRamEvent;
        protected virtual void OnSetpointRamEvent(MF232.MeterEventArgs e)
        {
            if (SetpointRamEvent != null)
                SetpointRamEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Seta", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate SetpointAnalogEvent;
        protected virtual void OnSetpointAnalogEvent(MF232.MeterEventArgs e)
        {
            if (SetpointAnalogEvent != null)
                SetpointAnalogEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Fscl". This header has no factory case, so inside an "Fctr"
        /// reply it goes to ErrorEvent.
        /// </summary>
        public event MeterDelegate FullScaleEvent;
        protected virtual void OnFullScaleEvent(MF232.MeterEventArgs e)
        {
            if (FullScaleEvent != null)
                FullScaleEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Unti". The factory form raises FactoryUnitIndexEvent, and
        /// both receive the data without any conversion.
        /// </summary>
        public event MeterDelegate UnitIndexEvent;
        protected virtual void OnUnitIndexEvent(MF232.MeterEventArgs e)
        {
            if (UnitIndexEvent != null)
                UnitIndexEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Sini", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate SetpointIndexEvent;
        protected virtual void OnSetpointIndexEvent(MF232.MeterEventArgs e)
        {
            if (SetpointIndexEvent != null)
                SetpointIndexEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Outi", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate OutputIndexEvent;
        protected virtual void OnOutputIndexEvent(MF232.MeterEventArgs e)
        {
            if (OutputIndexEvent != null)
                OutputIndexEvent(this, e);
        }

        /// <summary>
        /// Raised for header "Vlvi". "Vlvf" and "Vlvr" raise the flash and RAM valve events below
        /// instead.
        /// </summary>
        public event MeterDelegate ValveIndexEvent;
        protected virtual void OnValveIndexEvent(MF232.MeterEventArgs e)
        {
            if (ValveIndexEvent != null)
                ValveIndexEvent(this, e);
        }

        public event MeterDelegate ValveFlashEvent;
        protected virtual void OnValveFlashEvent(MF232.MeterEventArgs e)
        {
            if (ValveFlashEvent != null)
                ValveFlashEvent(this, e);
        }

        public event MeterDelegate ValveRamEvent;
        protected virtual void OnValveRamEvent(MF232.MeterEventArgs e)
        {
            if (ValveRamEvent != null)
                ValveRamEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Xwrd", with the data passed on as received.
        /// </summary>
        public event MeterDelegate PassWordEvent;
        protected virtual void OnPassWordEvent(MF232.MeterEventArgs e)
        {
            if (PassWordEvent != null)
                PassWordEvent(this, e);
        }

        /// <summary>
        /// Unlike the other events, subscribers here do not receive the link's data. The reply
        /// value is shifted down by one and wrapped into the range 0 to 9 before the event is
        /// raised.
        /// </summary>
        public event MeterDelegate GasIndexEvent;
        protected virtual void OnGasIndexEvent(MF232.MeterEventArgs e)
        {
            // The conversion sits inside the subscriber check, so with no subscriber a non-numeric
            // reply causes no exception at all.
            if (GasIndexEvent != null)
            {
                // Convert.ToInt32 parses with the current culture and throws FormatException on
                // text such as "2a", or OverflowException past the Int32 range. A null Data
                // converts to 0 and so becomes -1. For example, "3" gives 2.
                int value = Convert.ToInt32(e.Data) - 1;
                // Any result below zero wraps to 9: "0" gives -1 and so 9, and "-4" gives -5 and
                // also 9.
                if (value < 0)
                    value = 9;
                // Any result above nine wraps to 0: "11" gives 10 and so 0, while "10" gives 9 and
                // is kept, so the value sent on always lies between 0 and 9.
                if (value > 9)
                    value = 0;
                // Header and CRC are kept from the original and only the data changes.
                // MessageEvent still receives the unshifted value.
                MF232.MeterEventArgs indexArgs = new MF232.MeterEventArgs(e.Header, value.ToString(), e.CRC);
                GasIndexEvent(this, indexArgs);
            }
        }

        /// <summary>
        /// Raised by Parse for header "Strm", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate StreamEvent;
        protected virtual void OnStreamEvent(MF232.MeterEventArgs e)
        {
            if (StreamEvent != null)
                StreamEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Unts"; this differs from "Unti", which raises
        /// UnitIndexEvent.
        /// </summary>
        public event MeterDelegate UnitsEvent;
        protected virtual void OnUnitsEvent(MF232.MeterEventArgs e)
        {
            if (UnitsEvent != null)
                UnitsEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Inpt", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate SetpointSourceEvent;
        protected virtual void OnSetpointSourceEvent(MF232.MeterEventArgs e)
        {
            if (SetpointSourceEvent != null)
                SetpointSourceEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Vset", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate ValveEvent;
        protected virtual void OnValveEvent(MF232.MeterEventArgs e)
        {
            if (ValveEvent != null)
                ValveEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Otpt"; this is distinct from "Outi", which raises
        /// OutputIndexEvent.
        /// </summary>
        public event MeterDelegate OutputSourceEvent;
        protected virtual void OnOutputSourceEvent(MF232.MeterEventArgs e)
        {
            if (OutputSourceEvent != null)
                OutputSourceEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Vern". The factory form raises FactoryVersionNumberEvent,
        /// while "?Ver" matches neither switch.
        /// </summary>
        public event MeterDelegate VersionNumberEvent;
        protected virtual void OnVersionNumberEvent(MF232.MeterEventArgs e)
        {
            if (VersionNumberEvent != null)
                VersionNumberEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Srnm". The upper-case "IDSN" raises WriteSerialEvent
        /// instead.
        /// </summary>
        public event MeterDelegate SerialNumberEvent;
        protected virtual void OnSerialNumberEvent(MF232.MeterEventArgs e)
        {
            if (SerialNumberEvent != null)
                SerialNumberEvent(this, e);
        }

        /// <summary>
        /// Raised for both "Mfgn" and "MFGN", so a read reply and a write echo arrive here alike.
        /// </summary>
        public event MeterDelegate ManufactureNumberEvent;
        protected virtual void OnManufactureNumberEvent(MF232.MeterEventArgs e)
        {
            if (ManufactureNumberEvent != null)
                ManufactureNumberEvent(this, e);
        }

        /// <summary>
        /// Raised for header "Date". The upper-case "DATE" raises WriteDateEvent instead, because
        /// matching is case-sensitive.
        /// </summary>
        public event MeterDelegate DateEvent;
        protected virtual void OnDateEvent(MF232.MeterEventArgs e)
        {
            if (DateEvent != null)
                DateEvent(this, e);
        }

        /// <summary>
        /// Raised for header "Type". The upper-case "TYPE" raises WriteTypeEvent instead.
        /// </summary>
        public event MeterDelegate TypeEvent;
        protected virtual void OnTypeEvent(MF232.MeterEventArgs e)
        {
            if (TypeEvent != null)
                TypeEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Psfl". The upper-case "PSFL" has no case and would reach
        /// ErrorEvent.
        /// </summary>
        public event MeterDelegate PassFailEvent;
        protected virtual void OnPassFailEvent(MF232.MeterEventArgs e)
        {
            if (PassFailEvent != null)
                PassFailEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Sync". The other sync headers below each raise their own
        /// event, not this one.
        /// </summary>
        public event MeterDelegate SyncEvent;
        protected virtual void OnSyncEvent(MF232.MeterEventArgs e)
        {
            if (SyncEvent != null)
                SyncEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Sall", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate SyncAllEvent;
        protected virtual void OnSyncAllEvent(MF232.MeterEventArgs e)
        {
            if (SyncAllEvent != null)
                SyncAllEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Syan", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate SyncAnalogEvent;
        protected virtual void OnSyncAnalogEvent(MF232.MeterEventArgs e)
        {
            if (SyncAnalogEvent != null)
                SyncAnalogEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Sytn", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate SyncTuneEvent;
        protected virtual void OnSyncTuneEvent(MF232.MeterEventArgs e)
        {
            if (SyncTuneEvent != null)
                SyncTuneEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Syca", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate SyncCaliEvent;
        protected virtual void OnSyncCaliEvent(MF232.MeterEventArgs e)
        {
            if (SyncCaliEvent != null)
                SyncCaliEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Sytc", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate SyncTCEvent;
        protected virtual void OnSyncTCEvent(MF232.MeterEventArgs e)
        {
            if (SyncTCEvent != null)
                SyncTCEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Rsfy". None of the reset headers has a factory case.
        /// </summary>
        public event MeterDelegate ResetFactoryEvent;
        protected virtual void OnResetFactoryEvent(MF232.MeterEventArgs e)
        {
            if (ResetFactoryEvent != null)
                ResetFactoryEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Rstc", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate ResetTCEvent;
        protected virtual void OnResetTCEvent(MF232.MeterEventArgs e)
        {
            if (ResetTCEvent != null)
                ResetTCEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Rcal", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate ResetCaliEvent;
        protected virtual void OnResetCaliEvent(MF232.MeterEventArgs e)
        {
            if (ResetCaliEvent != null)
                ResetCaliEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Rtun", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate ResetTuneEvent;
        protected virtual void OnResetTuneEvent(MF232.MeterEventArgs e)
        {
            if (ResetTuneEvent != null)
                ResetTuneEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Rana", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate ResetAnalogEvent;
        protected virtual void OnResetAnalogEvent(MF232.MeterEventArgs e)
        {
            if (ResetAnalogEvent != null)
                ResetAnalogEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Rezr". A reply headed "Zero" has no case and reaches
        /// ErrorEvent.
        /// </summary>
        public event MeterDelegate ResetZeroEvent;
        protected virtual void OnResetZeroEvent(MF232.MeterEventArgs e)
        {
            if (ResetZeroEvent != null)
                ResetZeroEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Test", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate TestEvent;
        protected virtual void OnTestEvent(MF232.MeterEventArgs e)
        {
            if (TestEvent != null)
                TestEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Mark", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate MarkEvent;
        protected virtual void OnMarkEvent(MF232.MeterEventArgs e)
        {
            if (MarkEvent != null)
                MarkEvent(this, e);
        }

        /// <summary>
        /// Raised from both default branches: with the plain reply's arguments from Parse, and with
        /// the unwrapped inner header and data from ParseFactory.
        /// </summary>
        public event MeterDelegate ErrorEvent;
        protected virtual void OnErrorEvent(MF232.MeterEventArgs e)
        {
            if (ErrorEvent != null)
                ErrorEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Gasn". The factory form raises FactoryGasNameEvent.
        /// </summary>
        public event MeterDelegate GasNameEvent;
        protected virtual void OnGasNameEvent(MF232.MeterEventArgs e)
        {
            if (GasNameEvent != null)
                GasNameEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Gask", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate GasKFactorEvent;
        protected virtual void OnGasKFactorEvent(MF232.MeterEventArgs e)
        {
            if (GasKFactorEvent != null)
                GasKFactorEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Gasd", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate GasDensityEvent;
        protected virtual void OnGasDensityEvent(MF232.MeterEventArgs e)
        {
            if (GasDensityEvent != null)
                GasDensityEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Gasz", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate GasZeroEvent;
        protected virtual void OnGasZeroEvent(MF232.MeterEventArgs e)
        {
            if (GasZeroEvent != null)
                GasZeroEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Gass", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate GasSpanEvent;
        protected virtual void OnGasSpanEvent(MF232.MeterEventArgs e)
        {
            if (GasSpanEvent != null)
                GasSpanEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Gasf", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate GasFullScaleEvent;
        protected virtual void OnGasFullScaleEvent(MF232.MeterEventArgs e)
        {
            if (GasFullScaleEvent != null)
                GasFullScaleEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Gpnt", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate GasPointsEvent;
        protected virtual void OnGasPointsEvent(MF232.MeterEventArgs e)
        {
            if (GasPointsEvent != null)
                GasPointsEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Gasx". It has no factory case, so inside "Fctr" it reaches
        /// ErrorEvent.
        /// </summary>
        public event MeterDelegate GasInfoEvent;
        protected virtual void OnGasInfoEvent(MF232.MeterEventArgs e)
        {
            if (GasInfoEvent != null)
                GasInfoEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Gasp". Like "Gasx", it has no factory counterpart.
        /// </summary>
        public event MeterDelegate GasParamsEvent;
        protected virtual void OnGasParamsEvent(MF232.MeterEventArgs e)
        {
            if (GasParamsEvent != null)
                GasParamsEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Cflw", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate CaliFlowDataEvent;
        protected virtual void OnCaliFlowDataEvent(MF232.MeterEventArgs e)
        {
            if (CaliFlowDataEvent != null)
                CaliFlowDataEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Cdff", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate CaliDiffDataEvent;
        protected virtual void OnCaliDiffDataEvent(MF232.MeterEventArgs e)
        {
            if (CaliDiffDataEvent != null)
                CaliDiffDataEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Tcmm", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate TCMinMaxEvent;
        protected virtual void OnTCMinMaxEvent(MF232.MeterEventArgs e)
        {
            if (TCMinMaxEvent != null)
                TCMinMaxEvent(this, e);
        }

        /// <summary>
        /// Raised for header "Tctm". The upper-case "TEMP" has no case in either switch.
        /// </summary>
        public event MeterDelegate TCTemperatureEvent;
        protected virtual void OnTCTemperatureEvent(MF232.MeterEventArgs e)
        {
            if (TCTemperatureEvent != null)
                TCTemperatureEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Tcdd", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate TCDiffDeltaEvent;
        protected virtual void OnTCDiffDeltaEvent(MF232.MeterEventArgs e)
        {
            if (TCDiffDeltaEvent != null)
                TCDiffDeltaEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Tcsm", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate TCSpanModifierEvent;
        protected virtual void OnTCSpanModifierEvent(MF232.MeterEventArgs e)
        {
            if (TCSpanModifierEvent != null)
                TCSpanModifierEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Tctb", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate TCTotalBVEvent;
        protected virtual void OnTCTotalBVEvent(MF232.MeterEventArgs e)
        {
            if (TCTotalBVEvent != null)
                TCTotalBVEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Ppid", and "Ipid" raises I_ControlEvent below.
        /// </summary>
        public event MeterDelegate P_ControlEvent;
        protected virtual void OnP_ControlEvent(MF232.MeterEventArgs e)
        {
            if (P_ControlEvent != null)
                P_ControlEvent(this, e);
        }

        public event MeterDelegate I_ControlEvent;
        protected virtual void OnI_ControlEvent(MF232.MeterEventArgs e)
        {
            if (I_ControlEvent != null)
                I_ControlEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Pdft", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate PredictorEvent;
        protected virtual void OnPredictorEvent(MF232.MeterEventArgs e)
        {
            if (PredictorEvent != null)
                PredictorEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Perc", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate PercentCutOffEvent;
        protected virtual void OnPercentCutOffEvent(MF232.MeterEventArgs e)
        {
            if (PercentCutOffEvent != null)
                PercentCutOffEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Boxc", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate BoxCarEvent;
        protected virtual void OnBoxCarEvent(MF232.MeterEventArgs e)
        {
            if (BoxCarEvent != null)
                BoxCarEvent(this, e);
        }

        /// <summary>
        /// Raised for header "Pwmn", while "Pwmx" raises MaxPWM_Event below.
        /// </summary>
        public event MeterDelegate MinPWM_Event;
        protected virtual void OnMinPWM_Event(MF232.MeterEventArgs e)
        {
            if (MinPWM_Event != null)
                MinPWM_Event(this, e);
        }

        public event MeterDelegate MaxPWM_Event;
        protected virtual void OnMaxPWM_Event(MF232.MeterEventArgs e)
        {
            if (MaxPWM_Event != null)
                MaxPWM_Event(this, e);
        }

        /// <summary>
        /// Raised for header "Zo5_". The trailing underscore is part of the header, so "Zo5" alone
        /// would not match.
        /// </summary>
        public event MeterDelegate Out5ZeroEvent;
        protected virtual void OnOut5ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Out5ZeroEvent != null)
                Out5ZeroEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Zo1_", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate Out1ZeroEvent;
        protected virtual void OnOut1ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Out1ZeroEvent != null)
                Out1ZeroEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Zo10", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate Out10ZeroEvent;
        protected virtual void OnOut10ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Out10ZeroEvent != null)
                Out10ZeroEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Zo20", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate Out20ZeroEvent;
        protected virtual void OnOut20ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Out20ZeroEvent != null)
                Out20ZeroEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Zo4_", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate Out4ZeroEvent;
        protected virtual void OnOut4ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Out4ZeroEvent != null)
                Out4ZeroEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "So5_"; the span events start with "S" where the zero events
        /// start with "Z".
        /// </summary>
        public event MeterDelegate Out5SpanEvent;
        protected virtual void OnOut5SpanEvent(MF232.MeterEventArgs e)
        {
            if (Out5SpanEvent != null)
                Out5SpanEvent(this, e);
        }

        public event MeterDelegate Out10SpanEvent;
        protected virtual void OnOut10SpanEvent(MF232.MeterEventArgs e)
        {
            if (Out10SpanEvent != null)
                Out10SpanEvent(this, e);
        }

        public event MeterDelegate Out20SpanEvent;
        protected virtual void OnOut20SpanEvent(MF232.MeterEventArgs e)
        {
            if (Out20SpanEvent != null)
                Out20SpanEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Zi5_"; the input headers use "i" where the output headers
        /// use "o".
        /// </summary>
        public event MeterDelegate In5ZeroEvent;
        protected virtual void OnIn5ZeroEvent(MF232.MeterEventArgs e)
        {
            if (In5ZeroEvent != null)
                In5ZeroEvent(this, e);
        }

        public event MeterDelegate In1ZeroEvent;
        protected virtual void OnIn1ZeroEvent(MF232.MeterEventArgs e)
        {
            if (In1ZeroEvent != null)
                In1ZeroEvent(this, e);
        }

        public event MeterDelegate In10ZeroEvent;
        protected virtual void OnIn10ZeroEvent(MF232.MeterEventArgs e)
        {
            if (In10ZeroEvent != null)
                In10ZeroEvent(this, e);
        }

        public event MeterDelegate In20ZeroEvent;
        protected virtual void OnIn20ZeroEvent(MF232.MeterEventArgs e)
        {
            if (In20ZeroEvent != null)
                In20ZeroEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "Zi4_", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate In4ZeroEvent;
        protected virtual void OnIn4ZeroEvent(MF232.MeterEventArgs e)
        {
            if (In4ZeroEvent != null)
                In4ZeroEvent(this, e);
        }

        public event MeterDelegate In5SpanEvent;
        protected virtual void OnIn5SpanEvent(MF232.MeterEventArgs e)
        {
            if (In5SpanEvent != null)
                In5SpanEvent(this, e);
        }

        public event MeterDelegate In10SpanEvent;
        protected virtual void OnIn10SpanEvent(MF232.MeterEventArgs e)
        {
            if (In10SpanEvent != null)
                In10SpanEvent(this, e);
        }

        public event MeterDelegate In20SpanEvent;
        protected virtual void OnIn20SpanEvent(MF232.MeterEventArgs e)
        {
            if (In20SpanEvent != null)
                In20SpanEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "M5z_", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate Measured5ZeroEvent;
        protected virtual void OnMeasured5ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Measured5ZeroEvent != null)
                Measured5ZeroEvent(this, e);
        }

        public event MeterDelegate Measured1ZeroEvent;
        protected virtual void OnMeasured1ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Measured1ZeroEvent != null)
                Measured1ZeroEvent(this, e);
        }

        public event MeterDelegate Measured10ZeroEvent;
        protected virtual void OnMeasured10ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Measured10ZeroEvent != null)
                Measured10ZeroEvent(this, e);
        }

        public event MeterDelegate Measured20ZeroEvent;
        protected virtual void OnMeasured20ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Measured20ZeroEvent != null)
                Measured20ZeroEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "M4z_", with the arguments unchanged.
        /// </summary>
        public event MeterDelegate Measured4ZeroEvent;
        protected virtual void OnMeasured4ZeroEvent(MF232.MeterEventArgs e)
        {
            if (Measured4ZeroEvent != null)
                Measured4ZeroEvent(this, e);
        }

        /// <summary>
        /// Raised for header "M5s_"; the measured span headers end in "s" where the zero ones end
        /// in "z".
        /// </summary>
        public event MeterDelegate Measured5SpanEvent;
        protected virtual void OnMeasured5SpanEvent(MF232.MeterEventArgs e)
        {
            if (Measured5SpanEvent != null)
                Measured5SpanEvent(this, e);
        }

        public event MeterDelegate Measured10SpanEvent;
        protected virtual void OnMeasured10SpanEvent(MF232.MeterEventArgs e)
        {
            if (Measured10SpanEvent != null)
                Measured10SpanEvent(this, e);
        }

        public event MeterDelegate Measured20SpanEvent;
        protected virtual void OnMeasured20SpanEvent(MF232.MeterEventArgs e)
        {
            if (Measured20SpanEvent != null)
                Measured20SpanEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "IDSN", which is separate from the "Srnm" read.
        /// </summary>
        public event MeterDelegate WriteSerialEvent;
        protected virtual void OnWriteSerialEvent(MF232.MeterEventArgs e)
        {
            if (WriteSerialEvent != null)
                WriteSerialEvent(this, e);
        }

        public event MeterDelegate WriteDateEvent;
        protected virtual void OnWriteDateEvent(MF232.MeterEventArgs e)
        {
            if (WriteDateEvent != null)
                WriteDateEvent(this, e);
        }

        public event MeterDelegate WriteTypeEvent;
        protected virtual void OnWriteTypeEvent(MF232.MeterEventArgs e)
        {
            if (WriteTypeEvent != null)
                WriteTypeEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "FCTY"; this differs from "Fctr", which is unwrapped by
        /// ParseFactory.
        /// </summary>
        public event MeterDelegate WriteFactoryEvent;
        protected virtual void OnWriteFactoryEvent(MF232.MeterEventArgs e)
        {
            if (WriteFactoryEvent != null)
                WriteFactoryEvent(this, e);
        }

        /// <summary>
        /// Raised by Parse for header "WRFL", with "ERFL" and "RDFL" raising the erase and read
        /// flash events below.
        /// </summary>
        public event MeterDelegate WriteFlashEvent;
        protected virtual void OnWriteFlashEvent(MF232.MeterEventArgs e)
        {
            if (WriteFlashEvent != null)
                WriteFlashEvent(this, e);
        }

        public event MeterDelegate EraseFlashEvent;
        protected virtual void OnEraseFlashEvent(MF232.MeterEventArgs e)
        {
            if (EraseFlashEvent != null)
                EraseFlashEvent(this, e);
        }

        public event MeterDelegate ReadFlashEvent;
        protected virtual void OnReadFlashEvent(MF232.MeterEventArgs e)
        {
            if (ReadFlashEvent != null)
                ReadFlashEvent(this, e);
        }

        /// <summary>
        /// Factory events come only from ParseFactory, so e.Header here is the inner "Sinv" and
        /// e.Data is what followed it inside the "Fctr" data, while e.CRC belongs to the outer
        /// reply.
        /// </summary>
        public event MeterDelegate FactorySetpointEvent;
        protected virtual void OnFactorySetpointEvent(MF232.MeterEventArgs e)
        {
            if (FactorySetpointEvent != null)
                FactorySetpointEvent(this, e);
        }

        /// <summary>
        /// Raised by ParseFactory for inner header "Unti", with the inner data as received.
        /// </summary>
        public event MeterDelegate FactoryUnitIndexEvent;
        protected virtual void OnFactoryUnitIndexEvent(MF232.MeterEventArgs e)
        {
            if (FactoryUnitIndexEvent != null)
                FactoryUnitIndexEvent(this, e);
        }

        public event MeterDelegate FactorySetpointIndexEvent;
        protected virtual void OnFactorySetpointIndexEvent(MF232.MeterEventArgs e)
        {
            if (FactorySetpointIndexEvent != null)
                FactorySetpointIndexEvent(this, e);
        }

        public event MeterDelegate FactoryOutputIndexEvent;
        protected virtual void OnFactoryOutputIndexEvent(MF232.MeterEventArgs e)
        {
            if (FactoryOutputIndexEvent != null)
                FactoryOutputIndexEvent(this, e);
        }

        public event MeterDelegate FactoryValveIndexEvent;
        protected virtual void OnFactoryValveIndexEvent(MF232.MeterEventArgs e)
        {
            if (FactoryValveIndexEvent != null)
                FactoryValveIndexEvent(this, e);
        }

        public event MeterDelegate FactoryPassWordEvent;
        protected virtual void OnFactoryPassWordEvent(MF232.MeterEventArgs e)
        {
            if (FactoryPassWordEvent != null)
                FactoryPassWordEvent(this, e);
        }

        /// <summary>
        /// Receives the inner data as sent, without the shift by one and wrap to 0 to 9 that
        /// GasIndexEvent applies, so the two events report the same meter value differently.
        /// </summary>
        public event MeterDelegate FactoryGasIndexEvent;
        protected virtual void OnFactoryGasIndexEvent(MF232.MeterEventArgs e)
        {
            if (FactoryGasIndexEvent != null)
                FactoryGasIndexEvent(this, e);
        }

        public event MeterDelegate FactoryStreamEvent;
        protected virtual void OnFactoryStreamEvent(MF232.MeterEventArgs e)
        {
            if (FactoryStreamEvent != null)
                FactoryStreamEvent(this, e);
        }

        public event MeterDelegate FactoryUnitsEvent;
        protected virtual void OnFactoryUnitsEvent(MF232.MeterEventArgs e)
        {
            if (FactoryUnitsEvent != null)
                FactoryUnitsEvent(this, e);
        }

        /// <summary>
        /// Raised by ParseFactory for inner header "Vern", with the inner remainder as data.
        /// </summary>
        public event MeterDelegate FactoryVersionNumberEvent;
        protected virtual void OnFactoryVersionNumberEvent(MF232.MeterEventArgs e)
        {
            if (FactoryVersionNumberEvent != null)
                FactoryVersionNumberEvent(this, e);
        }

        public event MeterDelegate FactorySerialNumberEvent;
        protected virtual void OnFactorySerialNumberEvent(MF232.MeterEventArgs e)
        {
            if (FactorySerialNumberEvent != null)
                FactorySerialNumberEvent(this, e);
        }

        /// <summary>
        /// Raised only for inner "Mfgn". An inner "MFGN" has no factory case and reaches
        /// ErrorEvent.
        /// </summary>
        public event MeterDelegate FactoryManufactureNumberEvent;
        protected virtual void OnFactoryManufactureNumberEvent(MF232.MeterEventArgs e)
        {
            if (FactoryManufactureNumberEvent != null)
                FactoryManufactureNumberEvent(this, e);
        }

        public event MeterDelegate FactoryDateEvent;
        protected virtual void OnFactoryDateEvent(MF232.MeterEventArgs e)
        {
            if (FactoryDateEvent != null)
                FactoryDateEvent(this, e);
        }

        public event MeterDelegate FactoryTypeEvent;
        protected virtual void OnFactoryTypeEvent(MF232.MeterEventArgs e)
        {
            if (FactoryTypeEvent != null)
                FactoryTypeEvent(this, e);
        }

        public event MeterDelegate FactoryPassFailEvent;
        protected virtual void OnFactoryPassFailEvent(MF232.MeterEventArgs e)
        {
            if (FactoryPassFailEvent != null)
                FactoryPassFailEvent(this, e);
        }

        /// <summary>
        /// Raised by ParseFactory for inner header "Gasn"; gas headers "Gasx" and "Gasp" have no
        /// factory case.
        /// </summary>
        public event MeterDelegate FactoryGasNameEvent;
        protected virtual void OnFactoryGasNameEvent(MF232.MeterEventArgs e)
        {
            if (FactoryGasNameEvent != null)
                FactoryGasNameEvent(this, e);
        }

        public event MeterDelegate FactoryGasKFactorEvent;
        protected virtual void OnFactoryGasKFactorEvent(MF232.MeterEventArgs e)
        {
            if (FactoryGasKFactorEvent != null)
                FactoryGasKFactorEvent(this, e);
        }

        public event MeterDelegate FactoryGasDensityEvent;
        protected virtual void OnFactoryGasDensityEvent(MF232.MeterEventArgs e)
        {
            if (FactoryGasDensityEvent != null)
                FactoryGasDensityEvent(this, e);
        }

        public event MeterDelegate FactoryGasZeroEvent;
        protected virtual void OnFactoryGasZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryGasZeroEvent != null)
                FactoryGasZeroEvent(this, e);
        }

        public event MeterDelegate FactoryGasSpanEvent;
        protected virtual void OnFactoryGasSpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryGasSpanEvent != null)
                FactoryGasSpanEvent(this, e);
        }

        public event MeterDelegate FactoryGasFullScaleEvent;
        protected virtual void OnFactoryGasFullScaleEvent(MF232.MeterEventArgs e)
        {
            if (FactoryGasFullScaleEvent != null)
                FactoryGasFullScaleEvent(this, e);
        }

        public event MeterDelegate FactoryGasPointsEvent;
        protected virtual void OnFactoryGasPointsEvent(MF232.MeterEventArgs e)
        {
            if (FactoryGasPointsEvent != null)
                FactoryGasPointsEvent(this, e);
        }

        /// <summary>
        /// Raised by ParseFactory for inner header "Cflw", with the inner data after those four
        /// characters.
        /// </summary>
        public event MeterDelegate FactoryCaliFlowDataEvent;
        protected virtual void OnFactoryCaliFlowDataEvent(MF232.MeterEventArgs e)
        {
            if (FactoryCaliFlowDataEvent != null)
                FactoryCaliFlowDataEvent(this, e);
        }

        public event MeterDelegate FactoryCaliDiffDataEvent;
        protected virtual void OnFactoryCaliDiffDataEvent(MF232.MeterEventArgs e)
        {
            if (FactoryCaliDiffDataEvent != null)
                FactoryCaliDiffDataEvent(this, e);
        }

        /// <summary>
        /// Raised by ParseFactory for inner header "Tcmm", with the inner data as received.
        /// </summary>
        public event MeterDelegate FactoryTCMinMaxEvent;
        protected virtual void OnFactoryTCMinMaxEvent(MF232.MeterEventArgs e)
        {
            if (FactoryTCMinMaxEvent != null)
                FactoryTCMinMaxEvent(this, e);
        }

        public event MeterDelegate FactoryTCTemperatureEvent;
        protected virtual void OnFactoryTCTemperatureEvent(MF232.MeterEventArgs e)
        {
            if (FactoryTCTemperatureEvent != null)
                FactoryTCTemperatureEvent(this, e);
        }

        public event MeterDelegate FactoryTCDiffDeltaEvent;
        protected virtual void OnFactoryTCDiffDeltaEvent(MF232.MeterEventArgs e)
        {
            if (FactoryTCDiffDeltaEvent != null)
                FactoryTCDiffDeltaEvent(this, e);
        }

        public event MeterDelegate FactoryTCSpanModifierEvent;
        protected virtual void OnFactoryTCSpanModifierEvent(MF232.MeterEventArgs e)
        {
            if (FactoryTCSpanModifierEvent != null)
                FactoryTCSpanModifierEvent(this, e);
        }

        public event MeterDelegate FactoryTCTotalBVEvent;
        protected virtual void OnFactoryTCTotalBVEvent(MF232.MeterEventArgs e)
        {
            if (FactoryTCTotalBVEvent != null)
                FactoryTCTotalBVEvent(this, e);
        }

        /// <summary>
        /// Raised by ParseFactory for inner header "Ppid", with the inner data as received.
        /// </summary>
        public event MeterDelegate FactoryP_ControlEvent;
        protected virtual void OnFactoryP_ControlEvent(MF232.MeterEventArgs e)
        {
            if (FactoryP_ControlEvent != null)
                FactoryP_ControlEvent(this, e);
        }

        public event MeterDelegate FactoryI_ControlEvent;
        protected virtual void OnFactoryI_ControlEvent(MF232.MeterEventArgs e)
        {
            if (FactoryI_ControlEvent != null)
                FactoryI_ControlEvent(this, e);
        }

        public event MeterDelegate FactoryPredictorEvent;
        protected virtual void OnFactoryPredictorEvent(MF232.MeterEventArgs e)
        {
            if (FactoryPredictorEvent != null)
                FactoryPredictorEvent(this, e);
        }

        public event MeterDelegate FactoryPercentCutOffEvent;
        protected virtual void OnFactoryPercentCutOffEvent(MF232.MeterEventArgs e)
        {
            if (FactoryPercentCutOffEvent != null)
                FactoryPercentCutOffEvent(this, e);
        }

        public event MeterDelegate FactoryBoxCarEvent;
        protected virtual void OnFactoryBoxCarEvent(MF232.MeterEventArgs e)
        {
            if (FactoryBoxCarEvent != null)
                FactoryBoxCarEvent(this, e);
        }

        public event MeterDelegate FactoryMinPWM_Event;
        protected virtual void OnFactoryMinPWM_Event(MF232.MeterEventArgs e)
        {
            if (FactoryMinPWM_Event != null)
                FactoryMinPWM_Event(this, e);
        }

        public event MeterDelegate FactoryMaxPWM_Event;
        protected virtual void OnFactoryMaxPWM_Event(MF232.MeterEventArgs e)
        {
            if (FactoryMaxPWM_Event != null)
                FactoryMaxPWM_Event(this, e);
        }

        /// <summary>
        /// Raised by ParseFactory for inner header "Zo5_". The analog zero and span events from
        /// here down mirror the plain ones, with headers taken from the data.
        /// </summary>
        public event MeterDelegate FactoryOut5ZeroEvent;
        protected virtual void OnFactoryOut5ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryOut5ZeroEvent != null)
                FactoryOut5ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryOut1ZeroEvent;
        protected virtual void OnFactoryOut1ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryOut1ZeroEvent != null)
                FactoryOut1ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryOut10ZeroEvent;
        protected virtual void OnFactoryOut10ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryOut10ZeroEvent != null)
                FactoryOut10ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryOut20ZeroEvent;
        protected virtual void OnFactoryOut20ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryOut20ZeroEvent != null)
                FactoryOut20ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryOut4ZeroEvent;
        protected virtual void OnFactoryOut4ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryOut4ZeroEvent != null)
                FactoryOut4ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryOut5SpanEvent;
        protected virtual void OnFactoryOut5SpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryOut5SpanEvent != null)
                FactoryOut5SpanEvent(this, e);
        }

        public event MeterDelegate FactoryOut10SpanEvent;
        protected virtual void OnFactoryOut10SpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryOut10SpanEvent != null)
                FactoryOut10SpanEvent(this, e);
        }

        public event MeterDelegate FactoryOut20SpanEvent;
        protected virtual void OnFactoryOut20SpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryOut20SpanEvent != null)
                FactoryOut20SpanEvent(this, e);
        }

        /// <summary>
        /// Raised by ParseFactory for inner header "Zi5_", with the inner data as received.
        /// </summary>
        public event MeterDelegate FactoryIn5ZeroEvent;
        protected virtual void OnFactoryIn5ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryIn5ZeroEvent != null)
                FactoryIn5ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryIn1ZeroEvent;
        protected virtual void OnFactoryIn1ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryIn1ZeroEvent != null)
                FactoryIn1ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryIn10ZeroEvent;
        protected virtual void OnFactoryIn10ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryIn10ZeroEvent != null)
                FactoryIn10ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryIn20ZeroEvent;
        protected virtual void OnFactoryIn20ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryIn20ZeroEvent != null)
                FactoryIn20ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryIn4ZeroEvent;
        protected virtual void OnFactoryIn4ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryIn4ZeroEvent != null)
                FactoryIn4ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryIn5SpanEvent;
        protected virtual void OnFactoryIn5SpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryIn5SpanEvent != null)
                FactoryIn5SpanEvent(this, e);
        }

        public event MeterDelegate FactoryIn10SpanEvent;
        protected virtual void OnFactoryIn10SpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryIn10SpanEvent != null)
                FactoryIn10SpanEvent(this, e);
        }

        public event MeterDelegate FactoryIn20SpanEvent;
        protected virtual void OnFactoryIn20SpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryIn20SpanEvent != null)
                FactoryIn20SpanEvent(this, e);
        }

        /// <summary>
        /// Raised by ParseFactory for inner header "M5z_", with the inner data as received.
        /// </summary>
        public event MeterDelegate FactoryMeasured5ZeroEvent;
        protected virtual void OnFactoryMeasured5ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryMeasured5ZeroEvent != null)
                FactoryMeasured5ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryMeasured1ZeroEvent;
        protected virtual void OnFactoryMeasured1ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryMeasured1ZeroEvent != null)
                FactoryMeasured1ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryMeasured10ZeroEvent;
        protected virtual void OnFactoryMeasured10ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryMeasured10ZeroEvent != null)
                FactoryMeasured10ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryMeasured20ZeroEvent;
        protected virtual void OnFactoryMeasured20ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryMeasured20ZeroEvent != null)
                FactoryMeasured20ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryMeasured4ZeroEvent;
        protected virtual void OnFactoryMeasured4ZeroEvent(MF232.MeterEventArgs e)
        {
            if (FactoryMeasured4ZeroEvent != null)
                FactoryMeasured4ZeroEvent(this, e);
        }

        public event MeterDelegate FactoryMeasured5SpanEvent;
        protected virtual void OnFactoryMeasured5SpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryMeasured5SpanEvent != null)
                FactoryMeasured5SpanEvent(this, e);
        }

        public event MeterDelegate FactoryMeasured10SpanEvent;
        protected virtual void OnFactoryMeasured10SpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryMeasured10SpanEvent != null)
                FactoryMeasured10SpanEvent(this, e);
        }

        public event MeterDelegate FactoryMeasured20SpanEvent;
        protected virtual void OnFactoryMeasured20SpanEvent(MF232.MeterEventArgs e)
        {
            if (FactoryMeasured20SpanEvent != null)
                FactoryMeasured20SpanEvent(this, e);
        }

        /// <summary>
        /// Raised only by Parse for header "Grph", and it has no factory counterpart.
        /// </summary>
        public event MeterDelegate GraphEvent;
        /// <summary>
        /// Like every On method here, this is virtual, so a derived class can intercept graph
        /// replies. Leaving out the base call stops GraphEvent, although MessageEvent still fires
        /// afterwards from mf_MessageReceivedEvent.
        /// </summary>
        protected virtual void OnGraphEvent(MF232.MeterEventArgs e)
        {
            if (GraphEvent != null)
                GraphEvent(this, e);
        }

        #endregion

    }
}
