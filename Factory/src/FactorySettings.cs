using System;
using System.Windows.Forms;
using System.Threading;
using FentaVia.MF232Comm;


namespace Factory
{
	/// <summary>
	/// Shows the meter's identity as kept in its factory save area.
	/// </summary>
	public class FactorySettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Not owned by the form. The form never closes or disposes the meter; Dispose only
		/// detaches this form's handlers.
		/// </summary>
		private FentaVia.MF232Comm.Meter meter;
		/// <summary>
		/// Thread.Start throws ThreadStateException on a second call, so this thread serves only
		/// one load of the window.
		/// </summary>
		private Thread MeterCommandList;

		private TextBox firmwareVersionBox;
		private TextBox serialNumberBox;
		private TextBox manufactureNumberBox;
		private TextBox dateBox;
		private TextBox typeBox;
		private TextBox passFailBox;

		/// <summary>
		/// Handlers are attached before the reading thread starts so no reply is lost.
		/// </summary>
		public FactorySettings(FentaVia.MF232Comm.Meter ccm)
		{
			meter = ccm;
			// InitializeComponent runs before the handlers are attached, so every box a reply
			// writes to already exists.
			InitializeComponent();
			meter.FactoryVersionNumberEvent += new MeterDelegate(meter_FactoryVersionNumberEvent);
			meter.FactorySerialNumberEvent += new MeterDelegate(meter_FactorySerialNumberEvent);
			meter.FactoryManufactureNumberEvent += new MeterDelegate(meter_FactoryManufactureNumberEvent);
			meter.FactoryDateEvent += new MeterDelegate(meter_FactoryDateEvent);
			meter.FactoryTypeEvent += new MeterDelegate(meter_FactoryTypeEvent);
			meter.FactoryPassFailEvent += new MeterDelegate(meter_FactoryPassFailEvent);
			MeterCommandList = new Thread(new ThreadStart(GetParameters));
			// Started once the window loads: its handle then exists, so replies are marshalled onto
			// the window's thread and not set from the meter's.
			Load += delegate { MeterCommandList.Start(); };
		}

		/// <summary>
		/// Sends the six factory reads back to back without waiting. Each reply is matched to its
		/// box by its inner header, not by the order sent, so the boxes fill in whatever order
		/// replies arrive.
		/// </summary>
		private void GetParameters()
		{
			meter.ReadFactoryMeter("Vern","");
			meter.ReadFactoryMeter("Srnm","");
			meter.ReadFactoryMeter("Mfgn","");
			meter.ReadFactoryMeter("Date","");
			meter.ReadFactoryMeter("Type","");
			meter.ReadFactoryMeter("Psfl","");
		}

		private void meter_FactoryVersionNumberEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(firmwareVersionBox, e.Data);
		}

		private void meter_FactorySerialNumberEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(serialNumberBox, e.Data);
		}

		private void meter_FactoryManufactureNumberEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(manufactureNumberBox, e.Data);
		}

		private void meter_FactoryDateEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(dateBox, e.Data);
		}

		private void meter_FactoryTypeEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(typeBox, e.Data);
		}

		private void meter_FactoryPassFailEvent(object sender, MF232.MeterEventArgs e)
		{
			SetFactoryUserText(passFailBox, e.Data);
		}

		private delegate void FactoryTextBoxCallback(TextBox tb, string text);
		/// <summary>
		/// May be called on any thread. Off the window's thread it calls itself again through
		/// Invoke, which blocks until the window's thread has set the text; on that second call
		/// InvokeRequired is false.
		/// </summary>
		private void SetFactoryUserText(TextBox tb, string text)
		{
			// An exception here, for example from Invoke once the window is gone, is discarded and
			// not passed back to the code that raised the meter event.
			try
			{
				if (tb.InvokeRequired)
				{
					FactoryTextBoxCallback d = new FactoryTextBoxCallback(SetFactoryUserText);
					// Invoking on the form reaches the same thread that owns tb, since the boxes
					// are created with the form.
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

		/// <summary>
		/// The meter outlives this window, so its handlers are taken off; a closed window would
		/// otherwise be kept alive and still be called on the meter's thread.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// A new delegate with the same target and method removes the one added in the
			// constructor, because removal matches delegates by equality, not by instance.
			meter.FactoryVersionNumberEvent -= new MeterDelegate(meter_FactoryVersionNumberEvent);
			meter.FactorySerialNumberEvent -= new MeterDelegate(meter_FactorySerialNumberEvent);
			meter.FactoryManufactureNumberEvent -= new MeterDelegate(meter_FactoryManufactureNumberEvent);
			meter.FactoryDateEvent -= new MeterDelegate(meter_FactoryDateEvent);
			meter.FactoryTypeEvent -= new MeterDelegate(meter_FactoryTypeEvent);
			meter.FactoryPassFailEvent -= new MeterDelegate(meter_FactoryPassFailEvent);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Puts a label and a read-only box on one row. Rows are 26 pixels apart, and the label
		/// sits 3 lower so its text lines up with the box. The last row, at y 142 with height 20,
		/// ends at 162 inside the 174 client height.
		/// </summary>
		private TextBox AddBox(string labelText, string name, int y)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(12, y + 3);
			label.Text = labelText;
			TextBox box = new TextBox();
			box.Location = new System.Drawing.Point(120, y);
			box.Name = name;
			box.ReadOnly = true;
			box.Size = new System.Drawing.Size(150, 20);
			this.Controls.Add(label);
			this.Controls.Add(box);
			return box;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.firmwareVersionBox = AddBox("Firmware Version", "firmwareVersionBox", 12);
			this.serialNumberBox = AddBox("Serial Number", "serialNumberBox", 38);
			this.manufactureNumberBox = AddBox("Manufacture Num", "manufactureNumberBox", 64);
			this.dateBox = AddBox("Date", "dateBox", 90);
			this.typeBox = AddBox("Type", "typeBox", 116);
			this.passFailBox = AddBox("Pass/Fail", "passFailBox", 142);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.CadetBlue;
			this.ClientSize = new System.Drawing.Size(284, 174);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FactorySettings";
			this.Text = "Factory Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
