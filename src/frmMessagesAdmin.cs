namespace WinAppConfigAdmin
{
	// placeholder, being written
	public class frmMessagesAdmin : System.Windows.Forms.Form
	{
	}
}
