/*
 * Starts the desktop application by creating the app object, naming it, selecting the Ponto module
 * globally, and then running it with MainForm as the main form.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using WK;
using WK.Windows.Forms;
using WK.Radar;
using WK.Radar.Objetos;
using WK.Radar.Windows;
using WK.Radar.Biz;
using WK.Radar.Ponto.Biz;

namespace PNInteg
{
	/// <summary>
	/// Summary description for EntryPoint.
	/// </summary>
	public sealed class EntryPoint
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for clipboard, drag-and-drop and COM
		/// dialogs.
		/// </summary>
		[STAThread]public static void Main()
		{
			RadarWinApp winApp = new RadarWinApp();
			winApp.Nome = "Integração";
			WK.Radar.RadarInstance.Modulo = WK.Radar.Modulo.Ponto;
			winApp.Run(typeof(MainForm));
		}
	}
}
