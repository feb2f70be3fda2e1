using System;
using System.Windows.Forms;
using Fenrobex.CutLog.Localization;

namespace LocalizationExample
{
	public partial class MainForm : Form
	{
		public MainForm()
		{
			InitializeComponent();
		}

		private void cutButton_Click(object sender, EventArgs e)
		{
			ResourceString rs = ResourceString.GetInstance();
			rs.WarningMessage(3);
			rs.ErrorMessage(3);
			rs.InfoMessage(3);
		}
	}
}
