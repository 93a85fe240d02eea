using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("Tests")]

namespace CytaVo
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(StartCulture());
			Application.EnableVisualStyles();
			Application.Run(new Main_Window());
		}

		/// <summary>
		/// The language the chooser wrote, or English when it has not written one ("error") or
		/// names one without a language table: every window reads its texts from that table.
		/// </summary>
		internal static string StartCulture()
		{
			string culture = new CStreamReader().ReadCulture();
			return (typeof(Program).Assembly.GetManifestResourceInfo("CytaVo." + culture + ".resources") == null) ? "en" : culture;
		}
	}
}
