/*
 * Configures a Radar Windows app with a display name and the Ponto module, then runs MainForm.
 */
using System;

using WK.Radar;
using WK.Radar.Windows;

namespace PNRepSinc
{
  public sealed class EntryPoint
  {
    [STAThread()]
    public static void Main()
    {
      RadarWinApp app = new RadarWinApp();
      app.Nome = "Sincronização de REPs";
      RadarInstance.Modulo = Modulo.Ponto;
      app.Run(typeof(MainForm));
    }
  }
}
