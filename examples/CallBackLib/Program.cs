// Example of CallBackLib: a worker thread changes a label, a text box and a button of the window
// through the four setters.
using System;
using System.Threading;
using System.Windows.Forms;

namespace CallBackLibExample
{
    class ExampleForm : Form
    {
        private Label label = new Label();
        private TextBox textBox = new TextBox();
        private Button button = new Button();
        private CallBackLib.CallBackLib callBack = new CallBackLib.CallBackLib();

        public ExampleForm()
        {
            Text = "CallBackLib example";
            label.Location = new System.Drawing.Point(12, 12);
            label.Size = new System.Drawing.Size(200, 20);
            textBox.Location = new System.Drawing.Point(12, 40);
            button.Location = new System.Drawing.Point(12, 70);
            button.Text = "Button";
            Controls.AddRange(new Control[] { label, textBox, button });
            Shown += (s, e) => new Thread(Work) { IsBackground = true }.Start();
        }

        private void Work()
        {
            for (int step = 1; step <= 5; step++)
            {
                callBack.SetLabelText(label, "Worker step " + step);
                callBack.SetBoxText(textBox, step.ToString());
                callBack.SetTextBoxEnable(textBox, step % 2 == 0);
                callBack.SetButtonEnable(button, step % 2 == 1);
                Thread.Sleep(1000);
            }
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
