/*
 * Sets up the RadarWinApp title, name and Ponto module, then runs MainForm as the main window.
 */
using System;
using WK.Radar;
using WK.Radar.Windows;
using WK.Windows;

namespace PNCalc
{
	public class EntryPoint
	{
		[STAThread]
		public static void Main()
		{
			RadarWinApp app = new RadarWinApp();
			app.Titulo = "Apurações";
			app.Nome = "Apurações";
			RadarInstance.Modulo = WK.Radar.Modulo.Ponto;
			app.Run(typeof(MainForm));
		}
	}
}
