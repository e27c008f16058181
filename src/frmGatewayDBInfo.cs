namespace WinAppConfigAdmin
{
	// placeholder, being written
	public class frmGatewayDBInfo : System.Windows.Forms.Form
	{
	}
}
