namespace WinAppConfigAdmin
{
	// placeholder, being written
	public class frmGatewayDBSetings : System.Windows.Forms.Form
	{
	}
}
