using System;
using System.Windows.Forms;

namespace Manual_Calibration
{
    /// <summary>
    /// Asks for the name of the port the meter is on. SmartTrak2 reads portName after OK.
    /// </summary>
    public class PortDialogBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null until OK is pressed. Read it only after ShowDialog returned OK.
        /// </summary>
        public string portName;

        public PortDialogBox()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog and makes ShowDialog return OK.
            portName = portNameBox.Text;
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label portNameLabel;
        private System.Windows.Forms.TextBox portNameBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        private void InitializeComponent()
        {
            this.portNameLabel = new System.Windows.Forms.Label();
            this.portNameBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // portNameLabel
            // 
            this.portNameLabel.AutoSize = true;
            this.portNameLabel.Location = new System.Drawing.Point(12, 15);
            this.portNameLabel.Name = "portNameLabel";
            this.portNameLabel.Text = "Port";
            // 
            // portNameBox
            // 
            this.portNameBox.Location = new System.Drawing.Point(60, 12);
            this.portNameBox.Name = "portNameBox";
            this.portNameBox.Size = new System.Drawing.Size(150, 20);
            this.portNameBox.TabIndex = 0;
            this.portNameBox.Text = "COM1";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(54, 44);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(135, 44);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // PortDialogBox
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(224, 78);
            this.Controls.Add(this.portNameLabel);
            this.Controls.Add(this.portNameBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PortDialogBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ComPort";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
