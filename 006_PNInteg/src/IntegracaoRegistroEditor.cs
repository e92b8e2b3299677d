using System.Collections;
using System.Windows.Forms;
using WK;
using WK.Remoting;
using WK.Windows.Forms;
using WK.Radar;
using WK.Radar.Objetos;
using WK.Radar.Windows;
using WK.Radar.Biz;
using WK.Radar.Ponto.Biz;

namespace PNInteg
{
	[RegistroType(typeof(Calculo))]
	internal sealed class IntegracaoRegistroEditor : RadarRegistroEditor
	{
		private CalculoBiz bizCalculo;
		/// <summary>
		/// Propriedade de acesso à BizClass <see cref="CalculoBiz"/>.
		/// </summary>
		internal CalculoBiz CalculoBiz
		{
			get { return bizCalculo ?? (bizCalculo = new CalculoBiz(RadarInstance.EmpresaAtual)); }
		}
		
		private IntegracaoFolhaBiz bizIntegracao;
		/// <summary>
		/// Propriedade de acesso à BizClass <see cref="IntegracaoFolhaBiz"/>.
		/// </summary>
		internal IntegracaoFolhaBiz IntegracaoBiz
		{
			get { return bizIntegracao ?? (bizIntegracao = new IntegracaoFolhaBiz(RadarInstance.EmpresaAtual)); }
		}

		/// <summary>
		/// Construtor.
		/// </summary>
		public IntegracaoRegistroEditor()
		{
			// Events are hooked only at run time, and Dispose unhooks them so the static company
			// event does not keep this editor alive.
			if (!DesignMode)
			{
				RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
				GravaRegistros += OnGravaRegistros;
				RegistrosGravados += OnRegistrosGravados;
				ExcluiRegistros += OnExcluiRegistros;
				RegistrosExcluidos += OnRegistrosExcluidos;
			}
		}

		/// <summary>
		/// Faz a liberação dos recursos consumidos pela classe.
		/// </summary>
		/// <param name="disposing"><c>True</c> se recursos gerenciados e não gerenciados devem ser liberados, <c>False</c> caso contrário.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				RadarInstance.InicializouEmpresa -= OnInicializouEmpresa;
				GravaRegistros -= OnGravaRegistros;
				RegistrosGravados -= OnRegistrosGravados;
				ExcluiRegistros -= OnExcluiRegistros;
				RegistrosExcluidos -= OnRegistrosExcluidos;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Atualiza a empresa, quando o campo <see cref="RadarInstance.EmpresaAtual"/> mudar.
		/// </summary>
		/// <param name="sender">Instância da classe que disparou o evento.</param>
		/// <param name="e">Argumentos referentes ao evento. <see cref="WK.Radar.EmpresaEventArgs"/>.Empresa contém a nova empresa.</param>
		private void OnInicializouEmpresa(object sender, WK.Radar.EmpresaEventArgs e)
		{
			// Only instances already created are updated; the lazy properties build any missing
			// ones with the current company.
			if (bizCalculo != null)
				bizCalculo.Empresa = e.Empresa;
			if (bizIntegracao != null)
				bizIntegracao.Empresa = e.Empresa;

			// A company change empties the grid, since the listed periods belong to the previous
			// company.
			ArrayList lista = ArrayList.Synchronized(list);
			lista.Clear();
		}

		/// <summary>
		/// Mostra todos os registros disponíveis.
		/// </summary>
		public void MostraTudo()
		{
			PeriodoMovimentacaoBloqueio periodo = CalculoBiz.LePeriodoMovimentacaoBloqueio();
			CalculoFiltro filtro = new CalculoFiltro
			{
				TipoFolha = ApuracaoBiz.TiposFolhaRadarPonto,
				CompetenciaInicial = periodo.CompetenciaInicioVisualizacao,
				CompetenciaFinal = periodo.CompetenciaTerminoVisualizacao,
				IncluirSimulado = true
			};
			this.Busca(filtro);
		}

		/// <summary>
		/// Mostra todos os registros disponíveis de um ano.
		/// </summary>
		public void MostraAno(ushort ano)
		{
			PeriodoMovimentacaoBloqueio periodo = CalculoBiz.LePeriodoMovimentacaoBloqueio();
			CalculoFiltro filtro = new CalculoFiltro
			{
				TipoFolha = ApuracaoBiz.TiposFolhaRadarPonto,
				CompetenciaCalculoInicial = new Competencia(1,ano),
				CompetenciaCalculoFinal = new Competencia(13, ano),
				IncluirSimulado = true
			};

			// Ano inicial de visualização
			// The year filter starts at month 1 and runs to month 13; these checks narrow it only
			// in the years where the visible range begins or ends, so months outside that range
			// are not listed.
			if (periodo.InicioVisualizacao.Ano == ano && periodo.InicioVisualizacao > filtro.CompetenciaCalculoInicial.ParaMesAno())
			{
				filtro.CompetenciaCalculoInicial = new Competencia(periodo.InicioVisualizacao);
			}
			// Ano final da visualização
			if (periodo.TerminoVisualizacao.Ano == ano && periodo.TerminoVisualizacao < filtro.CompetenciaCalculoFinal.ParaMesAno())
			{
				filtro.CompetenciaCalculoFinal = new Competencia(periodo.TerminoVisualizacao);
			}
			this.Busca(filtro);
		}

