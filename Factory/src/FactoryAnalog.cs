/*
 * Shows the zero and span calibration values stored in a meter as a fixed grid of read-only boxes,
 * filled in asynchronously. The constructor builds the controls, attaches 24 handlers to the
 * caller's Meter, and sets a worker thread to run GetParameters once the window loads.
 * GetParameters calls ReadFactoryMeter once for each value. Each reply comes back as a Meter event
 * whose handler picks the box for that range and row, divides output-converter counts by
 * dacFactor, and hands the text to SetFactoryUserText, which moves the write onto the UI thread.
 * Dispose removes the same 24 handlers before the controls are released.
 */
using System;
using FentaVia.MF232Comm;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Factory
{
    /// <summary>
    /// Values are kept only in the Text of the boxes, so each new instance reads every value from
    /// the meter again through its own GetParameters run.
    /// </summary>
    public class FactoryAnalog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Scale between the raw output-converter value reported by the meter and the count shown
        /// in the dac boxes. It is shared by every output range.
        /// </summary>
        private const int dacFactor = 16;      // this needs to eventually be read from meter
        // ---------------------------------------------------------------
        private System.Windows.Forms.Label maSpan020label;
        private System.Windows.Forms.Label vSpan010Label;
        private System.Windows.Forms.Label vSpan05Label;
        private System.Windows.Forms.Label maunitsSpanLabel;
        private System.Windows.Forms.Label maunits020Label;
        private System.Windows.Forms.Label maunits420Label;
        private System.Windows.Forms.Label vunitsSpan010Label;
        private System.Windows.Forms.Label vunitsSpan05Label;
        private System.Windows.Forms.Label vunits010Label;
        private System.Windows.Forms.Label vunits15Label;
        private System.Windows.Forms.Label vunit05Label;
        private System.Windows.Forms.Label ma020Label;
        private System.Windows.Forms.Label ma420Label;
        private System.Windows.Forms.Label v010Label;
        private System.Windows.Forms.Label v15Label;
        private System.Windows.Forms.Label v05Label;
        private System.Windows.Forms.Label spanLabel;
        private System.Windows.Forms.Label zeroLabel;
        /// <summary>
        /// Box names follow one pattern. The prefix picks the row: m for measured, in for input,
        /// dac for output counts. Zero or Span picks the column group, and the digits pick the
        /// range (05, 15, 010, 420, 020). Only 05, 010 and 020 have Span boxes, which gives eight
        /// boxes per row.
        /// </summary>
        private System.Windows.Forms.TextBox mSpan020Box;
        private System.Windows.Forms.TextBox mSpan010Box;
        private System.Windows.Forms.TextBox mSpan05Box;
        private System.Windows.Forms.TextBox mZero020Box;
        private System.Windows.Forms.TextBox mZero420Box;
        private System.Windows.Forms.TextBox mZero010Box;
        private System.Windows.Forms.TextBox mZero15Box;
        private System.Windows.Forms.TextBox mZero05Box;
        private System.Windows.Forms.TextBox inSpan020Box;
        private System.Windows.Forms.TextBox inSpan010Box;
        private System.Windows.Forms.TextBox inSpan05Box;
        private System.Windows.Forms.TextBox inZero020Box;
        private System.Windows.Forms.TextBox inZero420Box;
        private System.Windows.Forms.TextBox inZero010Box;
        private System.Windows.Forms.TextBox inZero15Box;
        private System.Windows.Forms.TextBox inZero05Box;
        private System.Windows.Forms.TextBox dacSpan020Box;
        private System.Windows.Forms.TextBox dacSpan010Box;
        private System.Windows.Forms.TextBox dacSpan05Box;
        private System.Windows.Forms.TextBox dacZero020Box;
        private System.Windows.Forms.TextBox dacZero420Box;
        private System.Windows.Forms.TextBox dacZero010Box;
        private System.Windows.Forms.TextBox dacZero15Box;
        private System.Windows.Forms.TextBox dacZero05Box;
        // --------------------------------------------------------------

        private Meter meter;
        /// <summary>
        /// Created in the constructor and started from Load. It runs GetParameters to the end and
        /// then exits. IsBackground is not set, so it is a foreground thread and keeps the process
        /// alive until its reads finish. Nothing in this form joins or stops it.
        /// </summary>
        private Thread MeterCommandList;
        private object eventLock;
               
        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // components stays null because the designer code adds nothing to it. Only
            // base.Dispose releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The meter outlives this window, so its handlers are taken off; a closed window would
            // otherwise be kept alive and still be called on the meter's thread.
            meter.FactoryOut10SpanEvent -= new MeterDelegate(meter_FactoryOut10SpanEvent);
            // Each removal builds a fresh delegate. This still detaches the constructor's handler
            // because delegates compare equal by target and method. This list has to mirror the 24
            // subscriptions in the constructor one for one.
            meter.FactoryOut10ZeroEvent -= new MeterDelegate(meter_FactoryOut10ZeroEvent);
            meter.FactoryOut1ZeroEvent -= new MeterDelegate(meter_FactoryOut1ZeroEvent);
            meter.FactoryOut20SpanEvent -= new MeterDelegate(meter_FactoryOut20SpanEvent);
            meter.FactoryOut20ZeroEvent -= new MeterDelegate(meter_FactoryOut20ZeroEvent);
            meter.FactoryOut4ZeroEvent -= new MeterDelegate(meter_FactoryOut4ZeroEvent);
            meter.FactoryOut5SpanEvent -= new MeterDelegate(meter_FactoryOut5SpanEvent);
            meter.FactoryOut5ZeroEvent -= new MeterDelegate(meter_FactoryOut5ZeroEvent);
            meter.FactoryIn10SpanEvent -= new MeterDelegate(meter_FactoryIn10SpanEvent);
            meter.FactoryIn10ZeroEvent -= new MeterDelegate(meter_FactoryIn10ZeroEvent);
            meter.FactoryIn1ZeroEvent -= new MeterDelegate(meter_FactoryIn1ZeroEvent);
            meter.FactoryIn20SpanEvent -= new MeterDelegate(meter_FactoryIn20SpanEvent);
            meter.FactoryIn20ZeroEvent -= new MeterDelegate(meter_FactoryIn20ZeroEvent);
            meter.FactoryIn4ZeroEvent -= new MeterDelegate(meter_FactoryIn4ZeroEvent);
            meter.FactoryIn5SpanEvent -= new MeterDelegate(meter_FactoryIn5SpanEvent);
            meter.FactoryIn5ZeroEvent -= new MeterDelegate(meter_FactoryIn5ZeroEvent);
            meter.FactoryMeasured10SpanEvent -= new MeterDelegate(meter_FactoryMeasured10SpanEvent);
            meter.FactoryMeasured10ZeroEvent -= new MeterDelegate(meter_FactoryMeasured10ZeroEvent);
            meter.FactoryMeasured1ZeroEvent -= new MeterDelegate(meter_FactoryMeasured1ZeroEvent);
            meter.FactoryMeasured20SpanEvent -= new MeterDelegate(meter_FactoryMeasured20SpanEvent);
            meter.FactoryMeasured20ZeroEvent -= new MeterDelegate(meter_FactoryMeasured20ZeroEvent);
            meter.FactoryMeasured4ZeroEvent -= new MeterDelegate(meter_FactoryMeasured4ZeroEvent);
            meter.FactoryMeasured5SpanEvent -= new MeterDelegate(meter_FactoryMeasured5SpanEvent);
            meter.FactoryMeasured5ZeroEvent -= new MeterDelegate(meter_FactoryMeasured5ZeroEvent);
            // The handlers are removed before base.Dispose, so any event raised after that point
            // no longer reaches a handler whose boxes are being destroyed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rows sit at fixed heights: dac boxes at y 63, input at 89 and measured at 115, with
        /// unit labels at 138. The zero columns run left to right as 0-5, 1-5, 0-10, 4-20 and 0-20,
        /// from x 23 to 188. The span columns 0-5, 0-10 and 0-20 run from x 245 to 329. Every box
        /// has Enabled set to false, so the user cannot type into it, but setting Text from code
        /// still changes what it shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.maSpan020label = new System.Windows.Forms.Label();
            this.vSpan010Label = new System.Windows.Forms.Label();
            this.vSpan05Label = new System.Windows.Forms.Label();
            this.maunitsSpanLabel = new System.Windows.Forms.Label();
            this.maunits020Label = new System.Windows.Forms.Label();
            this.maunits420Label = new System.Windows.Forms.Label();
            this.vunitsSpan010Label = new System.Windows.Forms.Label();
            this.vunitsSpan05Label = new System.Windows.Forms.Label();
            this.vunits010Label = new System.Windows.Forms.Label();
            this.vunits15Label = new System.Windows.Forms.Label();
            this.vunit05Label = new System.Windows.Forms.Label();
            this.ma020Label = new System.Windows.Forms.Label();
            this.ma420Label = new System.Windows.Forms.Label();
            this.v010Label = new System.Windows.Forms.Label();
            this.v15Label = new System.Windows.Forms.Label();
            this.v05Label = new System.Windows.Forms.Label();
            this.spanLabel = new System.Windows.Forms.Label();
            this.zeroLabel = new System.Windows.Forms.Label();
            this.mSpan020Box = new System.Windows.Forms.TextBox();
            this.mSpan010Box = new System.Windows.Forms.TextBox();
            this.mSpan05Box = new System.Windows.Forms.TextBox();
            this.mZero020Box = new System.Windows.Forms.TextBox();
            this.mZero420Box = new System.Windows.Forms.TextBox();
            this.mZero010Box = new System.Windows.Forms.TextBox();
            this.mZero15Box = new System.Windows.Forms.TextBox();
            this.mZero05Box = new System.Windows.Forms.TextBox();
            this.inSpan020Box = new System.Windows.Forms.TextBox();
            this.inSpan010Box = new System.Windows.Forms.TextBox();
            this.inSpan05Box = new System.Windows.Forms.TextBox();
            this.inZero020Box = new System.Windows.Forms.TextBox();
            this.inZero420Box = new System.Windows.Forms.TextBox();
            this.inZero010Box = new System.Windows.Forms.TextBox();
            this.inZero15Box = new System.Windows.Forms.TextBox();
            this.inZero05Box = new System.Windows.Forms.TextBox();
            this.dacSpan020Box = new System.Windows.Forms.TextBox();
            this.dacSpan010Box = new System.Windows.Forms.TextBox();
            this.dacSpan05Box = new System.Windows.Forms.TextBox();
            this.dacZero020Box = new System.Windows.Forms.TextBox();
            this.dacZero420Box = new System.Windows.Forms.TextBox();
            this.dacZero010Box = new System.Windows.Forms.TextBox();
            this.dacZero15Box = new System.Windows.Forms.TextBox();
            this.dacZero05Box = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // maSpan020label
            // 
            this.maSpan020label.AutoSize = true;
            this.maSpan020label.Location = new System.Drawing.Point(337, 48);
            this.maSpan020label.Name = "maSpan020label";
            this.maSpan020label.Size = new System.Drawing.Size(28, 13);
            this.maSpan020label.TabIndex = 83;
            this.maSpan020label.Text = "0-20";
            // 
            // vSpan010Label
            // 
            this.vSpan010Label.AutoSize = true;
            this.vSpan010Label.Location = new System.Drawing.Point(293, 47);
            this.vSpan010Label.Name = "vSpan010Label";
            this.vSpan010Label.Size = new System.Drawing.Size(28, 13);
            this.vSpan010Label.TabIndex = 82;
            this.vSpan010Label.Text = "0-10";
            // 
            // vSpan05Label
            // 
            this.vSpan05Label.AutoSize = true;
            this.vSpan05Label.Location = new System.Drawing.Point(254, 47);
            this.vSpan05Label.Name = "vSpan05Label";
            this.vSpan05Label.Size = new System.Drawing.Size(22, 13);
            this.vSpan05Label.TabIndex = 81;
            this.vSpan05Label.Text = "0-5";
            // 
            // maunitsSpanLabel
            // 
            this.maunitsSpanLabel.AutoSize = true;
            this.maunitsSpanLabel.Location = new System.Drawing.Point(337, 138);
            this.maunitsSpanLabel.Name = "maunitsSpanLabel";
            this.maunitsSpanLabel.Size = new System.Drawing.Size(21, 13);
            this.maunitsSpanLabel.TabIndex = 80;
            this.maunitsSpanLabel.Text = "ma";
            // 
            // maunits020Label
            // 
            this.maunits020Label.AutoSize = true;
            this.maunits020Label.Location = new System.Drawing.Point(190, 138);
            this.maunits020Label.Name = "maunits020Label";
            this.maunits020Label.Size = new System.Drawing.Size(21, 13);
            this.maunits020Label.TabIndex = 79;
            this.maunits020Label.Text = "ma";
            // 
            // maunits420Label
            // 
            this.maunits420Label.AutoSize = true;
            this.maunits420Label.Location = new System.Drawing.Point(152, 138);
            this.maunits420Label.Name = "maunits420Label";
            this.maunits420Label.Size = new System.Drawing.Size(21, 13);
            this.maunits420Label.TabIndex = 78;
            this.maunits420Label.Text = "ma";
            // 
            // vunitsSpan010Label
            // 
            this.vunitsSpan010Label.AutoSize = true;
            this.vunitsSpan010Label.Location = new System.Drawing.Point(293, 138);
            this.vunitsSpan010Label.Name = "vunitsSpan010Label";
            this.vunitsSpan010Label.Size = new System.Drawing.Size(29, 13);
            this.vunitsSpan010Label.TabIndex = 77;
            this.vunitsSpan010Label.Text = "volts";
            // 
            // vunitsSpan05Label
            // 
            this.vunitsSpan05Label.AutoSize = true;
            this.vunitsSpan05Label.Location = new System.Drawing.Point(247, 138);
            this.vunitsSpan05Label.Name = "vunitsSpan05Label";
            this.vunitsSpan05Label.Size = new System.Drawing.Size(29, 13);
            this.vunitsSpan05Label.TabIndex = 76;
            this.vunitsSpan05Label.Text = "volts";
            //
            // vunits010Label
            //
            this.vunits010Label.AutoSize = true;
            this.vunits010Label.Location = new System.Drawing.Point(108, 138);
            this.vunits010Label.Name = "vunits010Label";
            this.vunits010Label.Size = new System.Drawing.Size(29, 13);
            this.vunits010Label.TabIndex = 75;
            this.vunits010Label.Text = "volts";
            // 
            // vunits15Label
            // 
            this.vunits15Label.AutoSize = true;
            this.vunits15Label.Location = new System.Drawing.Point(65, 138);
            this.vunits15Label.Name = "vunits15Label";
            this.vunits15Label.Size = new System.Drawing.Size(29, 13);
            this.vunits15Label.TabIndex = 74;
            this.vunits15Label.Text = "volts";
            // 
            // vunit05Label
            // 
            this.vunit05Label.AutoSize = true;
            this.vunit05Label.Location = new System.Drawing.Point(25, 138);
            this.vunit05Label.Name = "vunit05Label";
            this.vunit05Label.Size = new System.Drawing.Size(29, 13);
            this.vunit05Label.TabIndex = 73;
            this.vunit05Label.Text = "volts";
            // 
            // ma020Label
            // 
            this.ma020Label.AutoSize = true;
            this.ma020Label.Location = new System.Drawing.Point(190, 48);
            this.ma020Label.Name = "ma020Label";
            this.ma020Label.Size = new System.Drawing.Size(28, 13);
            this.ma020Label.TabIndex = 72;
            this.ma020Label.Text = "0-20";
            // 
            // ma420Label
            // 
            this.ma420Label.AutoSize = true;
            this.ma420Label.Location = new System.Drawing.Point(147, 48);
            this.ma420Label.Name = "ma420Label";
            this.ma420Label.Size = new System.Drawing.Size(28, 13);
            this.ma420Label.TabIndex = 71;
            this.ma420Label.Text = "4-20";
            // 
            // v010Label
            // 
            this.v010Label.AutoSize = true;
            this.v010Label.Location = new System.Drawing.Point(109, 48);
            this.v010Label.Name = "v010Label";
            this.v010Label.Size = new System.Drawing.Size(28, 13);
            this.v010Label.TabIndex = 70;
            this.v010Label.Text = "0-10";
            // 
            // v15Label
            // 
            this.v15Label.AutoSize = true;
            this.v15Label.Location = new System.Drawing.Point(68, 48);
            this.v15Label.Name = "v15Label";
            this.v15Label.Size = new System.Drawing.Size(22, 13);
            this.v15Label.TabIndex = 69;
            this.v15Label.Text = "1-5";
            this.v15Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // v05Label
            // 
            this.v05Label.AutoSize = true;
            this.v05Label.Location = new System.Drawing.Point(27, 47);
            this.v05Label.Name = "v05Label";
            this.v05Label.Size = new System.Drawing.Size(22, 13);
            this.v05Label.TabIndex = 68;
            this.v05Label.Text = "0-5";
            this.v05Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // spanLabel
            // 
            this.spanLabel.AutoSize = true;
            this.spanLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spanLabel.Location = new System.Drawing.Point(275, 22);
            this.spanLabel.Name = "spanLabel";
            this.spanLabel.Size = new System.Drawing.Size(47, 20);
            this.spanLabel.TabIndex = 67;
            this.spanLabel.Text = "Span";
            // 
            // zeroLabel
            // 
            this.zeroLabel.AutoSize = true;
            this.zeroLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zeroLabel.Location = new System.Drawing.Point(107, 22);
            this.zeroLabel.Name = "zeroLabel";
            this.zeroLabel.Size = new System.Drawing.Size(42, 20);
            this.zeroLabel.TabIndex = 66;
            this.zeroLabel.Text = "Zero";
            // 
            // mSpan020Box
            // 
            this.mSpan020Box.Enabled = false;
            this.mSpan020Box.Location = new System.Drawing.Point(329, 115);
            this.mSpan020Box.Name = "mSpan020Box";
            this.mSpan020Box.Size = new System.Drawing.Size(40, 20);
            this.mSpan020Box.TabIndex = 65;
            // 
            // mSpan010Box
            // 
            this.mSpan010Box.Enabled = false;
            this.mSpan010Box.Location = new System.Drawing.Point(287, 115);
            this.mSpan010Box.Name = "mSpan010Box";
            this.mSpan010Box.Size = new System.Drawing.Size(39, 20);
            this.mSpan010Box.TabIndex = 64;
            //
            // mSpan05Box
            //
            this.mSpan05Box.Enabled = false;
            this.mSpan05Box.Location = new System.Drawing.Point(245, 115);
            this.mSpan05Box.Name = "mSpan05Box";
            this.mSpan05Box.Size = new System.Drawing.Size(40, 20);
            this.mSpan05Box.TabIndex = 63;
            //
            // mZero020Box
            //
            this.mZero020Box.Enabled = false;
            this.mZero020Box.Location = new System.Drawing.Point(188, 115);
            this.mZero020Box.Name = "mZero020Box";
            this.mZero020Box.Size = new System.Drawing.Size(40, 20);
            this.mZero020Box.TabIndex = 62;
            //
            // mZero420Box
            //
            this.mZero420Box.Enabled = false;
            this.mZero420Box.Location = new System.Drawing.Point(147, 115);
            this.mZero420Box.Name = "mZero420Box";
            this.mZero420Box.Size = new System.Drawing.Size(40, 20);
            this.mZero420Box.TabIndex = 61;
            //
            // mZero010Box
            //
            this.mZero010Box.Enabled = false;
            this.mZero010Box.Location = new System.Drawing.Point(106, 115);
            this.mZero010Box.Name = "mZero010Box";
            this.mZero010Box.Size = new System.Drawing.Size(40, 20);
            this.mZero010Box.TabIndex = 60;
            //
            // mZero15Box
            //
            this.mZero15Box.Enabled = false;
            this.mZero15Box.Location = new System.Drawing.Point(65, 115);
            this.mZero15Box.Name = "mZero15Box";
            this.mZero15Box.Size = new System.Drawing.Size(40, 20);
            this.mZero15Box.TabIndex = 59;
            //
            // mZero05Box
            //
            this.mZero05Box.Enabled = false;
            this.mZero05Box.Location = new System.Drawing.Point(23, 115);
            this.mZero05Box.Name = "mZero05Box";
            this.mZero05Box.Size = new System.Drawing.Size(40, 20);
            this.mZero05Box.TabIndex = 58;
            //
            // inSpan020Box
            //
            this.inSpan020Box.Enabled = false;
            this.inSpan020Box.Location = new System.Drawing.Point(329, 89);
            this.inSpan020Box.Name = "inSpan020Box";
            this.inSpan020Box.Size = new System.Drawing.Size(40, 20);
            this.inSpan020Box.TabIndex = 57;
            //
            // inSpan010Box
            //
            this.inSpan010Box.Enabled = false;
            this.inSpan010Box.Location = new System.Drawing.Point(287, 89);
            this.inSpan010Box.Name = "inSpan010Box";
            this.inSpan010Box.Size = new System.Drawing.Size(39, 20);
            this.inSpan010Box.TabIndex = 56;
            //
            // inSpan05Box
            //
            this.inSpan05Box.Enabled = false;
            this.inSpan05Box.Location = new System.Drawing.Point(245, 89);
            this.inSpan05Box.Name = "inSpan05Box";
            this.inSpan05Box.Size = new System.Drawing.Size(40, 20);
            this.inSpan05Box.TabIndex = 55;
            //
            // inZero020Box
            //
            this.inZero020Box.Enabled = false;
            this.inZero020Box.Location = new System.Drawing.Point(188, 89);
            this.inZero020Box.Name = "inZero020Box";
            this.inZero020Box.Size = new System.Drawing.Size(40, 20);
            this.inZero020Box.TabIndex = 54;
            //
            // inZero420Box
            //
            this.inZero420Box.Enabled = false;
            this.inZero420Box.Location = new System.Drawing.Point(147, 89);
            this.inZero420Box.Name = "inZero420Box";
            this.inZero420Box.Size = new System.Drawing.Size(40, 20);
            this.inZero420Box.TabIndex = 53;
            //
            // inZero010Box
            //
            this.inZero010Box.Enabled = false;
            this.inZero010Box.Location = new System.Drawing.Point(106, 89);
            this.inZero010Box.Name = "inZero010Box";
            this.inZero010Box.Size = new System.Drawing.Size(40, 20);
            this.inZero010Box.TabIndex = 52;
            //
            // inZero15Box
            //
            this.inZero15Box.Enabled = false;
            this.inZero15Box.Location = new System.Drawing.Point(65, 89);
            this.inZero15Box.Name = "inZero15Box";
            this.inZero15Box.Size = new System.Drawing.Size(40, 20);
            this.inZero15Box.TabIndex = 51;
            //
            // inZero05Box
            //
            this.inZero05Box.Enabled = false;
            this.inZero05Box.Location = new System.Drawing.Point(23, 89);
            this.inZero05Box.Name = "inZero05Box";
            this.inZero05Box.Size = new System.Drawing.Size(40, 20);
            this.inZero05Box.TabIndex = 50;
            //
            // dacSpan020Box
            //
            this.dacSpan020Box.Enabled = false;
            this.dacSpan020Box.Location = new System.Drawing.Point(329, 63);
            this.dacSpan020Box.Name = "dacSpan020Box";
            this.dacSpan020Box.Size = new System.Drawing.Size(40, 20);
            this.dacSpan020Box.TabIndex = 49;
            //
            // dacSpan010Box
            //
            this.dacSpan010Box.Enabled = false;
            this.dacSpan010Box.Location = new System.Drawing.Point(287, 63);
            this.dacSpan010Box.Name = "dacSpan010Box";
            this.dacSpan010Box.Size = new System.Drawing.Size(40, 20);
            this.dacSpan010Box.TabIndex = 48;
            //
            // dacSpan05Box
            //
            this.dacSpan05Box.Enabled = false;
            this.dacSpan05Box.Location = new System.Drawing.Point(245, 63);
            this.dacSpan05Box.Name = "dacSpan05Box";
            this.dacSpan05Box.Size = new System.Drawing.Size(40, 20);
            this.dacSpan05Box.TabIndex = 47;
            //
            // dacZero020Box
            //
            this.dacZero020Box.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.dacZero020Box.Enabled = false;
            this.dacZero020Box.Location = new System.Drawing.Point(188, 63);
            this.dacZero020Box.Name = "dacZero020Box";
            this.dacZero020Box.Size = new System.Drawing.Size(40, 20);
            this.dacZero020Box.TabIndex = 46;
            //
            // dacZero420Box
            //
            this.dacZero420Box.Enabled = false;
            this.dacZero420Box.Location = new System.Drawing.Point(147, 63);
            this.dacZero420Box.Name = "dacZero420Box";
            this.dacZero420Box.Size = new System.Drawing.Size(40, 20);
            this.dacZero420Box.TabIndex = 45;
            //
            // dacZero010Box
            //
            this.dacZero010Box.Enabled = false;
            this.dacZero010Box.Location = new System.Drawing.Point(106, 63);
            this.dacZero010Box.Name = "dacZero010Box";
            this.dacZero010Box.Size = new System.Drawing.Size(40, 20);
            this.dacZero010Box.TabIndex = 44;
            //
            // dacZero15Box
            //
            this.dacZero15Box.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.dacZero15Box.Enabled = false;
            this.dacZero15Box.Location = new System.Drawing.Point(65, 63);
            this.dacZero15Box.Name = "dacZero15Box";
            this.dacZero15Box.Size = new System.Drawing.Size(40, 20);
            this.dacZero15Box.TabIndex = 43;
            //
            // dacZero05Box
            //
            this.dacZero05Box.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.dacZero05Box.Enabled = false;
            this.dacZero05Box.Location = new System.Drawing.Point(23, 63);
            this.dacZero05Box.Name = "dacZero05Box";
            this.dacZero05Box.Size = new System.Drawing.Size(40, 20);
            this.dacZero05Box.TabIndex = 42;
            //
            // FactoryAnalog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.CadetBlue;
            this.ClientSize = new System.Drawing.Size(390, 178);
            this.Controls.Add(this.maSpan020label);
            this.Controls.Add(this.vSpan010Label);
            this.Controls.Add(this.vSpan05Label);
            this.Controls.Add(this.maunitsSpanLabel);
            this.Controls.Add(this.maunits020Label);
            this.Controls.Add(this.maunits420Label);
            this.Controls.Add(this.vunitsSpan010Label);
            this.Controls.Add(this.vunitsSpan05Label);
            this.Controls.Add(this.vunits010Label);
            this.Controls.Add(this.vunits15Label);
            this.Controls.Add(this.vunit05Label);
            this.Controls.Add(this.ma020Label);
            this.Controls.Add(this.ma420Label);
            this.Controls.Add(this.v010Label);
            this.Controls.Add(this.v15Label);
            this.Controls.Add(this.v05Label);
            this.Controls.Add(this.spanLabel);
            this.Controls.Add(this.zeroLabel);
            this.Controls.Add(this.mSpan020Box);
            this.Controls.Add(this.mSpan010Box);
            this.Controls.Add(this.mSpan05Box);
            this.Controls.Add(this.mZero020Box);
            this.Controls.Add(this.mZero420Box);
            this.Controls.Add(this.mZero010Box);
            this.Controls.Add(this.mZero15Box);
            this.Controls.Add(this.mZero05Box);
            this.Controls.Add(this.inSpan020Box);
            this.Controls.Add(this.inSpan010Box);
            this.Controls.Add(this.inSpan05Box);
            this.Controls.Add(this.inZero020Box);
            this.Controls.Add(this.inZero420Box);
            this.Controls.Add(this.inZero010Box);
            this.Controls.Add(this.inZero15Box);
            this.Controls.Add(this.inZero05Box);
            this.Controls.Add(this.dacSpan020Box);
            this.Controls.Add(this.dacSpan010Box);
            this.Controls.Add(this.dacSpan05Box);
            this.Controls.Add(this.dacZero020Box);
            this.Controls.Add(this.dacZero420Box);
            this.Controls.Add(this.dacZero010Box);
            this.Controls.Add(this.dacZero15Box);
            this.Controls.Add(this.dacZero05Box);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FactoryAnalog";
            this.Text = "FactoryAnalog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows the stored zero and span values of one meter. Each range has three rows of
        /// read-only boxes: output converter counts, input readings and measured readings.
        /// </summary>
        public FactoryAnalog(Meter ccm)
        {
            eventLock = new object();
            // ccm is not checked for null. A null meter throws NullReferenceException at the first
            // subscription below.
            meter = ccm;
  
            InitializeComponent();

            // Handlers are attached to a Meter the caller owns; Dispose detaches them, so the
            // meter lets go of this form once it closes.
            meter.FactoryOut10SpanEvent += new MeterDelegate(meter_FactoryOut10SpanEvent);
            meter.FactoryOut10ZeroEvent += new MeterDelegate(meter_FactoryOut10ZeroEvent);
            meter.FactoryOut1ZeroEvent += new MeterDelegate(meter_FactoryOut1ZeroEvent);
            meter.FactoryOut20SpanEvent += new MeterDelegate(meter_FactoryOut20SpanEvent);
            meter.FactoryOut20ZeroEvent += new MeterDelegate(meter_FactoryOut20ZeroEvent);
            meter.FactoryOut4ZeroEvent += new MeterDelegate(meter_FactoryOut4ZeroEvent);
            meter.FactoryOut5SpanEvent += new MeterDelegate(meter_FactoryOut5SpanEvent);
            meter.FactoryOut5ZeroEvent += new MeterDelegate(meter_FactoryOut5ZeroEvent);
            // Input-row handlers. Same range order as the output group above.
            meter.FactoryIn10SpanEvent += new MeterDelegate(meter_FactoryIn10SpanEvent);
            meter.FactoryIn10ZeroEvent += new MeterDelegate(meter_FactoryIn10ZeroEvent);
            meter.FactoryIn1ZeroEvent += new MeterDelegate(meter_FactoryIn1ZeroEvent);
            meter.FactoryIn20SpanEvent += new MeterDelegate(meter_FactoryIn20SpanEvent);
            meter.FactoryIn20ZeroEvent += new MeterDelegate(meter_FactoryIn20ZeroEvent);
            meter.FactoryIn4ZeroEvent += new MeterDelegate(meter_FactoryIn4ZeroEvent);
            meter.FactoryIn5SpanEvent += new MeterDelegate(meter_FactoryIn5SpanEvent);
            meter.FactoryIn5ZeroEvent += new MeterDelegate(meter_FactoryIn5ZeroEvent);
            // Measured-row handlers, which complete the 24 events that GetParameters expects
            // replies on.
            meter.FactoryMeasured10SpanEvent += new MeterDelegate(meter_FactoryMeasured10SpanEvent);
            meter.FactoryMeasured10ZeroEvent += new MeterDelegate(meter_FactoryMeasured10ZeroEvent);
            meter.FactoryMeasured1ZeroEvent += new MeterDelegate(meter_FactoryMeasured1ZeroEvent);
            meter.FactoryMeasured20SpanEvent += new MeterDelegate(meter_FactoryMeasured20SpanEvent);
            meter.FactoryMeasured20ZeroEvent += new MeterDelegate(meter_FactoryMeasured20ZeroEvent);
            meter.FactoryMeasured4ZeroEvent += new MeterDelegate(meter_FactoryMeasured4ZeroEvent);
            meter.FactoryMeasured5SpanEvent += new MeterDelegate(meter_FactoryMeasured5SpanEvent);
            meter.FactoryMeasured5ZeroEvent += new MeterDelegate(meter_FactoryMeasured5ZeroEvent);

            // The thread is started only after InitializeComponent and every event subscription
            // above. Replies that arrived earlier would find no handler or no text boxes.
            MeterCommandList = new Thread(new ThreadStart(GetParameters));
            // Started once the window loads: its handle then exists, so replies are marshalled onto
            // the window's thread and not set from the meter's.
            Load += delegate { MeterCommandList.Start(); };
        }

 
        /// <summary>
        /// Runs on its own thread so the serial round trips never block the form. The order is zero
        /// outputs, span outputs, zero inputs, span inputs, then measured zero and span. Each reply
        /// comes back through the matching Factory*Event handler, not through a return value.
        /// </summary>
        private void GetParameters()
        {
            // Four-character codes name the value to read. Three-character codes are padded with
            // an underscore to keep that width, as in "Zo5_" against "Zo10". The 1-5 V and 4-20 mA
            // ranges are only ever read for zero, never for span.
            meter.ReadFactoryMeter("Zo5_", "");
            meter.ReadFactoryMeter("Zo1_", "");
            meter.ReadFactoryMeter("Zo10", "");
            meter.ReadFactoryMeter("Zo4_", "");
            meter.ReadFactoryMeter("Zo20", "");
            meter.ReadFactoryMeter("So5_", "");
            meter.ReadFactoryMeter("So10", "");
            meter.ReadFactoryMeter("So20", "");
            // Input codes swap the o for an i and keep the same five zero ranges and three span
            // ranges, in the same order as the output codes.
            meter.ReadFactoryMeter("Zi5_", "");
            meter.ReadFactoryMeter("Zi1_", "");
            meter.ReadFactoryMeter("Zi10", "");
            meter.ReadFactoryMeter("Zi4_", "");
            meter.ReadFactoryMeter("Zi20", "");
            meter.ReadFactoryMeter("Si5_", "");
            meter.ReadFactoryMeter("Si10", "");
            meter.ReadFactoryMeter("Si20", "");
            // Measured codes put the z or s after the range digits instead of leading with Z or S.
            // As with the first two groups, there are five zero reads and three span reads, for 24
            // calls in total, one per handler.
            meter.ReadFactoryMeter("M5z_", "");
            meter.ReadFactoryMeter("M1z_", "");
            meter.ReadFactoryMeter("M10z", "");
            meter.ReadFactoryMeter("M4z_", "");
            meter.ReadFactoryMeter("M20z", "");
            meter.ReadFactoryMeter("M5s_", "");
            meter.ReadFactoryMeter("M10s", "");
            meter.ReadFactoryMeter("M20s", "");
        }
  
   
        /// <summary>
        /// Measured-value handlers display the meter's text as received, with no parsing or
        /// scaling.
        /// </summary>
        private void meter_FactoryMeasured5ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            // If e.Data is null, the box ends up empty, because a WinForms TextBox stores a null
            // Text as an empty string.
            SetFactoryUserText(mZero05Box, e.Data);
        }

        private void meter_FactoryMeasured5SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(mSpan05Box, e.Data);
        }

        private void meter_FactoryMeasured4ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(mZero420Box, e.Data);
        }

        private void meter_FactoryMeasured20ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(mZero020Box, e.Data);
        }

        private void meter_FactoryMeasured20SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(mSpan020Box, e.Data);
        }

        private void meter_FactoryMeasured1ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(mZero15Box, e.Data);

        }

        private void meter_FactoryMeasured10ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(mZero010Box, e.Data);
        }

        private void meter_FactoryMeasured10SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(mSpan010Box, e.Data);
        }

        /// <summary>
        /// Input-value handlers, like the measured ones, pass the received text through unchanged.
        /// </summary>
        private void meter_FactoryIn5ZeroEvent(object sender, MF232.MeterEventArgs e)
        {

            // The suffix 1 maps to the 15 boxes (1-5 V) and 4 maps to the 420 boxes (4-20 mA).
            // That is why these handler names do not match their box names directly.
            SetFactoryUserText(inZero05Box, e.Data);
        }

        private void meter_FactoryIn5SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(inSpan05Box, e.Data);

        }

        private void meter_FactoryIn4ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(inZero420Box, e.Data);
        }

        private void meter_FactoryIn20ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(inZero020Box, e.Data);
        }

        private void meter_FactoryIn20SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(inSpan020Box, e.Data);
        }

        private void meter_FactoryIn1ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(inZero15Box, e.Data);
        }

        private void meter_FactoryIn10ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(inZero010Box, e.Data);
        }

        private void meter_FactoryIn10SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(inSpan010Box, e.Data);
        }

        private void meter_FactoryOut5ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            // Raw output-converter counts are integer-divided by dacFactor before display, so the
            // remainder is dropped: a reading of 35000 shows as 2187. Convert.ToInt32 throws on
            // text that is not a whole number and returns 0 for a null string; the throw happens
            // on whatever thread raised the event.
            SetFactoryUserText(dacZero05Box, (Convert.ToInt32(e.Data) / dacFactor).ToString());
        }

        private void meter_FactoryOut5SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            // C# integer division truncates toward zero, so negative counts round toward zero as
            // well: "-20" shows as -1, not -2.
            SetFactoryUserText(dacSpan05Box, (Convert.ToInt32(e.Data) / dacFactor).ToString());
        }

        private void meter_FactoryOut4ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(dacZero420Box, (Convert.ToInt32(e.Data) / dacFactor).ToString());
 
        }

        private void meter_FactoryOut20ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            // Convert.ToInt32 uses Int32.Parse with the current culture. Surrounding spaces or
            // line-end characters such as a trailing carriage return are accepted. A value outside
            // the int range throws OverflowException.
            SetFactoryUserText(dacZero020Box, (Convert.ToInt32(e.Data) / dacFactor).ToString());
        }

        private void meter_FactoryOut20SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(dacSpan020Box, (Convert.ToInt32(e.Data) / dacFactor).ToString());

        }

        private void meter_FactoryOut1ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            // Any count below dacFactor shows as 0. For example, "15" / 16 is 0, while "16" gives
            // 1.
            SetFactoryUserText(dacZero15Box, (Convert.ToInt32(e.Data) / dacFactor).ToString());
        }

        private void meter_FactoryOut10ZeroEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(dacZero010Box, (Convert.ToInt32(e.Data) / dacFactor).ToString());
        }

        /// <summary>
        /// The suffix in each handler name picks the range: 5 is 0-5 V, 1 is 1-5 V, 10 is 0-10 V, 4
        /// is 4-20 mA and 20 is 0-20 mA. The 5, 10 and 20 span events fill the 0-5, 0-10 and 0-20
        /// span columns.
        /// </summary>
        private void meter_FactoryOut10SpanEvent(object sender, MF232.MeterEventArgs e)
        {
            SetFactoryUserText(dacSpan010Box, (Convert.ToInt32(e.Data) / dacFactor).ToString());
        }

        // Thread safe update ----------------------------

        private delegate void FactoryTextBoxCallback(TextBox tb, string text);

        /// <summary>
        /// Called by all 24 handlers. Each call updates exactly one box and returns nothing.
        /// </summary>
        private void SetFactoryUserText(TextBox tb, string text)
        {
            // This try covers only the marshalling and the assignment. The Convert.ToInt32 calls
            // in the output handlers are evaluated before this method is entered, so their
            // exceptions are not caught here. Any exception inside, such as Invoke failing after
            // the window has closed, is swallowed, and the box keeps its previous text.
            try
            {
                // Meter events arrive on the meter's thread or on GetParameters' thread, not the UI
                // thread. This method re-enters itself through Invoke so the Text assignment always
                // runs on the thread that owns the box.
                if (tb.InvokeRequired)
                {
                    // Invoke is called on the form, not on tb. It still reaches the right thread
                    // because InitializeComponent creates every box on the form's own thread. The
                    // re-entry goes only one level deep: on the UI thread, InvokeRequired is false
                    // and the else branch runs.
                    FactoryTextBoxCallback d = new FactoryTextBoxCallback(SetFactoryUserText);
                    // Invoke blocks the calling thread until the UI thread has run the update. If the
                    // UI thread is waiting on that same thread, the two deadlock.
                    Invoke(d, new object[] { tb, text });
                }
                else
                {
                    // This is the only place where a box's Text is written. By the time it runs,
                    // the call is on the thread that owns tb.
                    tb.Text = text;
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
