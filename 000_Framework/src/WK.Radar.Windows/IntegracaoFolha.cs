using System;
using System.Linq;
using System.Windows.Forms;
using WK.Importacao;
using WK.Radar.Biz;
using WK.Radar.Data;
using WK.Radar.Objetos;
using WK.Windows.Forms;

namespace WK.Windows.Forms
{
	public class AnoSelecionadoEventArgs : EventArgs
	{
		public AnoSelecionadoEventArgs(int ano) { Ano = ano; }
		public int Ano { get; }
	}

	public class MesAnoSelecionadoEventArgs : EventArgs
	{
		public MesAnoSelecionadoEventArgs(MesAno mesAno) { MesAno = mesAno; }
		public MesAno MesAno { get; }
	}

	public delegate void DataTreeViewAnoEventHandler(object sender, AnoSelecionadoEventArgs e);
	public delegate void DataTreeViewMesAnoEventHandler(object sender, MesAnoSelecionadoEventArgs e);
}

namespace WK.Radar.Windows
{
	public class ParametrosIntegracaoFolhaProgressBar : ParametrosProgressBar
	{
		public ParametrosIntegracaoFolhaProgressBar() : base("Integrando com a folha...") { }
	}

	/// <summary>A tree of the years and months of a period under a root node; selecting a node raises the event of its level.</summary>
	public class RadarDataTreeView : TreeView
	{
		public string RootName { get; set; }
		/// <summary>Whether the month nodes also show the year.</summary>
		public bool MostrarData { get; set; }
		public PeriodosEmpresarial PeriodosEmpresarial { get; set; }

		public event TreeViewEventHandler SelecionouElementoRaiz;
		public event DataTreeViewAnoEventHandler SelecionouAno;
		public event DataTreeViewMesAnoEventHandler SelecionouMesAno;

		public void SetPeriodo(MesAno inicio, MesAno fim)
		{
			BeginUpdate();
			Nodes.Clear();
			TreeNode raiz = Nodes.Add(RootName);
			for (MesAno mesAno = new MesAno(inicio.Mes, inicio.Ano); mesAno <= fim; mesAno = new MesAno(mesAno.DataInicial.AddMonths(1)))
			{
				TreeNode ano = raiz.Nodes.Cast<TreeNode>().FirstOrDefault(n => (int)n.Tag == mesAno.Ano)
					?? raiz.Nodes.Add(mesAno.Ano.ToString());
				ano.Tag = mesAno.Ano;
				ano.Nodes.Add(new TreeNode(MostrarData ? mesAno.ToString() : mesAno.Mes.ToString("00")) { Tag = mesAno });
			}
			EndUpdate();
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (e.Node.Parent == null)
				SelecionouElementoRaiz?.Invoke(this, e);
			else if (e.Node.Tag is MesAno mesAno)
				SelecionouMesAno?.Invoke(this, new MesAnoSelecionadoEventArgs(mesAno));
			else
				SelecionouAno?.Invoke(this, new AnoSelecionadoEventArgs((int)e.Node.Tag));
		}
	}

	/// <summary>The company's payroll events against the system's standard table.</summary>
	public static class AtualizacaoTabelaPadrao
	{
		private static readonly RadarXmlDataService<Evento> eventos = new RadarXmlDataService<Evento>(Modulo.Default, "eventos", "evento");

		/// <summary>Offers to add the standard events the company lacks (by code); avisaAtualizada also tells when none is missing.</summary>
		public static void VerificaAtualizacaoTabelaEventos(AbreEmpresaResult empresa, bool avisaAtualizada, IWin32Window owner)
		{
			var codigos = eventos.Busca(empresa).Select(e => e.Codigo).ToList();
			Evento[] faltantes = eventos.BuscaPadrao().Where(e => !codigos.Contains(e.Codigo)).ToArray();
			if (faltantes.Length == 0)
			{
				if (avisaAtualizada)
					MessageBox.Show(owner, "A tabela de eventos está atualizada.", WK.Windows.WinApp.Current?.Titulo);
				return;
			}
			string pergunta = string.Format("A tabela padrão tem {0} evento(s) que a empresa não tem: {1}. Incluí-los?", faltantes.Length, string.Join(", ", faltantes.Select(e => e.Codigo + " - " + e.Descricao)));
			if (MessageBox.Show(owner, pergunta, WK.Windows.WinApp.Current?.Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			foreach (Evento padrao in faltantes)
			{
				var evento = (Evento)padrao.Clone();
				evento.Id = 0;
				eventos.Grava(empresa, ref evento);
			}
		}
	}
}

namespace WK.Radar.Windows.AfastamentosImportacao
{
	/// <summary>Export of the programmed events that the filter finds.</summary>
	public class ExportacaoEvtosProgramados : ExportacaoReflection
	{
		public ExportacaoEvtosProgramados(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
			: base(camposDisponiveis, tipoObjeto, tipoBiz)
		{ }
	}

	/// <summary>Export of the leaves that the filter finds.</summary>
	public class ExportacaoAfastamentosIntegracao : ExportacaoReflection
	{
		public ExportacaoAfastamentosIntegracao(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
			: base(camposDisponiveis, tipoObjeto, tipoBiz)
		{ }
	}
}
