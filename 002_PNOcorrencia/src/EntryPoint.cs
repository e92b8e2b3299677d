/*
 * Configures the application's title, name and module, then runs it with MainForm as its main
 * window.
 */
using System;
using WK.Windows.Forms;
using WK.Radar.Windows;
using WK.Radar;

namespace PNOcorrencia
{
    public class EntryPoint
    {
        [STAThread]
        public static void Main()
        {
            RadarWinApp app = new RadarWinApp();
            app.Titulo = "Ocorrências";
            app.Nome = "Ocorrências";

            RadarInstance.Modulo = Modulo.RadarPonto;

            app.Run(typeof(MainForm));
        }
    }
}
