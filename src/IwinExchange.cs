using System.Windows.Forms;

namespace WinAppConfigAdmin
{
    public partial class IwinExchange : UserControl
    {
        private bool _bDMA;
        private string _strExchangeName;

        public IwinExchange()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the flag; setting it checks neither radio button, and nothing in this
        /// control reads it back.
        /// </summary>
        public bool bDMA
        {
            set
            {
                _bDMA = value;
            }
            get
            {
                return _bDMA;
            }
        }

        public string strExchangeName
        {
            set
            {
                _strExchangeName = value;
            }
            get
            {
                return _strExchangeName;
            }
        }
       
    }
}
