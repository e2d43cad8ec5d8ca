using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The windows share one display and Application.OpenForms, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class StandIn
    {
        /// <summary>Starts a fresh meter stand-in on a free port and returns its port name.</summary>
        public static string Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Thread server = new Thread(() => MeterStandIn.Program.Main(new[] { port.ToString() }));
            server.IsBackground = true;
            server.Start();
            Thread.Sleep(200);
            return "127.0.0.1:" + port;
        }
    }

    /// <summary>Runs a window on its own UI thread and reaches its controls from the test.</summary>
    sealed class Ui : IDisposable
    {
        public readonly Form Form;
        private readonly Thread thread;

        public Ui(Func<Form> create)
        {
            Form form = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                form = create();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(20000), "window did not show");
            Form = form;
        }

        public T Do<T>(Func<T> f) { return (T)Form.Invoke(f); }

        public void Do(Action a) { Form.Invoke(a); }

        /// <summary>Starts an action that opens a modal window and so does not return at once.</summary>
        public void Start(Action a) { Form.BeginInvoke(a); }

        public string Text(Control c) { return Do(() => c.Text); }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static void Until(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 30000)
                    throw new TimeoutException("waited for " + what);
                Thread.Sleep(20);
            }
        }

        public T Wait<T>() where T : Form
        {
            T found = null;
            Until(() => (found = Do(() => Application.OpenForms.OfType<T>().FirstOrDefault())) != null, typeof(T).Name);
            return found;
        }

        /// <summary>Raises a key press as typing it would; returns whether the key was refused.</summary>
        public bool Key(Control c, char key)
        {
            return Do(() =>
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
                return e.Handled;
            });
        }

        /// <summary>Waits until the box shows the text no longer crimson, as confirmed by the meter.</summary>
        public void Confirmed(TextBox box, string text)
        {
            Until(() => Do(() => box.Text == text && box.ForeColor != System.Drawing.Color.Crimson), box.Name + " = " + text);
        }

        public void Dispose()
        {
            // The windows it opened close with it, so a later test does not find them.
            try { Do(() => { foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close(); }); }
            catch (Exception) { }
            thread.Join(10000);
        }
    }
}
