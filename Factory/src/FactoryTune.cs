/*
 * A small read-only window shows seven factory tuning values reported by a meter. The constructor
 * subscribes one handler per value to the meter's events. When the window loads, a background
 * thread sends the seven read commands. Each reply event passes its data to SetFactoryUserText,
 * which writes it into one disabled text box on the form's thread. Dispose detaches the same
 * handlers.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using FentaVia.MF232Comm;


namespace Factory
{
	/// <summary>
	/// Summary description for FactoryTune.
	/// </summary>
	public class FactoryTune : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplied by the caller and never disposed here; the form only sends reads to it and
		/// listens to its events.
		/// </summary>
		private FentaVia.MF232Comm.Meter meter;
		/// <summary>
		/// Started from the Load handler; a Thread cannot be restarted, so a second read pass would
		/// need a new instance.
		/// </summary>
		private Thread MeterCommandList;
		/// <summary>
		/// Created in the constructor; nothing in this class waits on or pulses it.
		/// </summary>
		private object eventLock;

		/// <summary>
		/// All seven boxes are disabled in InitializeComponent, so they only display what the meter
		/// reports.
		/// </summary>
		private TextBox pControlBox;
		private Label pControlLabel;
		private TextBox iControlBox;
		private Label iControlLabel;
		private TextBox predictorControlBox;
		private Label predictorLabel;
		private TextBox boxCarBox;
		private Label boxCarLabel;
		private TextBox percentCutoffBox;
		private Label percentCutoffLabel;
		private TextBox pwmMinBox;
		private Label pwmLabel;
		private TextBox pwmMaxBox;
		private Label pwmMaxLabel;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent runs before any subscription, so every box exists by the time a
		/// handler could write to it.
		/// </summary>
		public FactoryTune(FentaVia.MF232Comm.Meter ccm)
		{
			eventLock = new object();
			meter = ccm;
			InitializeComponent();
			// Each event feeds exactly one box; any handler added here needs a matching removal in
			// Dispose.
			meter.FactoryP_ControlEvent += new MeterDelegate(meter_FactoryP_ControlEvent);
			meter.FactoryI_ControlEvent += new MeterDelegate(meter_FactoryI_ControlEvent);
			meter.FactoryPredictorEvent += new MeterDelegate(meter_FactoryPredictorEvent);
			meter.FactoryBoxCarEvent +=new MeterDelegate(meter_FactoryBoxCarEvent);
			meter.FactoryPercentCutOffEvent +=new MeterDelegate(meter_FactoryPercentCutOffEvent);
			meter.FactoryMinPWM_Event +=new MeterDelegate(meter_FactoryMinPWM_Event);
			meter.FactoryMaxPWM_Event +=new MeterDelegate(meter_FactoryMaxPWM_Event);
			// The handlers above are attached first so replies to these reads are not missed.
			MeterCommandList = new Thread(new ThreadStart(GetParameters));
			// Started once the window loads: its handle then exists, so replies are marshalled onto
			// the window's thread and not set from the meter's.
			Load += delegate { MeterCommandList.Start(); };
		}

		/// <summary>
		/// Runs on a background thread so the form stays responsive while the seven tuning values
		/// are read one after another; each reply fills its box through its event handler.
		/// </summary>
		private void GetParameters()
		{
			// The form does not wait on these calls itself; boxes fill in whatever order the reply
			// events arrive.
			meter.ReadFactoryMeter("Ppid","");
			meter.ReadFactoryMeter("Ipid","");
			meter.ReadFactoryMeter("Pdft","");
			meter.ReadFactoryMeter("Boxc","");
			meter.ReadFactoryMeter("Perc","");
			meter.ReadFactoryMeter("Pwmn","");
			meter.ReadFactoryMeter("Pwmx","");
	}

		/// <summary>
		/// Like the six handlers below, this forwards e.Data unchanged, with no parsing or range
		/// check.
		/// </summary>
		private void meter_FactoryMaxPWM_Event(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(pwmMaxBox, e.Data);
		}

		private void meter_FactoryMinPWM_Event(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(pwmMinBox, e.Data);
		}

		private void meter_FactoryPercentCutOffEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(percentCutoffBox,e.Data);
		}

		private void meter_FactoryBoxCarEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(boxCarBox,e.Data);
		}

		private void meter_FactoryPredictorEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(predictorControlBox, e.Data);
		}

		private void meter_FactoryI_ControlEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(iControlBox, e.Data);
		}

		private void meter_FactoryP_ControlEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(pControlBox, e.Data);
		}

		/// <summary>
		/// Its signature matches SetFactoryUserText, so the method can pass itself to Invoke.
		/// </summary>
		private delegate void FactoryTextBoxCallback(TextBox tb, string text);
		/// <summary>
		/// Tuning replies may arrive on a non-UI thread; Invoke moves the update onto the form's
		/// thread, where the text is set directly.
		/// </summary>
		private void SetFactoryUserText(TextBox tb, string text)
		{
			try
			{
				if (tb.InvokeRequired)
				{
					FactoryTextBoxCallback d = new FactoryTextBoxCallback(SetFactoryUserText);
					// Invoke waits until the form's thread runs the call; that second pass sees
					// InvokeRequired false and sets the text directly.
					this.Invoke(d, new object[] {tb, text});
				}
				else
				{
					tb.Text = text;
				}
			}
			catch (System.Exception)
			{
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The meter outlives this window, so its handlers are taken off; a closed window would
			// otherwise be kept alive and still be called on the meter's thread.
			meter.FactoryP_ControlEvent -= new MeterDelegate(meter_FactoryP_ControlEvent);
			// A new delegate for the same method on this instance compares equal to the one added
			// in the constructor, so this removes it.
			meter.FactoryI_ControlEvent -= new MeterDelegate(meter_FactoryI_ControlEvent);
			meter.FactoryPredictorEvent -= new MeterDelegate(meter_FactoryPredictorEvent);
			meter.FactoryBoxCarEvent -= new MeterDelegate(meter_FactoryBoxCarEvent);
			meter.FactoryPercentCutOffEvent -= new MeterDelegate(meter_FactoryPercentCutOffEvent);
			meter.FactoryMinPWM_Event -= new MeterDelegate(meter_FactoryMinPWM_Event);
			meter.FactoryMaxPWM_Event -= new MeterDelegate(meter_FactoryMaxPWM_Event);
			base.Dispose( disposing );
		}

		/// <summary>
		/// Fixed layout: P, I, predictor and box car form the left column; cutoff and PWM min and
		/// max form the right.
		/// </summary>
		private void InitializeComponent()
		{
			this.pControlBox = new System.Windows.Forms.TextBox();
			this.pControlLabel = new System.Windows.Forms.Label();
			this.iControlBox = new System.Windows.Forms.TextBox();
			this.iControlLabel = new System.Windows.Forms.Label();
			this.predictorControlBox = new System.Windows.Forms.TextBox();
			this.predictorLabel = new System.Windows.Forms.Label();
			this.boxCarBox = new System.Windows.Forms.TextBox();
			this.boxCarLabel = new System.Windows.Forms.Label();
			this.percentCutoffBox = new System.Windows.Forms.TextBox();
			this.percentCutoffLabel = new System.Windows.Forms.Label();
			this.pwmMinBox = new System.Windows.Forms.TextBox();
			this.pwmLabel = new System.Windows.Forms.Label();
			this.pwmMaxBox = new System.Windows.Forms.TextBox();
			this.pwmMaxLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pControlBox
			// 
			this.pControlBox.Enabled = false;
			this.pControlBox.Location = new System.Drawing.Point(71, 13);
			this.pControlBox.Name = "pControlBox";
			this.pControlBox.Size = new System.Drawing.Size(48, 20);
			this.pControlBox.TabIndex = 22;
			// 
			// pControlLabel
			// 
			this.pControlLabel.AutoSize = true;
			this.pControlLabel.Location = new System.Drawing.Point(15, 18);
			this.pControlLabel.Name = "pControlLabel";
			this.pControlLabel.Size = new System.Drawing.Size(50, 13);
			this.pControlLabel.TabIndex = 23;
			this.pControlLabel.Text = "P Control";
			// 
			// iControlBox
			// 
			this.iControlBox.Enabled = false;
			this.iControlBox.Location = new System.Drawing.Point(71, 37);
			this.iControlBox.Name = "iControlBox";
			this.iControlBox.Size = new System.Drawing.Size(48, 20);
			this.iControlBox.TabIndex = 24;
			// 
			// iControlLabel
			// 
			this.iControlLabel.AutoSize = true;
			this.iControlLabel.Location = new System.Drawing.Point(15, 40);
			this.iControlLabel.Name = "iControlLabel";
			this.iControlLabel.Size = new System.Drawing.Size(46, 13);
			this.iControlLabel.TabIndex = 25;
			this.iControlLabel.Text = "I Control";
			// 
			// predictorControlBox
			// 
			this.predictorControlBox.Enabled = false;
			this.predictorControlBox.Location = new System.Drawing.Point(71, 63);
			this.predictorControlBox.Name = "predictorControlBox";
			this.predictorControlBox.Size = new System.Drawing.Size(48, 20);
			this.predictorControlBox.TabIndex = 26;
			// 
			// predictorLabel
			// 
			this.predictorLabel.AutoSize = true;
			this.predictorLabel.Location = new System.Drawing.Point(16, 66);
			this.predictorLabel.Name = "predictorLabel";
			this.predictorLabel.Size = new System.Drawing.Size(49, 13);
			this.predictorLabel.TabIndex = 27;
			this.predictorLabel.Text = "Predictor";
			// 
			// boxCarBox
			// 
			this.boxCarBox.Enabled = false;
			this.boxCarBox.Location = new System.Drawing.Point(71, 89);
			this.boxCarBox.Name = "boxCarBox";
			this.boxCarBox.Size = new System.Drawing.Size(36, 20);
			this.boxCarBox.TabIndex = 28;
			// 
			// boxCarLabel
			// 
			this.boxCarLabel.AutoSize = true;
			this.boxCarLabel.Location = new System.Drawing.Point(21, 92);
			this.boxCarLabel.Name = "boxCarLabel";
			this.boxCarLabel.Size = new System.Drawing.Size(44, 13);
			this.boxCarLabel.TabIndex = 29;
			this.boxCarLabel.Text = "Box Car";
			// 
			// percentCutoffBox
			// 
			this.percentCutoffBox.Enabled = false;
			this.percentCutoffBox.Location = new System.Drawing.Point(207, 11);
			this.percentCutoffBox.Name = "percentCutoffBox";
			this.percentCutoffBox.Size = new System.Drawing.Size(44, 20);
			this.percentCutoffBox.TabIndex = 30;
			// 
			// percentCutoffLabel
			// 
			this.percentCutoffLabel.AutoSize = true;
			this.percentCutoffLabel.Location = new System.Drawing.Point(160, 16);
			this.percentCutoffLabel.Name = "percentCutoffLabel";
			this.percentCutoffLabel.Size = new System.Drawing.Size(43, 13);
			this.percentCutoffLabel.TabIndex = 31;
			this.percentCutoffLabel.Text = "%Cutoff";
			// 
			// pwmMinBox
			// 
			this.pwmMinBox.Enabled = false;
			this.pwmMinBox.Location = new System.Drawing.Point(207, 35);
			this.pwmMinBox.Name = "pwmMinBox";
			this.pwmMinBox.Size = new System.Drawing.Size(44, 20);
			this.pwmMinBox.TabIndex = 32;
			// 
			// pwmLabel
			// 
			this.pwmLabel.AutoSize = true;
			this.pwmLabel.Location = new System.Drawing.Point(149, 38);
			this.pwmLabel.Name = "pwmLabel";
			this.pwmLabel.Size = new System.Drawing.Size(54, 13);
			this.pwmLabel.TabIndex = 33;
			this.pwmLabel.Text = "PWM Min";
			// 
			// pwmMaxBox
			// 
			this.pwmMaxBox.Enabled = false;
			this.pwmMaxBox.Location = new System.Drawing.Point(208, 60);
			this.pwmMaxBox.Name = "pwmMaxBox";
			this.pwmMaxBox.Size = new System.Drawing.Size(43, 20);
			this.pwmMaxBox.TabIndex = 34;
			// 
			// pwmMaxLabel
			// 
			this.pwmMaxLabel.AutoSize = true;
			this.pwmMaxLabel.Location = new System.Drawing.Point(146, 63);
			this.pwmMaxLabel.Name = "pwmMaxLabel";
			this.pwmMaxLabel.Size = new System.Drawing.Size(57, 13);
			this.pwmMaxLabel.TabIndex = 35;
			this.pwmMaxLabel.Text = "PWM Max";
			// 
			// FactoryTune
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.CadetBlue;
			this.ClientSize = new System.Drawing.Size(276, 127);
			this.Controls.Add(this.pwmMaxLabel);
			this.Controls.Add(this.pwmMaxBox);
			this.Controls.Add(this.pwmLabel);
			this.Controls.Add(this.pwmMinBox);
			this.Controls.Add(this.percentCutoffLabel);
			this.Controls.Add(this.percentCutoffBox);
			this.Controls.Add(this.boxCarLabel);
			this.Controls.Add(this.boxCarBox);
			this.Controls.Add(this.predictorLabel);
			this.Controls.Add(this.predictorControlBox);
			this.Controls.Add(this.iControlLabel);
			this.Controls.Add(this.iControlBox);
			this.Controls.Add(this.pControlLabel);
			this.Controls.Add(this.pControlBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FactoryTune";
			this.Text = "FactoryTune";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
