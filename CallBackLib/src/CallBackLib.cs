/*
 * Lets code on any thread set the text or enabled state of WinForms controls. Each public method
 * checks InvokeRequired. When called from a thread other than the one that owns the control, it
 * wraps itself in a matching private delegate and passes that to the control's Invoke, so the
 * assignment runs on the owning thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallBackLib {
    public class CallBackLib {

        /// <summary>
        /// These delegate signatures match the public methods one to one, so each method can hand
        /// itself to Control.Invoke with the same argument array.
        /// </summary>
        private delegate void SetLabelTextCallBack(Label label, String text);
        private delegate void SetBoxTextCallBack(TextBox tb, String text);
        private delegate void SetTextBoxEnableCallback(TextBox tb, bool flag);
        private delegate void SetButtonEnableCallback(Button tb, bool flag);

        public void SetLabelText(System.Windows.Forms.Label label, String text) {
            //其它线程修改Label控件
            if(label.InvokeRequired) {
                SetLabelTextCallBack Regetinfo = new SetLabelTextCallBack(SetLabelText);
                // Invoke blocks the caller until the owning thread runs the callback, and on that
                // thread InvokeRequired is false, so the re-entry takes the else branch.
                label.Invoke(Regetinfo, new object[] { label, text });
            } else label.Text = text;
        }

        public void SetBoxText(TextBox tb, String text) {
            //其它线程修改textbox控件
            if(tb.InvokeRequired) {
                SetBoxTextCallBack Regetinfo = new SetBoxTextCallBack(SetBoxText);
                tb.Invoke(Regetinfo, new object[] { tb, text });
            } else {
                tb.ForeColor = Color.Black;
                tb.Text = text;
            }
        }

        public void SetTextBoxEnable(TextBox tb, bool flag) {
            if(tb.InvokeRequired) {
                SetTextBoxEnableCallback Regetinfo = new SetTextBoxEnableCallback(SetTextBoxEnable);
                tb.Invoke(Regetinfo, new object[] { tb, flag });
            } else tb.Enabled = flag;
        }

        public void SetButtonEnable(Button tb, bool flag) {
            if(tb.InvokeRequired) {
                SetButtonEnableCallback Regetinfo = new SetButtonEnableCallback(SetButtonEnable);
                tb.Invoke(Regetinfo, new object[] { tb, flag });
            } else tb.Enabled = flag;
        }
    }
}
