using FentaVia.MF232Comm;

namespace Factory
{
	/// <summary>
	/// Factory temperature compensation window. Its menu item stays disabled: MeterParameters
	/// marks temperature compensation as not yet defined.
	/// </summary>
	public class FactoryTempComp : System.Windows.Forms.Form
	{
		private FentaVia.MF232Comm.Meter meter;

		public FactoryTempComp(FentaVia.MF232Comm.Meter ccm)
		{
			meter = ccm;
			this.Text = "FactoryTempComp";
		}
	}
}
