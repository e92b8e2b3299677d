/*
 * Shows the company's employees as a check list and reports the checked ones by Id. The list is
 * refilled when a company is initialized, by the Funcionarios setter, or by Mostra, and each
 * refill keeps the checks of employees that are still offered. The funcionarios array always holds
 * the employees in the same order as the list items, which is how checked indices become Ids.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.Biz;
using WK.Radar.Objetos;

namespace WK.Radar.Windows
{
	/// <summary>The employees of the company in a check list; Selecionados are those checked.</summary>
	public class SelecaoFuncionariosControl : UserControl, System.ComponentModel.ISupportInitialize
	{
		private readonly CheckedListBox lista = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
		/// <summary>
		/// Starts empty so that Selecionados works before anything is loaded.
		/// </summary>
		private Funcionario[] funcionarios = new Funcionario[0];

		public SelecaoFuncionariosControl()
		{
			Controls.Add(lista);
			RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
		}

		protected override void Dispose(bool disposing)
		{
			// RadarInstance is static, so without this unsubscription the event would keep the
			// disposed control alive and keep refilling it.
			if (disposing)
				RadarInstance.InicializouEmpresa -= OnInicializouEmpresa;
			base.Dispose(disposing);
		}

		private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
		{
			Carrega(new FuncionarioBiz(e.Empresa).Busca());
		}

		private void Carrega(Funcionario[] oferecidos)
		{
			// Checks are read before the list is cleared. For example, with Ids 5 and 9 checked
			// and a new list holding 9 and 12, only 9 comes back checked.
			uint[] selecionados = Selecionados;
			funcionarios = oferecidos.OrderBy(f => f.Codigo).ToArray();
			this.lista.Items.Clear();
			foreach (Funcionario funcionario in funcionarios)
				this.lista.Items.Add(funcionario.Codigo + " - " + funcionario.Nome, selecionados.Contains(funcionario.Id));
		}

		public bool ExibirContextMenuDemitidos { get; set; }
		public bool ExibirDemitidos { get; set; }
		/// <summary>Whether employees of other companies may be chosen (only the open company's are offered).</summary>
		public bool HabilitarMultiEmpresa { get; set; }
		public bool IniciarSelecionados { get; set; }
		public bool TreeCentroCusto { get; set; }
		public bool TreeEscalas { get; set; }

		/// <summary>The employees offered; null offers all of the company's.</summary>
		public Funcionario[] Funcionarios
		{
			get { return funcionarios; }
			set
			{
				// A null value leaves the list and its checks unchanged.
				if (value != null)
					Carrega(value);
			}
		}

		/// <summary>Offers the company's employees that the filter accepts.</summary>
		public void Mostra(FuncionarioFiltroEx filtro)
		{
			// Needs an open company, since it reads EmpresaAtual.
			Carrega(new FuncionarioBiz(RadarInstance.EmpresaAtual).Busca().Where(filtro.Aceita).ToArray());
		}

		public void BeginInit() { }
		public void EndInit() { }
		public void BeginUpdate() { lista.BeginUpdate(); }
		public void EndUpdate() { lista.EndUpdate(); }

		public uint[] Selecionados
		{
			// CheckedIndices are in ascending order, so the Ids come out in Codigo order.
			get { return lista.CheckedIndices.Cast<int>().Select(i => funcionarios[i].Id).ToArray(); }
			set
			{
				// A null value unchecks every item; Ids that are not in the list are ignored.
				for (int i = 0; i < funcionarios.Length; i++)
					lista.SetItemChecked(i, value != null && value.Contains(funcionarios[i].Id));
			}
		}
	}
}
