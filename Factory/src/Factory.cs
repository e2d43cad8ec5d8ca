/*
 * Shows and edits a connected device's identity values (type, firmware version, serial number,
 * date, manufacture number) through a shared Meter object, and starts factory write and factory
 * reset on it. Sync clears the displays and sends read requests. Replies come back as meter
 * events, and their handlers pass e.Data to the Set* methods, which marshal to the UI thread
 * before updating a control. Button, key and menu handlers send commands through SendMeter or
 * ReadMeter, or open child windows that get the same meter. The constructor subscribes the event
 * handlers and Dispose removes them, so a handler can only fire between those two calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using FentaVia.MF232Comm;
using ResetDialogWindow;


namespace Factory{
    /// <summary>
    /// Each open instance adds its own handlers to the shared meter, so two open Factory windows
    /// both receive every reply and both update their own controls.
    /// </summary>
    public class Factory : System.Windows.Forms.Form{
        /// <summary>
        /// Set once in the constructor and never replaced; it is passed on to every child window
        /// opened from the menu. A null meter makes the constructor throw at the first event
        /// subscription.
        /// </summary>
        private Meter                      meter;
        /// <summary>
        /// Read only by radioButton_KeyPress; both type buttons share the handlers that set and
        /// clear it.
        /// </summary>
        private bool                       mouseDown;
        private System.Windows.Forms.TextBox serialNumberBox;
        private System.Windows.Forms.Button factoryWriteButton;
        private System.Windows.Forms.RadioButton controllerRadioButton;
        private System.Windows.Forms.RadioButton meterRadioButton;
        private System.Windows.Forms.Label      manufactureNumberLabel;
        private System.Windows.Forms.Label      dateLabel;
        private System.Windows.Forms.Label      firmwareVersionLabel;
        private System.Windows.Forms.Label      serialNumberLabel;
        private System.Windows.Forms.Button     factoryResetButton;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem factoryParametersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tuneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calibrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem analogToolStripMenuItem;
        private System.Windows.Forms.Button syncButton;
        private System.Windows.Forms.ToolStripMenuItem tempCompToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem factoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userToolStripMenuItem;
        private System.Windows.Forms.ToolTip factoryToolTip;
        private System.Windows.Forms.ProgressBar factoryProgressBar;
        /// <summary>
        /// Owns the tooltip, which is created with this container, so disposing it in Dispose also
        /// releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// factoryWriteEnabled decides, once, whether the factory write button is shown at all; the
        /// designer starts it hidden and disabled.
        /// </summary>
        public Factory(Meter ccm, Boolean factoryWriteEnabled){
            // This must run first because it creates factoryWriteButton, which the next lines show
            // or hide.
            InitializeComponent();
            if(factoryWriteEnabled){
                factoryWriteButton.Visible = true;
                factoryWriteButton.Enabled = true;

            }else{
                factoryWriteButton.Visible = false;
                factoryWriteButton.Enabled = false;
            }
            // The field is assigned before the subscriptions below, so every handler that later
            // uses meter finds it set.
            meter = ccm;
            // Handlers are added here and removed in Dispose, so the meter lets go of this form
            // once it closes.
            meter.VersionNumberEvent     += new MeterDelegate(meter_VersionNumberEvent);
            meter.SerialNumberEvent      += new MeterDelegate(meter_SerialNumberEvent);
            meter.ManufactureNumberEvent += new MeterDelegate(meter_ManufactureNumberEvent);
            meter.DateEvent              += new MeterDelegate(meter_DateEvent);
            meter.PassFailEvent          += new MeterDelegate(meter_PassFailEvent);
            meter.TypeEvent              += new MeterDelegate(meter_TypeEvent);
            meter.MarkEvent              += new MeterDelegate(meter_MarkEvent);

        }
        /// <summary>
        /// A parameterless delegate shared by ProgressBarStep, ProgressBarZero and
        /// factoryWriteButtonTrue.
        /// </summary>
        private delegate void ProgressBarCallBack();
        /// <summary>
        /// Meter events may arrive off the UI thread, so this and the setters below marshal to it
        /// with Invoke before they touch a control.
        /// </summary>
        private void ProgressBarStep(){

            if (factoryProgressBar.InvokeRequired){ 
                ProgressBarCallBack a = new ProgressBarCallBack(ProgressBarStep);
                // Invoke blocks the calling thread until the UI thread has run the step, so the
                // steps keep their order.
                this.Invoke(a);
            }else{
                factoryProgressBar.PerformStep();
            }
        }
        /// <summary>
        /// Sets Value straight to zero rather than stepping, whatever count the bar had reached.
        /// </summary>
        private void ProgressBarZero(){

            if (factoryProgressBar.InvokeRequired){ 
                ProgressBarCallBack a = new ProgressBarCallBack(ProgressBarZero);
                this.Invoke(a);
            }else{
                factoryProgressBar.Value = 0;
            }
        }
        /// <summary>
        /// Called only from meter_MarkEvent, which may run off the UI thread, so it uses the same
        /// Invoke pattern as the progress bar methods.
        /// </summary>
        private void factoryWriteButtonTrue(){

            if (factoryWriteButton.InvokeRequired){ 
                // This reuses the progress bar delegate type because it has the same parameterless
                // signature.
                ProgressBarCallBack a = new ProgressBarCallBack(factoryWriteButtonTrue);
                this.Invoke(a);
            }else{
                 factoryWriteButton.Enabled = true;
            }
        }

        /// <summary>
        /// Example: a write that raises six mark events moves the bar to 1, 2 and so on up to 6.
        /// The mark whose data is "6" then zeros the bar. If no mark with that data arrives, the
        /// bar keeps its count and the button stays disabled.
        /// </summary>
        private void meter_MarkEvent(Object sender, MF232.MeterEventArgs e){
     
            // Each mark event advances the bar by one step (Step = 1, Maximum = 6), so a mark with
            // data "6" ends the factory write; the bar then returns to zero for the next run.
            ProgressBarStep();
            // This is an exact string comparison, so data such as "06" or " 6" still steps the bar
            // but does not end the write.
            if(e.Data == "6"){
                ProgressBarZero();
                // The button is re-enabled only when the window was opened with factory write
                // allowed, so a hidden button never becomes active.
                if(factoryWriteButton.Visible)
                    factoryWriteButtonTrue();
            }

        }
        /// <summary>
        /// Both comparisons are case-sensitive: "meter" or "controller" in lower case matches
        /// neither.
        /// </summary>
        private void meter_TypeEvent(Object sender, MF232.MeterEventArgs e){
            // Any data other than "Controller" or "Meter", "Not Set" included, leaves both buttons
            // as they are; a sync clears both beforehand.
            if(e.Data == "Controller"){
                SetRadioButtonCheck(controllerRadioButton, true);
                SetRadioButtonCheck(meterRadioButton, false);                
            }
            if(e.Data == "Meter"){
                SetRadioButtonCheck(controllerRadioButton, false);
                SetRadioButtonCheck(meterRadioButton, true);                
            }
        }
        /// <summary>
        /// Pass/fail results are subscribed to but ignored in this window.
        /// </summary>
        private void meter_PassFailEvent(Object sender, MF232.MeterEventArgs e){

        }
        /// <summary>
        /// The reply text is shown after a fixed prefix; an empty reply leaves just "Date: ".
        /// </summary>
        private void meter_DateEvent(Object sender, MF232.MeterEventArgs e){
            SetDateDisplay(e.Data);
        }
        /// <summary>
        /// The manufacture number label is hidden by the designer, so this updates text that the
        /// window does not show.
        /// </summary>
        private void meter_ManufactureNumberEvent(Object sender, MF232.MeterEventArgs e){
            SetManufactureNumberDisplay(e.Data);
        }
        private void meter_SerialNumberEvent(Object sender, MF232.MeterEventArgs e){
            SetSerialNumberDisplay(e.Data);
        }
        /// <summary>
        /// After the first update the label reads "Firmware Version: ", replacing the shorter
        /// designer text "Firmware Ver:".
        /// </summary>
        private void meter_VersionNumberEvent(Object sender, MF232.MeterEventArgs e){
            SetFirmwareVersionDisplay(e.Data);
        }


        /// <summary>
        /// Click handlers run on the UI thread, so the progress bar is reset directly here without
        /// Invoke.
        /// </summary>
        private void factoryWriteButton_Click(System.Object sender, System.EventArgs e){

            factoryProgressBar.Value = 0;
            // ToString with no format uses the current culture, so the date text sent depends on
            // the PC's regional settings.
            meter.SendMeter("~DATE", System.DateTime.Now.ToString());
            // The 300 ms pause holds the UI thread between the date send and the factory write
            // command, so the date goes out first on the serial link.
            System.Threading.Thread.Sleep(300);
            // The factory write command carries an empty payload; progress is then reported only
            // through mark events.
            meter.SendMeter("~FCTY", "");
            // The button stays disabled until the final mark event re-enables it, which blocks a
            // second write while one is in progress.
            factoryWriteButton.Enabled = false;
        }

        /// <summary>
        /// Takes the control and the flag so one method can set either type button.
        /// </summary>
        private delegate void RadioButtonCallBack(RadioButton rb, bool flag);

        /// <summary>
        /// The arguments are packed into an object array for Invoke, and the call re-enters this
        /// same method on the UI thread.
        /// </summary>
        void SetRadioButtonCheck(RadioButton rb, bool flag){

            if (rb.InvokeRequired){ 
                RadioButtonCallBack a = new RadioButtonCallBack(this.SetRadioButtonCheck);
                this.Invoke(a, new object[]{rb, flag});
            }else{
                rb.Checked = flag;
            }
        }
        private delegate void FirmwareVersionDisplayCallback(string version);

        /// <summary>
        /// Sync calls this with "" on the UI thread, where it takes the direct branch.
        /// </summary>
        void SetFirmwareVersionDisplay(string version){

            if (firmwareVersionLabel.InvokeRequired){ 
                FirmwareVersionDisplayCallback a = new FirmwareVersionDisplayCallback(this.SetFirmwareVersionDisplay);
                this.Invoke(a, new object[]{version});
            }else{
                firmwareVersionLabel.Text = "Firmware Version: " + version;
            }
        }
        private delegate void SerialNumberDisplayCallback(string serialNumber);

        /// <summary>
        /// Setting Text from code raises no KeyPress, so a value written here stays black until the
        /// user types.
        /// </summary>
        void SetSerialNumberDisplay(string serialNumber){

            if (serialNumberBox.InvokeRequired){ 
                SerialNumberDisplayCallback a = new SerialNumberDisplayCallback(this.SetSerialNumberDisplay);
                this.Invoke(a, new object[]{serialNumber});
            }
            else{
                // Black text marks a value that came from the device, as against crimson, which
                // marks text edited but not yet confirmed.
                serialNumberBox.ForeColor = Color.Black;
                serialNumberBox.Text = serialNumber;
            }
        }
        private delegate void ManufactureNumberDisplayCallback(string manNumber);

        /// <summary>
        /// Uses manufactureNumberLabel only to decide whether Invoke is needed, as each setter
        /// checks its own control.
        /// </summary>
        void SetManufactureNumberDisplay(string manNumber){

            if (manufactureNumberLabel.InvokeRequired){ 
                ManufactureNumberDisplayCallback a = new ManufactureNumberDisplayCallback(this.SetManufactureNumberDisplay);
                this.Invoke(a, new object[]{manNumber});
            }
            else{
                manufactureNumberLabel.Text = "Manufacture Num: " + manNumber;
            }
        }
        private delegate void DateDisplayCallback(string date);

        /// <summary>
        /// Like the other setters, this blocks the calling thread until the UI thread has applied
        /// the text.
        /// </summary>
        void SetDateDisplay(string date){

            if (dateLabel.InvokeRequired){ 
                DateDisplayCallback a = new DateDisplayCallback(this.SetDateDisplay);
                this.Invoke(a, new object[]{date});
            }
            else{
                dateLabel.Text = "Date: " + date;
            }
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes, so the result check below sees the user's
        /// final choice.
        /// </summary>
        private void factoryResetButton_Click(System.Object sender, System.EventArgs e){

            ResetDialogWindow.ResetDialogUI resetDialog;
            resetDialog = new ResetDialogWindow.ResetDialogUI("Press yes to reset all values back to factory values.");
            resetDialog.ShowDialog();
            // Only an explicit Yes sends the restore request; any other result leaves the device
            // unchanged.
            if(resetDialog.DialogResult == DialogResult.Yes){
                // The restore request goes out through ReadMeter with the "Rsfy" code and an empty
                // payload, not through SendMeter.
                meter.ReadMeter("Rsfy", "");
            }
            resetDialog.Close();
            // A modal window is not disposed by Close, so its handle is released here.
            resetDialog.Dispose();
        }

        /// <summary>
        /// This accepts digits, control keys and the sign characters, so backspace and similar keys
        /// still work when it filters input.
        /// </summary>
        public bool IsIntegerDigit(char cf){

            if( char.IsDigit(cf) || char.IsControl(cf) || cf == '+' || cf == '-' )
                return true;
            else
                return false;

        }

        /// <summary>
        /// Enter arrives as '\r' in KeyChar. The text is sent as it stands, and the designer limits
        /// it to 26 characters.
        /// </summary>
        private void serialNumberBox_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e){

            // The serial number is sent only on Enter. The text turns crimson on any key, Enter
            // included, and stays crimson until the device reports a serial number back.
            if(e.KeyChar == '\r')
                meter.SendMeter("~IDSN", serialNumberBox.Text);
            this.serialNumberBox.ForeColor = System.Drawing.Color.Crimson;
        }

        /// <summary>
        /// Whatever the device replies, this clears both check marks right after sending, so for a
        /// moment neither type shows as checked.
        /// </summary>
        private void controllerRadioButton_Click(System.Object sender, System.EventArgs e){
            meter.SendMeter("~TYPE", "Controller");
            // The check marks are cleared instead of set locally; the buttons show the type only
            // once the device reports it back through TypeEvent.
            controllerRadioButton.Checked = false;
            meterRadioButton.Checked = false;
        }

        /// <summary>
        /// Works the same way as controllerRadioButton_Click but sends "Meter".
        /// </summary>
        private void meterRadioButton_Click(System.Object sender, System.EventArgs e){
            meter.SendMeter("~TYPE", "Meter");
            controllerRadioButton.Checked = false;
            meterRadioButton.Checked = false;
        }

        private void radioButton_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e){
            // Set on mouse down and cleared on mouse up, so the flag is true only while a mouse
            // button is held over a type button.
            mouseDown = true;
        }

        private void radioButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){
            mouseDown = false;
        }

        /// <summary>
        /// KeyPress goes to the focused control, so this fires only when the key is pressed with
        /// focus on one of the type buttons.
        /// </summary>
        private void radioButton_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e){
            // Pressing '0' while a mouse button is held on either type button sends "Not Set", a
            // way to clear the type that no visible control offers.
            if( e.KeyChar == '0' && mouseDown ){
                meter.SendMeter("~TYPE", "Not Set");
                controllerRadioButton.Checked = false;
                meterRadioButton.Checked = false;
            }
        }

        /// <summary>
        /// Each click builds a new window and shows it without blocking, so repeated clicks open
        /// several independent windows on the same meter.
        /// </summary>
        private void userToolStripMenuItem_Click(object sender, EventArgs e){
            // A window that fails to open is ignored without a message, so this form stays usable.
            try{
                FactoryUser userWindow = new FactoryUser(meter);
                userWindow.Show();
            }catch(Exception){
            }        
        }


        /// <summary>
        /// Like the other menu handlers, construction or Show errors are caught and dropped, and
        /// nothing opens.
        /// </summary>
        private void tuneToolStripMenuItem_Click(object sender, EventArgs e){
            try{
                FactoryTune tuneWindow = new FactoryTune(meter);
                tuneWindow.Show();

            }catch(Exception){
            }

        }

        /// <summary>
        /// Opens a non-modal calibration window that shares this form's meter.
        /// </summary>
        private void calibrationToolStripMenuItem_Click(object sender, EventArgs e){
            try{
                FactoryCalibration calibrationWindow = new FactoryCalibration(meter);
                calibrationWindow.Show();

            }catch(Exception){
            }
        }

        /// <summary>
        /// Opens a non-modal analog window that shares this form's meter.
        /// </summary>
        private void analogToolStripMenuItem_Click(object sender, EventArgs e){
            try{
                FactoryAnalog analogWindow = new FactoryAnalog(meter);
                analogWindow.Show();

            }catch(Exception){
            }
        }

        private void tempCompToolStripMenuItem_Click(object sender, EventArgs e){
            try{
                // The Temp Comp menu item starts disabled, so this runs only if something enables
                // it.
                FactoryTempComp tempCompWindow = new FactoryTempComp(meter);
                tempCompWindow.Show();

            }catch(Exception){
            }



        }
        /// <summary>
        /// Opens a non-modal settings window that shares this form's meter.
        /// </summary>
        private void factoryToolStripMenuItem_Click(object sender, EventArgs e){
            try{
                FactorySettings factoryWindow = new FactorySettings(meter);
                factoryWindow.Show();

            }catch(Exception){
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the Set* calls below take their direct branches and the radio
        /// buttons can be cleared without Invoke.
        /// </summary>
        private void syncButton_Click(System.Object sender, System.EventArgs e){
            // The displays are cleared first, so a field with no reply stays blank instead of
            // keeping a value from an earlier device.
            controllerRadioButton.Checked = false;
            meterRadioButton.Checked = false;

            SetFirmwareVersionDisplay("");
            SetDateDisplay("");
            SetManufactureNumberDisplay("");
            // Clearing the serial box also turns its text black, which drops any crimson left from
            // an unsent edit.
            SetSerialNumberDisplay("");

            // Each read returns through its event handler; the replies then fill the controls.
            meter.ReadMeter("Type", "");
            // The requests go out one after another with no wait, and each display fills whenever
            // its reply event is raised.
            meter.ReadMeter("Vern", "");
            meter.ReadMeter("Srnm", "");
            meter.ReadMeter("Date", "");
            meter.ReadMeter("Mfgn", "");
        }

        /// <summary>
        /// Removing a handler that is no longer attached does nothing, so a second Dispose call
        /// leaves the meter's events as they are.
        /// </summary>
        protected override void Dispose(bool disposing){
            // Only the designer container is disposed here; the meter belongs to the caller and is
            // left open.
            if (disposing && components != null){
                components.Dispose();
            }
            // The meter outlives this window, so its handlers are taken off; a closed window would
            // otherwise be kept alive and still be called on the meter's thread.
            meter.VersionNumberEvent -= new MeterDelegate(meter_VersionNumberEvent);
            meter.SerialNumberEvent -= new MeterDelegate(meter_SerialNumberEvent);
            meter.ManufactureNumberEvent -= new MeterDelegate(meter_ManufactureNumberEvent);
            meter.DateEvent -= new MeterDelegate(meter_DateEvent);
            meter.PassFailEvent -= new MeterDelegate(meter_PassFailEvent);
            meter.TypeEvent -= new MeterDelegate(meter_TypeEvent);
            meter.MarkEvent -= new MeterDelegate(meter_MarkEvent);
            // Called last, so the meter's handlers are already removed before the form's controls
            // and handle are released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting state that the handlers rely on. The write button, the manufacture
        /// number label and the Temp Comp item start hidden or disabled. The bar has Maximum 6 and
        /// Step 1, the serial box has MaxLength 26, and both type buttons share the same mouse and
        /// key handlers.
        /// </summary>
        private void InitializeComponent(){
            components = new System.ComponentModel.Container();
            this.serialNumberBox = new System.Windows.Forms.TextBox();
            this.factoryWriteButton = new System.Windows.Forms.Button();
            this.controllerRadioButton = new System.Windows.Forms.RadioButton();
            this.meterRadioButton = new System.Windows.Forms.RadioButton();
            this.manufactureNumberLabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.firmwareVersionLabel = new System.Windows.Forms.Label();
            this.serialNumberLabel = new System.Windows.Forms.Label();
            this.factoryResetButton = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.factoryParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tuneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tempCompToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncButton = new System.Windows.Forms.Button();
            this.factoryToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.factoryProgressBar = new System.Windows.Forms.ProgressBar();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialNumberBox
            // 
            this.serialNumberBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.serialNumberBox.Location = new System.Drawing.Point(94, 42);
            this.serialNumberBox.MaxLength = 26;
            this.serialNumberBox.Name = "serialNumberBox";
            this.serialNumberBox.Size = new System.Drawing.Size(145, 20);
            this.serialNumberBox.TabIndex = 1;
            this.serialNumberBox.Text = "serial number";
            this.factoryToolTip.SetToolTip(this.serialNumberBox, "Serial numbers can include numbers and letters.");
            this.serialNumberBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.serialNumberBox_KeyPress);
            // 
            // factoryWriteButton
            // 
            this.factoryWriteButton.Enabled = false;
            this.factoryWriteButton.Location = new System.Drawing.Point(12, 142);
            this.factoryWriteButton.Name = "factoryWriteButton";
            this.factoryWriteButton.Size = new System.Drawing.Size(86, 25);
            this.factoryWriteButton.TabIndex = 18;
            this.factoryWriteButton.Text = "Factory Write";
            this.factoryToolTip.SetToolTip(this.factoryWriteButton, "Writes factory parameters to a save area.");
            this.factoryWriteButton.UseVisualStyleBackColor = true;
            this.factoryWriteButton.Visible = false;
            this.factoryWriteButton.Click += new System.EventHandler(this.factoryWriteButton_Click);
            // 
            // controllerRadioButton
            // 
            this.controllerRadioButton.AutoSize = true;
            this.controllerRadioButton.Location = new System.Drawing.Point(245, 27);
            this.controllerRadioButton.Name = "controllerRadioButton";
            this.controllerRadioButton.Size = new System.Drawing.Size(69, 17);
            this.controllerRadioButton.TabIndex = 19;
            this.controllerRadioButton.Text = "Controller";
            this.factoryToolTip.SetToolTip(this.controllerRadioButton, "Checked if Controller with valve.");
            this.controllerRadioButton.UseVisualStyleBackColor = true;
            this.controllerRadioButton.Click += new System.EventHandler(this.controllerRadioButton_Click);
            this.controllerRadioButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioButton_MouseDown);
            this.controllerRadioButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioButton_KeyPress);
            this.controllerRadioButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButton_MouseUp);
            // 
            // meterRadioButton
            // 
            this.meterRadioButton.AutoSize = true;
            this.meterRadioButton.Location = new System.Drawing.Point(245, 45);
            this.meterRadioButton.Name = "meterRadioButton";
            this.meterRadioButton.Size = new System.Drawing.Size(52, 17);
            this.meterRadioButton.TabIndex = 20;
            this.meterRadioButton.Text = "Meter";
            this.factoryToolTip.SetToolTip(this.meterRadioButton, "Check if meter only, no valve.");
            this.meterRadioButton.UseVisualStyleBackColor = true;
            this.meterRadioButton.Click += new System.EventHandler(this.meterRadioButton_Click);
            this.meterRadioButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioButton_MouseDown);
            this.meterRadioButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioButton_KeyPress);
            this.meterRadioButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButton_MouseUp);
            // 
            // manufactureNumberLabel
            // 
            this.manufactureNumberLabel.AutoSize = true;
            this.manufactureNumberLabel.Location = new System.Drawing.Point(12, 118);
            this.manufactureNumberLabel.Name = "manufactureNumberLabel";
            this.manufactureNumberLabel.Size = new System.Drawing.Size(65, 13);
            this.manufactureNumberLabel.TabIndex = 26;
            this.manufactureNumberLabel.Text = "ManNumber";
            this.factoryToolTip.SetToolTip(this.manufactureNumberLabel, "Internal quality control number.");
            this.manufactureNumberLabel.Visible = false;
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Location = new System.Drawing.Point(12, 95);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(33, 13);
            this.dateLabel.TabIndex = 24;
            this.dateLabel.Text = "Date:";
            this.factoryToolTip.SetToolTip(this.dateLabel, "Calibration date of meter.");
            // 
            // firmwareVersionLabel
            // 
            this.firmwareVersionLabel.AutoSize = true;
            this.firmwareVersionLabel.Location = new System.Drawing.Point(12, 71);
            this.firmwareVersionLabel.Name = "firmwareVersionLabel";
            this.firmwareVersionLabel.Size = new System.Drawing.Size(71, 13);
            this.firmwareVersionLabel.TabIndex = 22;
            this.firmwareVersionLabel.Text = "Firmware Ver:";
            this.factoryToolTip.SetToolTip(this.firmwareVersionLabel, "Firmware version number of meter.");
            // 
            // serialNumberLabel
            // 
            this.serialNumberLabel.AutoSize = true;
            this.serialNumberLabel.Location = new System.Drawing.Point(12, 45);
            this.serialNumberLabel.Name = "serialNumberLabel";
            this.serialNumberLabel.Size = new System.Drawing.Size(76, 13);
            this.serialNumberLabel.TabIndex = 27;
            this.serialNumberLabel.Text = "Serial Number:";
            // 
            // factoryResetButton
            // 
            this.factoryResetButton.Location = new System.Drawing.Point(134, 143);
            this.factoryResetButton.Name = "factoryResetButton";
            this.factoryResetButton.Size = new System.Drawing.Size(71, 23);
            this.factoryResetButton.TabIndex = 28;
            this.factoryResetButton.Text = "Reset All";
            this.factoryToolTip.SetToolTip(this.factoryResetButton, "Reads from a save area and reset all values to factory values.");
            this.factoryResetButton.UseVisualStyleBackColor = true;
            this.factoryResetButton.Click += new System.EventHandler(this.factoryResetButton_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.factoryParametersToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(321, 24);
            this.menuStrip1.TabIndex = 29;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // factoryParametersToolStripMenuItem
            // 
            this.factoryParametersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userToolStripMenuItem,
            this.tuneToolStripMenuItem,
            this.calibrationToolStripMenuItem,
            this.analogToolStripMenuItem,
            this.tempCompToolStripMenuItem,
            this.factoryToolStripMenuItem});
            this.factoryParametersToolStripMenuItem.Name = "factoryParametersToolStripMenuItem";
            this.factoryParametersToolStripMenuItem.Size = new System.Drawing.Size(120, 20);
            this.factoryParametersToolStripMenuItem.Text = "Factory Parameters";
            // 
            // userToolStripMenuItem
            // 
            this.userToolStripMenuItem.Name = "userToolStripMenuItem";
            this.userToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.userToolStripMenuItem.Text = "User";
            this.userToolStripMenuItem.ToolTipText = "Factory user parameters.";
            this.userToolStripMenuItem.Click += new System.EventHandler(this.userToolStripMenuItem_Click);
            // 
            // tuneToolStripMenuItem
            // 
            this.tuneToolStripMenuItem.Name = "tuneToolStripMenuItem";
            this.tuneToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.tuneToolStripMenuItem.Text = "Tune";
            this.tuneToolStripMenuItem.ToolTipText = "Factory tuning parameters.";
            this.tuneToolStripMenuItem.Click += new System.EventHandler(this.tuneToolStripMenuItem_Click);
            // 
            // calibrationToolStripMenuItem
            // 
            this.calibrationToolStripMenuItem.Name = "calibrationToolStripMenuItem";
            this.calibrationToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.calibrationToolStripMenuItem.Text = "Calibration";
            this.calibrationToolStripMenuItem.ToolTipText = "Factory flow calibration parameters.";
            this.calibrationToolStripMenuItem.Click += new System.EventHandler(this.calibrationToolStripMenuItem_Click);
            // 
            // analogToolStripMenuItem
            // 
            this.analogToolStripMenuItem.Name = "analogToolStripMenuItem";
            this.analogToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.analogToolStripMenuItem.Text = "Analog";
            this.analogToolStripMenuItem.ToolTipText = "Factory analog parameters.";
            this.analogToolStripMenuItem.Click += new System.EventHandler(this.analogToolStripMenuItem_Click);
            // 
            // tempCompToolStripMenuItem
            // 
            this.tempCompToolStripMenuItem.Enabled = false;
            this.tempCompToolStripMenuItem.Name = "tempCompToolStripMenuItem";
            this.tempCompToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.tempCompToolStripMenuItem.Text = "Temp Comp";
            this.tempCompToolStripMenuItem.ToolTipText = "Factory temperature compensation parameters.";
            this.tempCompToolStripMenuItem.Click += new System.EventHandler(this.tempCompToolStripMenuItem_Click);
            // 
            // factoryToolStripMenuItem
            // 
            this.factoryToolStripMenuItem.Name = "factoryToolStripMenuItem";
            this.factoryToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.factoryToolStripMenuItem.Text = "Factory";
            this.factoryToolStripMenuItem.ToolTipText = "Factory factory parameters.";
            this.factoryToolStripMenuItem.Click += new System.EventHandler(this.factoryToolStripMenuItem_Click);
            // 
            // syncButton
            // 
            this.syncButton.Location = new System.Drawing.Point(245, 142);
            this.syncButton.Name = "syncButton";
            this.syncButton.Size = new System.Drawing.Size(58, 24);
            this.syncButton.TabIndex = 30;
            this.syncButton.Text = "Sync";
            this.factoryToolTip.SetToolTip(this.syncButton, "Read factory ID values from meter.");
            this.syncButton.UseVisualStyleBackColor = true;
            this.syncButton.Click += new System.EventHandler(this.syncButton_Click);
            // 
            // factoryToolTip
            // 
            this.factoryToolTip.ToolTipTitle = "Factory Help";
            // 
            // factoryProgressBar
            // 
            this.factoryProgressBar.Location = new System.Drawing.Point(14, 177);
            this.factoryProgressBar.Maximum = 6;
            this.factoryProgressBar.Name = "factoryProgressBar";
            this.factoryProgressBar.Size = new System.Drawing.Size(288, 15);
            this.factoryProgressBar.Step = 1;
            this.factoryProgressBar.TabIndex = 31;
            // 
            // Factory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 198);
            this.Controls.Add(this.factoryProgressBar);
            this.Controls.Add(this.syncButton);
            this.Controls.Add(this.factoryResetButton);
            this.Controls.Add(this.serialNumberLabel);
            this.Controls.Add(this.manufactureNumberLabel);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.firmwareVersionLabel);
            this.Controls.Add(this.meterRadioButton);
            this.Controls.Add(this.controllerRadioButton);
            this.Controls.Add(this.factoryWriteButton);
            this.Controls.Add(this.serialNumberBox);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Factory";
            this.Text = "Factory Settings";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
