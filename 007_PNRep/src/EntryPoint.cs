using System;
using WK.Radar;
using WK.Radar.Windows;
using WK.Windows;
using System.Collections;
using WK.Windows.Forms;
using WK.Radar.Biz;
using WK.Radar.Ponto.Biz;
using WK.Radar.Integracao.Radar;
using WK.Radar.Ponto.Objetos.REPs;

namespace PNRep
{
	public class EntryPoint
	{
		[STAThread]
		public static void Main()
		{
			// Cria a instância da aplicação WinApp.
			RadarWinApp app = new RadarWinApp();
			
			// Altera os valores que serão mostrados na tela inicial e na mensagem de erro.
			app.Titulo = "REPs";
			app.Nome = "REPs";
			RadarInstance.Modulo = Modulo.PNRep;
						
			// Executa a aplicação apartir da tela principal MainForm.
			app.Run(typeof(MainForm));
		}
	}
	
	[RegistroType(typeof(Rep))]
	internal sealed class RepRegistroEditor: RadarRegistroEditor
	{
		private RepBiz repBiz;
		
		internal RepBiz RepBiz
		{
			get { return repBiz ?? (repBiz = new RepBiz(RadarInstance.EmpresaAtual)); }
		}

		#region Construtor
		
		// As listas devem ser sincronizadas, quando forem utilizadas como DataSource.
		private ArrayList list = new ArrayList();
		
		public RepRegistroEditor()
		{
			// Delegates, somente no RunTime.
			if (!this.DesignMode)
			{
				RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
				this.GravaRegistros += OnGravaRegistros;
				this.RegistrosGravados += OnRegistrosGravados;
			}
		}
		
		#endregion

		#region Destrutor

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				RadarInstance.InicializouEmpresa -= OnInicializouEmpresa;
				this.GravaRegistros -= OnGravaRegistros;
				this.RegistrosGravados -= OnRegistrosGravados;
			}
			
			base.Dispose(disposing);
		}

		#endregion
		
		#region Eventos delegate
		
		//! Atualiza bizs com a empresa inicializada e carrega os registros do banco
		/*! Essas ações devem ser feitas apenas quando existe uma empresa inicializada, que não ocorre só com o uso da janela. 
		    Motivo: no PNeF, por exemplo, a tela de login não é aberta. */
		private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
		{
			if (repBiz != null)
			{
				repBiz.Empresa = e.Empresa;
			}
			
			// Clear and refill go through the synchronized wrapper because the same list is
			// exposed as DataSource through the wrapper.
			ArrayList sincronizada = ArrayList.Synchronized(list);
			sincronizada.Clear();
			
			sincronizada.AddRange(this.RepBiz.Busca());
		}

		public override object DataSource
		{
			get { return ArrayList.Synchronized(list); }
		}
		
		//! GravaRegistros dispara quando o botão Apply da toolBar é clicado.
		private void OnGravaRegistros(object sender, RegistroEventArgs e)
		{
			RegistroCollection registrosNovos = new RegistroCollection();
			object[] editados = e.Registros.GetEditados();
			object[] iniciais = e.Registros.GetIniciais();
			
			// Assumes the edited and initial arrays have the same length and order; pair i is the
			// same entry before and after editing.
			for (int i = 0; i < editados.Length; i++)
			{
				Rep rep = (Rep)editados[i];
				// Grava takes the entry by ref and can replace it, so the saved instance, not the
				// edited one, is paired with its initial value.
				this.RepBiz.Grava(ref rep);
				registrosNovos.Add(new Registro(iniciais[i], rep));
			}
			
			// The event's records are replaced so that RegistrosGravados receives the saved
			// entries.
			e.Registros.Clear();
			e.Registros.AddRange(registrosNovos);
		}
		
		//! Atualiza a lista de registros sincronizada de acordo com os editados não persistidos no banco.
		private void OnRegistrosGravados(object sender, RegistroEventArgs e)
		{
			ArrayList sincronizada = ArrayList.Synchronized(list);
			
			foreach (Registro registro in e.Registros)
			{
				Rep repInicial = (Rep)registro.Inicial;
				Rep repEditado = (Rep)registro.Editado;
				
				// An initial Id of zero marks an entry that did not exist before saving: it is
				// appended and logged as an inclusion.
				if (repInicial.Id == 0)
				{
					sincronizada.Add(registro.Editado);
					
					LogInclusao(repEditado.GetHashCode(), RadarLog.TipoProcessoLog.Rep, LogPNBiz.CriaMensagem(repEditado,string.Format("({0}) ",repEditado.Id)));
				}
				else
				{
					// Lookup uses the initial instance; if it is no longer in the list, the entry
					// is neither replaced nor logged.
					int i = sincronizada.IndexOf(registro.Inicial);
					if (i != -1)
					{
						sincronizada[i] = registro.Editado;
					
						MessageDePara mensagemDePara = LogPNBiz.CriaMensagemDePara(repInicial, repEditado,string.Format("({0}) ",repEditado.Id));
						
						// The before and after log lines are written only when some value actually
						// changed.
						if (mensagemDePara.RegistroFoiAlterado())
						{
							AlteracaoDe(repInicial.GetHashCode(), RadarLog.TipoProcessoLog.Rep, mensagemDePara.De);
							AlteracaoPara(repEditado.GetHashCode(), RadarLog.TipoProcessoLog.Rep, mensagemDePara.Para);
						}
					}
				}
			}
		}
		#endregion
	}
}