		/// <summary>
		/// Mostra todos os registros disponíveis de um mês e ano.
		/// </summary>
		public void MostraMesAno(MesAno mesAno)
		{
			CalculoFiltro filtro = new CalculoFiltro
			{
				CompetenciaCalculoInicial = new Competencia(mesAno),
				CompetenciaCalculoFinal = new Competencia(mesAno),
				TipoFolha = ApuracaoBiz.TiposFolhaRadarPonto,
				IncluirSimulado = true
			};
			this.Busca(filtro);
		}

		/// <summary>
		/// Faz a busca de dados filtrando-os.
		/// </summary>
		/// <param name="filtro">Filtro de busca.</param>
		public void Busca(CalculoFiltro filtro)
		{
			// All access to the list goes through a synchronized wrapper over the same backing
			// list, so clearing and filling it here changes what DataSource exposes.
			ArrayList lista = ArrayList.Synchronized(list);
			lista.Clear();
			Calculo[] calculos = CalculoBiz.Busca(filtro);
			// Results are ordered by code before they reach the grid.
			System.Array.Sort(calculos, new WK.Radar.Objetos.Comparers.CalculoCodigoComparer());
			lista.AddRange(calculos);
		}
		
		private ArrayList list = new ArrayList();
		/// <summary>
		/// Lista de cálculos a serem exibidos.
		/// </summary>
		public override object DataSource { get { return ArrayList.Synchronized(list); } }

		/// <summary>
		/// Each edited period is sent to payroll in turn; the first failure is thrown, which stops
		/// the remaining periods, and only the last successful result stays on the tag.
		/// </summary>
		private void OnGravaRegistros(object sender, WK.Windows.Forms.RegistroEventArgs e)
		{
			GravacaoIntegracaoTag tag = (GravacaoIntegracaoTag)e.Tag;
			object[] editados = e.Registros.GetEditados();
			for (int i = 0; i < editados.Length; i++)
			{
				// o controle de transação deve ser feito sempre pela camada de cima (GUI) 
				//e não pelos "Business".
				Calculo edited = (Calculo)editados[i];
				// A fresh listener per period forwards progress events to the handler held by the
				// tag.
				RemoteEventListener delegateRemoteEventListener = new RemoteEventListener();
				delegateRemoteEventListener.RemoteEvent += tag.RemoteEventHandler;
				ParametrosIntegracaoFolha parametros = new ParametrosIntegracaoFolha(edited, delegateRemoteEventListener.GetLocalRemoteEventHandler());
				ResultadoIntegracaoFolha resultado = this.IntegracaoBiz.FazIntegracao(parametros);
				if (resultado.OcorreuErro)
				{
					throw resultado.IntegracaoException;
				}
				else
				{
					tag.Resultado = resultado;
				}
			}

			// The record list is emptied once integration finishes, so no records remain for the
			// regular save.
			e.Registros.Clear();
		}

		private void OnExcluiRegistros(object sender, WK.Windows.Forms.RegistroEventArgs e)
		{
			// Reloads the records before undoing the integration of each edited period.
			this.Recupera();
			foreach (Calculo calculo in e.Registros.GetEditados())
			{
				this.IntegracaoBiz.DesfazIntegracao(calculo);
			}
		}

		// Executa a exclusao para os eventos de Exclusao
		public override bool Exclui()
		{
			PeriodoMovimentacaoBloqueio periodo = IntegracaoBiz.LePeriodoMovimentacaoBloqueio();
			// Only the first selected record is checked against the lock, so a selection must not
			// be empty when this runs.
			Calculo calculo = Selecionados[0].Editado as Calculo;
			// Periods whose competence falls on or before the month of the locked posting date
			// cannot be undone; returning false stops the deletion before the confirmation prompt.
			if (calculo.Competencia <= new Competencia(periodo.BloquearAte.DataFinal))
			{
				string message = string.Format(@"Não é permitido desfazer a integração da apuração com competência menor ou igual ao mês/ano de bloqueio de lançamentos definido nas propriedades gerais ({0}).", periodo.BloquearAte.ToString());
				MessageBox.Show(message, "Radar Ponto", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
			DialogResult result = MessageBox.Show("Tem certeza que deseja excluir esta integração?", "Radar Ponto", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			return result == DialogResult.Yes && base.Exclui();
		}

		private void OnRegistrosExcluidos(object sender, RegistroEventArgs e)
		{
		}

		private void OnRegistrosGravados(object sender, RegistroEventArgs e)
		{
			ArrayList lista = ArrayList.Synchronized(list);
			foreach (Registro registro in e.Registros)
			{
				Calculo regInicial = (Calculo)registro.Inicial;
				// Records with id zero are skipped; otherwise the initial instance is replaced by
				// the edited one so the grid shows the new state.
				if (regInicial.Id != 0)
				{
					int posicao = lista.IndexOf(registro.Inicial);
					if (posicao != -1)
					{
						lista[posicao] = registro.Editado;
					}
				}
			}
		}
	}
}
