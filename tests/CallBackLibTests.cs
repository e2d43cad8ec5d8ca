/*
 * Checks that the CallBackLib setters, called from a worker thread, change a label, a text box and
 * a button that belong to a form running on its own UI thread through Ui.
 */
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class CallBackLibTests
    {
        [Fact]
        public void SettersChangeControlsFromAWorkerThread()
        {
            Label label = new Label();
            TextBox box = new TextBox();
            Button button = new Button();
            using (Ui ui = new Ui(() =>
            {
                Form form = new Form();
                box.Top = 30;
                button.Top = 60;
                form.Controls.AddRange(new Control[] { label, box, button });
                return form;
            }))
            {
                // Turning the box crimson first lets the later colour check show that setting the
                // box text also puts its fore colour back to black.
                ui.Do(() => box.ForeColor = System.Drawing.Color.Crimson);
                CallBackLib.CallBackLib callBack = new CallBackLib.CallBackLib();
                Thread worker = new Thread(() =>
                {
                    callBack.SetLabelText(label, "from the worker");
                    callBack.SetBoxText(box, "42");
                    callBack.SetTextBoxEnable(box, false);
                    callBack.SetButtonEnable(button, false);
                });
                worker.Start();
                // A setter that never returned would leave the worker running; the ten-second Join
                // turns that into a failed test instead of a hang.
                Assert.True(worker.Join(10000));
                Assert.Equal("from the worker", ui.Text(label));
                Assert.Equal("42", ui.Text(box));
                Assert.Equal(System.Drawing.Color.Black, ui.Do(() => box.ForeColor));
                Assert.False(ui.Do(() => box.Enabled));
                Assert.False(ui.Do(() => button.Enabled));
            }
        }
    }
}
