/*
 * Starts the desktop app: names it, sets RadarInstance.Modulo to Modulo.PontoEletronico, then runs
 * MainForm.
 */
using System;
using WK;
using WK.Radar;
using WK.Radar.Windows;

namespace PNExcedente
{
	public sealed class EntryPoint
	{
		[STAThread]
		public static void Main()
		{
			RadarWinApp app = new RadarWinApp();
			app.Nome = "Horas Extras Diferenciadas";
			RadarInstance.Modulo = Modulo.PontoEletronico;

			app.Run(typeof(MainForm));
		}
	}
}
