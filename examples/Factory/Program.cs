// Example of the Factory windows library: opens the meter on the port named on the command line
// (for the meter stand-in, its host:port) and runs the Factory window on it.
using System;
using System.Windows.Forms;
using FentaVia.MF232Comm;

namespace FactoryExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            using (Meter meter = new Meter())
            {
                meter.Open(args[0]);
                Application.Run(new Factory.Factory(meter, true));
            }
        }
    }
}
