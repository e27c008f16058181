namespace WinAppConfigAdmin
{
	// placeholder, being written
	public class frmRecoveryConfig : System.Windows.Forms.Form
	{
	}
}
