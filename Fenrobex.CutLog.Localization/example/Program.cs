using System;
using System.Windows.Forms;
using Fenrobex.CutLog.Localization;

namespace LocalizationExample
{
	static class Program
	{
		/// <summary>
		/// Shows the form in the language given as the first argument (hu-HU, en-GB); none keeps the machine's.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length > 0)
			{
				ResourceString.SetLanguage(args[0]);
			}
			Application.Run(new MainForm());
		}
	}
}
