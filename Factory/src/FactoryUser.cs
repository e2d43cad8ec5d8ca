/*
 * Shows a meter's factory settings in a read-only window. Once the window loads, a background
 * thread sends a fixed series of read requests to the meter. Each reply arrives as a meter event,
 * and its handler writes the value into a disabled control, using Invoke to run the update on the
 * window's thread. Most replies are 1-based positions in a combo box's item list. The gas is read
 * in two steps: first its index, then its name.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using FentaVia.MF232Comm;


namespace Factory
{
	/// <summary>
	/// Summary description for FactoryUser.
	/// </summary>
	public class FactoryUser : System.Windows.Forms.Form
	{
		private FentaVia.MF232Comm.Meter meter;
		private Thread MeterCommandList;
		/// <summary>
		/// Only the setpoint handler pulses this. Nothing in this class waits on it, so a pulse
		/// wakes only a thread already waiting on the same object.
		/// </summary>
		private object eventLock;
	
		/// <summary>
		/// Set by the gas index reply and used there to build the name request.
		/// </summary>
		private string gasIndex;

		private System.Windows.Forms.Label gasLabel;
		private System.Windows.Forms.ComboBox gasComboBox;
		private System.Windows.Forms.ComboBox valveComboBox;
		private System.Windows.Forms.ComboBox analogOutComboBox;
		private System.Windows.Forms.ComboBox setpointSourceComboBox;
		private System.Windows.Forms.ComboBox unitsComboBox;
		private System.Windows.Forms.Label unitsLabel;
		private System.Windows.Forms.Label analogOutLabel;
		private System.Windows.Forms.Label valveLabel;
		private System.Windows.Forms.Label setpointSourceLabel;
		private System.Windows.Forms.TextBox setpointBox;
		private System.Windows.Forms.Label setpointLabel;

		private System.ComponentModel.IContainer components = null;

		public FactoryUser(FentaVia.MF232Comm.Meter ccm)
		{
			eventLock = new object();
			meter = ccm;
			InitializeComponent();
			meter.FactorySetpointEvent += new MeterDelegate(meter_FactorySetpointEvent);
			meter.FactorySetpointIndexEvent += new MeterDelegate(meter_FactorySetpointIndexEvent);
			meter.FactoryOutputIndexEvent += new MeterDelegate(meter_FactoryOutputIndexEvent);
			meter.FactoryUnitIndexEvent += new MeterDelegate(meter_FactoryUnitIndexEvent);
			meter.FactoryValveIndexEvent += new MeterDelegate(meter_FactoryValveIndexEvent);
			meter.FactoryGasNameEvent += new MeterDelegate(meter_FactoryGasNameEvent);
			meter.FactoryGasIndexEvent += new MeterDelegate(meter_FactoryGasIndexEvent);
			MeterCommandList = new Thread(new ThreadStart(GetParameters));
			// Started once the window loads: its handle then exists, so replies are marshalled onto
			// the window's thread and not set from the meter's.
			Load += delegate { MeterCommandList.Start(); };
		}

		/// <summary>
		/// Runs on MeterCommandList, off the window's thread. The requests go out in this order,
		/// and the gas name request is issued later, from the gas index handler.
		/// </summary>
		private void GetParameters()
		{
			meter.ReadFactoryMeter("Sinv","");
			meter.ReadFactoryMeter("Sini","");
			meter.ReadFactoryMeter("Outi","");
			meter.ReadFactoryMeter("Unti","");
			meter.ReadFactoryMeter("Vlvi","");
			// Cleared just before the gas index request, so the reply handler sets it afresh.
			gasIndex = "";
			meter.ReadFactoryMeter("Gasi","");
		}

		private void meter_FactoryGasIndexEvent(object sender, MF232.MeterEventArgs e)
		{
			// The index reply triggers the name read, so the gas name is only requested after the
			// meter has answered with its index. The factory index counts from 1 and the name read
			// takes the gas digit from 0, so the index less one is passed as its argument.
			gasIndex = e.Data;
			meter.ReadFactoryMeter("Gasn", (Convert.ToInt32(gasIndex) - 1).ToString());
		}

		private void meter_FactorySetpointEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(setpointBox,e.Data);
			lock(eventLock)
			{
				// Monitor.Pulse must run while holding the lock, or it throws
				// SynchronizationLockException.
				Monitor.Pulse(eventLock);
			}
		}

		private void meter_FactoryGasNameEvent(object sender, MF232.MeterEventArgs e)
		{
			// Drops the first character of the reply before showing the rest. An empty reply
			// throws here, outside the try in SetComboBoxText.
			SetComboBoxText(gasComboBox,e.Data.Substring(1));
		}

		private void meter_FactoryValveIndexEvent(object sender, MF232.MeterEventArgs e)
		{
			// A reply of "2" selects Items[1], "Closed". A reply of "0", one above the item count,
			// or a non-number throws before SetComboBoxText is reached, on the thread that raised
			// the event.
			SetComboBoxText(valveComboBox,
				(string)valveComboBox.Items[Convert.ToInt32(e.Data) - 1]);
		}

		private void meter_FactoryUnitIndexEvent(object sender, MF232.MeterEventArgs e)
		{
			// A reply of "17" selects Items[16], "sl/m". The 30 entries run in groups of three:
			// per second, per minute, per hour.
			SetComboBoxText(unitsComboBox,
				(string)unitsComboBox.Items[Convert.ToInt32(e.Data) - 1]);
		}

		private void meter_FactoryOutputIndexEvent(object sender, MF232.MeterEventArgs e)
		{
			SetComboBoxText(analogOutComboBox,
				(string)analogOutComboBox.Items[Convert.ToInt32(e.Data) - 1]);
		}

		private void meter_FactorySetpointIndexEvent(object sender, MF232.MeterEventArgs e)
		{
			SetComboBoxText(setpointSourceComboBox,
				(string)setpointSourceComboBox.Items[Convert.ToInt32(e.Data) - 1]);
		}

		private delegate void FactoryTextBoxCallback(TextBox tb, string text);
		/// <summary>
		/// Called from the meter's thread, it passes itself to Invoke, which blocks until the
		/// window's thread runs it. On that second call InvokeRequired is false, so the text is
		/// set. Any exception is swallowed, including one from a window that is already disposed.
		/// </summary>
		private void SetFactoryUserText(TextBox tb, string text)
		{
			try
			{
				if (tb.InvokeRequired)
				{
					FactoryTextBoxCallback d = new FactoryTextBoxCallback(SetFactoryUserText);
					this.Invoke(d, new object[] {tb, text});
				}
				else
				{
					tb.Text = text;
				}
			}
			catch (Exception)
			{
			}
		}

		private delegate void FactoryComboBoxCallback(ComboBox combo, string text);
		/// <summary>
		/// Follows the same Invoke round trip as SetFactoryUserText, but for combo boxes. It is
		/// shared by every index handler and by the gas name handler.
		/// </summary>
		private void SetComboBoxText(ComboBox combo, string text)
		{
			try
			{
				if (combo.InvokeRequired)
				{
					FactoryComboBoxCallback d = new FactoryComboBoxCallback(SetComboBoxText);
					this.Invoke(d, new object[] {combo, text});
				}
				else
				{
					combo.Text = text;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The meter outlives this window, so its handlers are taken off; a closed window would
			// otherwise be kept alive and still be called on the meter's thread.
			meter.FactorySetpointEvent -= new MeterDelegate(meter_FactorySetpointEvent);
			meter.FactorySetpointIndexEvent -= new MeterDelegate(meter_FactorySetpointIndexEvent);
			meter.FactoryOutputIndexEvent -= new MeterDelegate(meter_FactoryOutputIndexEvent);
			meter.FactoryUnitIndexEvent -= new MeterDelegate(meter_FactoryUnitIndexEvent);
			meter.FactoryValveIndexEvent -= new MeterDelegate(meter_FactoryValveIndexEvent);
			meter.FactoryGasNameEvent -= new MeterDelegate(meter_FactoryGasNameEvent);
			meter.FactoryGasIndexEvent -= new MeterDelegate(meter_FactoryGasIndexEvent);
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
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
			this.SuspendLayout();
			// 
			// gasLabel
			// 
			this.gasLabel.AutoSize = true;
			this.gasLabel.Location = new System.Drawing.Point(181, 68);
			this.gasLabel.Name = "gasLabel";
			this.gasLabel.Size = new System.Drawing.Size(26, 13);
			this.gasLabel.TabIndex = 28;
			this.gasLabel.Text = "Gas";
			// 
			// gasComboBox
			// 
			this.gasComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.gasComboBox.Enabled = false;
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
			this.gasComboBox.Location = new System.Drawing.Point(101, 86);
			this.gasComboBox.Name = "gasComboBox";
			this.gasComboBox.Size = new System.Drawing.Size(196, 21);
			this.gasComboBox.TabIndex = 24;
			// 
			// valveComboBox
			// 
			this.valveComboBox.AllowDrop = true;
			this.valveComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.valveComboBox.Enabled = false;
			this.valveComboBox.FormattingEnabled = true;
			this.valveComboBox.Items.AddRange(new object[] {
															   "Automatic",
															   "Closed",
															   "Purge"});
			this.valveComboBox.Location = new System.Drawing.Point(21, 86);
			this.valveComboBox.Name = "valveComboBox";
			this.valveComboBox.Size = new System.Drawing.Size(74, 21);
			this.valveComboBox.TabIndex = 18;
			// 
			// analogOutComboBox
			// 
			this.analogOutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.analogOutComboBox.Enabled = false;
			this.analogOutComboBox.FormattingEnabled = true;
			this.analogOutComboBox.Items.AddRange(new object[] {
																   "0-5volt/4-20ma",
																   "0-10volt/4-20ma",
																   "1-5volt/4-20ma",
																   "0-5volt/0-20ma",
																   "0-10volt/0-20ma",
																   "1-5volt/0-20ma"});
			this.analogOutComboBox.Location = new System.Drawing.Point(159, 37);
			this.analogOutComboBox.Name = "analogOutComboBox";
			this.analogOutComboBox.Size = new System.Drawing.Size(107, 21);
			this.analogOutComboBox.TabIndex = 21;
			// 
			// setpointSourceComboBox
			// 
			this.setpointSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.setpointSourceComboBox.Enabled = false;
			this.setpointSourceComboBox.FormattingEnabled = true;
			this.setpointSourceComboBox.Items.AddRange(new object[] {
																		"Pilot/RS232",
																		"0-5volt",
																		"0-10volt",
																		"1-5volt",
																		"4-20ma",
																		"0-20ma"});
			this.setpointSourceComboBox.Location = new System.Drawing.Point(68, 38);
			this.setpointSourceComboBox.Name = "setpointSourceComboBox";
			this.setpointSourceComboBox.Size = new System.Drawing.Size(85, 21);
			this.setpointSourceComboBox.TabIndex = 19;
			// 
			// unitsComboBox
			// 
			this.unitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.unitsComboBox.Enabled = false;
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
			this.unitsComboBox.Location = new System.Drawing.Point(272, 37);
			this.unitsComboBox.Name = "unitsComboBox";
			this.unitsComboBox.Size = new System.Drawing.Size(59, 21);
			this.unitsComboBox.TabIndex = 23;
			// 
			// unitsLabel
			// 
			this.unitsLabel.AutoSize = true;
			this.unitsLabel.Location = new System.Drawing.Point(285, 21);
			this.unitsLabel.Name = "unitsLabel";
			this.unitsLabel.Size = new System.Drawing.Size(31, 13);
			this.unitsLabel.TabIndex = 27;
			this.unitsLabel.Text = "Units";
			// 
			// analogOutLabel
			// 
			this.analogOutLabel.AutoSize = true;
			this.analogOutLabel.Location = new System.Drawing.Point(192, 22);
			this.analogOutLabel.Name = "analogOutLabel";
			this.analogOutLabel.Size = new System.Drawing.Size(60, 13);
			this.analogOutLabel.TabIndex = 25;
			this.analogOutLabel.Text = "Analog Out";
			// 
			// valveLabel
			// 
			this.valveLabel.AutoSize = true;
			this.valveLabel.Location = new System.Drawing.Point(26, 68);
			this.valveLabel.Name = "valveLabel";
			this.valveLabel.Size = new System.Drawing.Size(34, 13);
			this.valveLabel.TabIndex = 22;
			this.valveLabel.Text = "Valve";
			// 
			// setpointSourceLabel
			// 
			this.setpointSourceLabel.AutoSize = true;
			this.setpointSourceLabel.Location = new System.Drawing.Point(73, 22);
			this.setpointSourceLabel.Name = "setpointSourceLabel";
			this.setpointSourceLabel.Size = new System.Drawing.Size(80, 13);
			this.setpointSourceLabel.TabIndex = 20;
			this.setpointSourceLabel.Text = "Sepoint Source";
			// 
			// setpointBox
			// 
			this.setpointBox.Enabled = false;
			this.setpointBox.Location = new System.Drawing.Point(20, 38);
			this.setpointBox.Name = "setpointBox";
			this.setpointBox.Size = new System.Drawing.Size(42, 20);
			this.setpointBox.TabIndex = 17;
			this.setpointBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// setpointLabel
			// 
			this.setpointLabel.AutoSize = true;
			this.setpointLabel.Location = new System.Drawing.Point(17, 22);
			this.setpointLabel.Name = "setpointLabel";
			this.setpointLabel.Size = new System.Drawing.Size(46, 13);
			this.setpointLabel.TabIndex = 16;
			this.setpointLabel.Text = "Setpoint";
			// 
			// FactoryUser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.CadetBlue;
			this.ClientSize = new System.Drawing.Size(352, 123);
			this.Controls.Add(this.gasLabel);
			this.Controls.Add(this.gasComboBox);
			this.Controls.Add(this.valveComboBox);
			this.Controls.Add(this.analogOutComboBox);
			this.Controls.Add(this.setpointSourceComboBox);
			this.Controls.Add(this.unitsComboBox);
			this.Controls.Add(this.unitsLabel);
			this.Controls.Add(this.analogOutLabel);
			this.Controls.Add(this.valveLabel);
			this.Controls.Add(this.setpointSourceLabel);
			this.Controls.Add(this.setpointBox);
			this.Controls.Add(this.setpointLabel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FactoryUser";
			this.Text = "Factory User Parameters";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
