namespace WinAppConfigAdmin
{
	// placeholder, being written
	public class IwinMarketSettings : System.Windows.Forms.Form
	{
	}
}
