/*
 * Configures the desktop application's title and name, selects the Ponto module and runs MainForm
 * on an STA thread.
 */
using System;
using System.Windows.Forms;
using WK.Radar;
using WK.Radar.Windows;

namespace PNPremio
{
    public class EntryPoint
    {
        [STAThread]
        public static void Main()
        {
            var winApp = new RadarWinApp();
            winApp.Titulo = "Calcula Premio Assiduidade";
            winApp.Nome = "Calcula Premio Assiduidade";
            RadarInstance.Modulo = Modulo.Ponto;
            winApp.Run(typeof(MainForm));
        }
    }
}
