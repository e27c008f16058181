using System.Windows.Forms;

namespace WinAppConfigAdmin
{
    public partial class IwinExchange : UserControl
    {
        private string _strExchangeName;

        public IwinExchange()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting it checks rdbDMA (true) or rdbOneTouch (false); reading it tells whether
        /// rdbDMA is checked.
        /// </summary>
        public bool bDMA
        {
            set
            {
                rdbDMA.Checked = value; rdbOneTouch.Checked = !value;
            }
            get
            {
                return rdbDMA.Checked;
            }
        }

        public string strExchangeName
        {
            set
            {
                _strExchangeName = value;
                lblExch.Text = value;
            }
            get
            {
                return _strExchangeName;
            }
        }
       
    }
}
