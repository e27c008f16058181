/*
 * Edits a DMA flag for each of seven iWin segment controls. On open it connects and copies the
 * flags from the database into the controls. Save copies them back into the shared clsSQLCommon
 * and stores them. Update Online sends each control's flag, its segment id and the group and
 * dealer fields one control at a time.
 */
using System;
using System.Windows.Forms;

namespace WinAppConfigAdmin
{
    public partial class IwinMarketSettings : Form
    {
        /// <summary>
        /// One instance serves every handler. It is the object that is connected on load, then
        /// filled and read by Save.
        /// </summary>
        clsSQLCommon objSql = new clsSQLCommon();
        private string sMsgCaption = "User Segment Mapping";

        public IwinMarketSettings()
        {
            InitializeComponent();
        }

        private void IwinMarketSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // When no connection is made, the controls keep their designer defaults.
                if (frmGatewayDBSetings.fnEstablishConnection(objSql) == false)
                    return;
                // GetIwinMarketDetails shows its own message when it fails.
                if (objSql.GetIwinMarketDetails())
                {
                    ctlNSEEQ.bDMA = objSql.bNSEEQ_DMA;
                    ctlNSEDERV.bDMA = objSql.bNSEDERV_DMA;
                    ctlBSEEQ.bDMA = objSql.bBSEEQ_DMA;
                    ctlBSEDERV.bDMA = objSql.bBSEDERV_DMA;
                    ctlMCX.bDMA = objSql.bMCX_DMA;
                    ctlNCDEX.bDMA = objSql.bNCDEX_DMA;
                    ctlMCXSX.bDMA = objSql.bMCXSX_DMA;
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, sMsgCaption); }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The flags must be copied into objSql before UpdateIwinMarketDetails, which works
            // from these fields.
            objSql.bNSEEQ_DMA = ctlNSEEQ.bDMA;
            objSql.bNSEDERV_DMA = ctlNSEDERV.bDMA;
            objSql.bBSEEQ_DMA = ctlBSEEQ.bDMA;
            objSql.bBSEDERV_DMA = ctlBSEDERV.bDMA;
            objSql.bMCX_DMA = ctlMCX.bDMA;
            objSql.bNCDEX_DMA = ctlNCDEX.bDMA;
            objSql.bMCXSX_DMA = ctlMCXSX.bDMA;
            // UpdateIwinMarketDetails shows its own message when it fails.
            if (objSql.UpdateIwinMarketDetails())
                MessageBox.Show("Updation Done Successfully", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        private void btnUpdateOnline_Click(object sender, EventArgs e)
        {
            // Each control's Tag holds its segment id; every send reports whether it was sent.
            foreach (IwinExchange ctlExchange in new IwinExchange[] { ctlNSEEQ, ctlNSEDERV, ctlBSEEQ, ctlBSEDERV, ctlMCX, ctlNCDEX, ctlMCXSX })
            {
                // The Tag strings are set in the designer. The three text boxes are sent as typed,
                // without checks.
                objSql.UpdateIwinDetailsOnline(ctlExchange.Tag.ToString(), ctlExchange.bDMA, txtGroupId.Text, txtDealerId.Text, txtDealerCode.Text);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
