using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Relatorio;
using WK.Radar.Relatorio.Leiaute;
using WK.Windows.Forms;

namespace WK.Radar.Windows
{
	/// <summary>
	/// The filter dialog of a report: the report's own filter controls, the employees, the layouts of
	/// the layout types added, and "keep the filter" (the caller shows the dialog again while it is set).
	/// OK closes it only when OnControleValido passes.
	/// </summary>
	public class SelecaoLeiauteForm : BaseForm
	{
		/// <summary>A kind of layout: a module's function, edited as a report or a document.</summary>
		public class TipoLeiaute
		{
			public Modulo Modulo { get; set; }
			public string Funcao { get; set; }
			public TipoModelador Modelador { get; set; }
			public string Descricao { get; set; }
		}

		/// <summary>A layout chosen: its type and its name (Modelo).</summary>
		public class LeiauteSelecionado
		{
			public TipoLeiaute TipoLeiaute { get; set; }
			public string Modelo { get; set; }

			public override string ToString() { return Modelo; }
		}

		private readonly ListBox leiautesListBox = new ListBox { Dock = DockStyle.Bottom, Height = 80 };
		private readonly CheckBox manterFiltroCheckBox = new CheckBox { Text = "Manter filtro ativado", Dock = DockStyle.Bottom, Height = 24 };
		private readonly bool exibeLeiautes;
		private readonly bool exibeFiltro;

		public SelecaoLeiauteForm(bool exibeFuncionarios, bool exibeFiltro, bool exibeManterFiltro, bool exibeLeiautes, bool selecaoMultiplaLeiautes, bool exibeDemitidos)
		{
			this.exibeLeiautes = exibeLeiautes;
			Width = 520;
			Height = 340;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			SelecaoFuncionariosControl = new SelecaoFuncionariosControl { Dock = DockStyle.Fill, Visible = exibeFuncionarios, ExibirDemitidos = exibeDemitidos };
			if (RadarInstance.TemEmpresaAberta)
				SelecaoFuncionariosControl.Funcionarios = new FuncionarioBiz(RadarInstance.EmpresaAtual).Busca();
			this.exibeFiltro = exibeFiltro;
			leiautesListBox.SelectionMode = selecaoMultiplaLeiautes ? SelectionMode.MultiExtended : SelectionMode.One;
			leiautesListBox.Visible = exibeLeiautes;
			manterFiltroCheckBox.Visible = exibeManterFiltro;
			var ok = new Button { Text = "OK", Left = 330, Top = 5, Width = 75 };
			var cancelar = new Button { Text = "Cancelar", Left = 415, Top = 5, Width = 75, DialogResult = DialogResult.Cancel };
			ok.Click += (s, e) =>
			{
				if (OnControleValido())
					DialogResult = DialogResult.OK;
			};
			var botoes = new Panel { Dock = DockStyle.Bottom, Height = 34 };
			botoes.Controls.AddRange(new Control[] { ok, cancelar });
			Controls.Add(SelecaoFuncionariosControl);
			Controls.Add(new Label { Text = Funcionario.DescricaoTelaPluralUpper + ":", Dock = DockStyle.Top, Height = 16, Visible = exibeFuncionarios });
			Controls.Add(new Label { Text = "Leiautes:", Dock = DockStyle.Bottom, Height = 16, Visible = exibeLeiautes });
			Controls.Add(leiautesListBox);
			Controls.Add(manterFiltroCheckBox);
			Controls.Add(botoes);
			AcceptButton = ok;
			CancelButton = cancelar;
		}

		public SelecaoFuncionariosControl SelecaoFuncionariosControl { get; }

		public bool ManterFiltroAtivado
		{
			get { return manterFiltroCheckBox.Checked; }
		}

		/// <summary>The layouts chosen, in the list's order.</summary>
		public LeiauteSelecionado[] Selecionados
		{
			get { return leiautesListBox.SelectedItems.Cast<LeiauteSelecionado>().ToArray(); }
		}

		/// <summary>Offers the layouts of the module's function (the module's relatorios.xml).</summary>
		public void AdicionaTipoLeiaute(Modulo modulo, string funcao, TipoModelador modelador, string descricao)
		{
			var tipo = new TipoLeiaute { Modulo = modulo, Funcao = funcao, Modelador = modelador, Descricao = descricao };
			if (!exibeLeiautes)
				return;
			foreach (LeiauteRelatorio leiaute in LeiauteRelatorio.Lista(modulo, funcao))
				leiautesListBox.Items.Add(new LeiauteSelecionado { TipoLeiaute = tipo, Modelo = leiaute.Nome });
			if (leiautesListBox.SelectedIndex < 0 && leiautesListBox.Items.Count > 0)
				leiautesListBox.SelectedIndex = 0;
		}

		/// <summary>Puts the report's filter control at the top of the dialog.</summary>
		public void AdicionaControleFiltro(Control controle)
		{
			controle.Dock = DockStyle.Top;
			controle.Visible = exibeFiltro;
			Controls.Add(controle);
			if (exibeFiltro)
				Height += controle.Height;
		}

		/// <summary>The dialog's own check: a layout must be chosen where the layouts are offered.</summary>
		protected virtual bool OnControleValido()
		{
			if (exibeLeiautes && Selecionados.Length == 0)
			{
				MessageBox("Nenhum leiaute foi selecionado.");
				leiautesListBox.Focus();
				return false;
			}
			return true;
		}
	}
}
