namespace WinAppConfigAdmin
{
	// placeholder, being written
	public class Form1 : System.Windows.Forms.Form
	{
	}
}
