/*
 * Registro editor for Rep records that keeps an in-memory list of REPs for the current company.
 * Each company initialization repoints any existing business objects and refills the list from
 * RepBiz.Busca, which DataSource exposes through a synchronized wrapper. The constructor
 * subscribes to that event and Dispose unsubscribes.
 */
using System.Collections;
using System.Windows.Forms;

using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Radar.Windows;
using WK.Windows.Forms;

namespace PNRepSinc
{
  [RegistroType(typeof(Rep))]
  sealed class RepSincRegistroEditor : WK.Radar.Windows.RadarRegistroEditor
  {
    RepBiz repBiz;
    LogBiz logBiz;
    FuncionarioBiz funcionarioBiz;

    /// <summary>
    /// Created on first access for the current company; later company changes reach it through
    /// OnInicializouEmpresa.
    /// </summary>
    internal RepBiz RepBiz
    {
      get { return repBiz ?? (repBiz = new RepBiz(RadarInstance.EmpresaAtual)); }
    }

    internal LogBiz LogBiz
    {
      get { return logBiz ?? (logBiz = new LogBiz(RadarInstance.EmpresaAtual)); }
    }

    internal FuncionarioBiz FuncionarioBiz
    {
      get { return funcionarioBiz ?? (funcionarioBiz = new FuncionarioBiz(RadarInstance.EmpresaAtual)); }
    }
    #region Membros

    private readonly ArrayList list = new ArrayList();
    public override object DataSource
    {
      get
      {
        // Each get returns a fresh synchronized wrapper over the same list, so callers see later
        // refills.
        return ArrayList.Synchronized(list);
      }
    }
    #endregion

    #region Construtores
    public RepSincRegistroEditor()
    {
      // Skipped in the designer, so no static event subscription happens there.
      if (DesignMode)
        return;

      RadarInstance.InicializouEmpresa += this.OnInicializouEmpresa;
    }
    #endregion

    #region Métodos de eventos
    void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
    {
      // Only objects already created are updated; a null one picks up the new company on first
      // access.
      if (repBiz != null)
        repBiz.Empresa = e.Empresa;
      if (logBiz != null)
        logBiz.Empresa = e.Empresa;
      if (funcionarioBiz != null)
        funcionarioBiz.Empresa = e.Empresa;
      ArrayList sincronizada = ArrayList.Synchronized(list);
      sincronizada.Clear();
      sincronizada.AddRange(RepBiz.Busca());
    }
    #endregion
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        WK.Radar.RadarInstance.InicializouEmpresa -= this.OnInicializouEmpresa;
      }

      base.Dispose(disposing);
    }
  }
}
