/*
 * Text boxes that choose records of the open company. TextBoxSelecaoMultipla keeps the choice as
 * an array of Ids. Subclasses only name the records and fetch them, and their Id and Codigo are
 * read by reflection, so any type with those properties fits. Typed codes are checked on
 * validation and F4 opens a check list. Every change goes through the Selecionados setter, which
 * rewrites the text as the codes and raises RegistroChanged. SituacaoTextBox and HistoricoTextBox
 * instead choose a single record through the F4 and LeRegistro events of their base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Windows.Forms;

namespace WK.Radar.Windows
{
	/// <summary>
	/// Chooses several records of the company by their codes, typed separated by commas (with
	/// ZeroComoTodos, "0" is all of them) or picked from the F4 list; DescricaoLabel shows the one
	/// chosen or how many.
	/// </summary>
	public abstract class TextBoxSelecaoMultipla : ConsultaTextBox, IDataBindControl
	{
		/// <summary>
		/// Never null, because the setter turns null into an empty array.
		/// </summary>
		private uint[] selecionados = new uint[0];

		/// <summary>The chosen records changed.</summary>
		public event EventHandler RegistroChanged;

		public bool ZeroComoTodos { get; set; }

		/// <summary>The records to choose from, each with Id and Codigo.</summary>
		protected abstract IEnumerable<object> Registros();

		/// <summary>The plural name of the records, for the label and the list.</summary>
		protected abstract string DescricaoPlural { get; }

		/// <summary>
		/// GetProperty finds only public properties. A type without Id or Codigo makes these throw,
		/// and so does a value that does not fit in a uint.
		/// </summary>
		private static uint Id(object registro) { return Convert.ToUInt32(registro.GetType().GetProperty("Id").GetValue(registro, null)); }
		private static uint Codigo(object registro) { return Convert.ToUInt32(registro.GetType().GetProperty("Codigo").GetValue(registro, null)); }

		private List<object> Todos()
		{
			// With no company open the records are not fetched at all, since every subclass reads
			// EmpresaAtual.
			return RadarInstance.TemEmpresaAberta ? Registros().OrderBy(Codigo).ToList() : new List<object>();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public uint[] Selecionados
		{
			get { return selecionados; }
			set
			{
				// Ids with no matching record stay in the array but add no code to Text. For
				// example, Ids 3 and 7 with codes 10 and 20 give Text "10,20" and a label of "2
				// filiais"; one record shows its own ToString, and none clears the label.
				selecionados = value ?? new uint[0];
				var registros = ObjetosSelecionados;
				Text = string.Join(",", registros.Select(Codigo));
				if (DescricaoLabel != null)
				{
					DescricaoLabel.Text = registros.Count == 1 ? registros[0].ToString() : registros.Count == 0 ? "" : registros.Count + " " + DescricaoPlural;
					// The label grows to fit its text but never shrinks.
					DescricaoLabel.Height = Math.Max(DescricaoLabel.Height, DescricaoLabel.PreferredHeight);
				}
				// Raised on every set, even when the Ids did not change.
				RegistroChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>The chosen records.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<object> ObjetosSelecionados
		{
			// The records are fetched again from Registros on every read and come back in Codigo
			// order.
			get { return Todos().Where(r => selecionados.Contains(Id(r))).ToList(); }
		}

		public void SetIdsSelecionados(IEnumerable<ushort> ids)
		{
			// The Ids are widened to uint here, and GetIdsSelecionados narrows them back to
			// ushort.
			Selecionados = ids.Select(id => (uint)id).ToArray();
		}

		public IEnumerable<ushort> GetIdsSelecionados()
		{
			return selecionados.Select(id => (ushort)id);
		}

		object IDataBindControl.BindValue
		{
			get { return Selecionados; }
			// The bound value must be a uint[] or null; null clears the choice.
			set { Selecionados = (uint[])value; }
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			var registros = Todos();
			// With ZeroComoTodos, "0" picks every record, and the text is then rewritten as all of
			// their codes.
			if (ZeroComoTodos && Text.Trim() == "0")
			{
				Selecionados = registros.Select(Id).ToArray();
				return;
			}
			// A null result from PorCodigos cancels validation, which keeps the focus in the box
			// until the codes are corrected.
			var escolhidos = ConsultaForm.PorCodigos(this, registros, r => Codigo(r).ToString());
			if (escolhidos == null)
				e.Cancel = true;
			else
				Selecionados = escolhidos.Select(Id).ToArray();
		}

		/// <summary>Lists the records with check boxes and takes the ones checked.</summary>
		public override void Consulta()
		{
			// The current choice comes in already checked; cancelling returns null and leaves the
			// choice as it was.
			object[] marcados = ConsultaForm.Marca(FindForm(), "Consulta " + DescricaoPlural, Todos().ToArray(), ObjetosSelecionados, r => Codigo(r) + " - " + r);
			if (marcados != null)
				Selecionados = marcados.Select(Id).ToArray();
		}
	}

	/// <summary>Chooses employees of the company.</summary>
	public class FuncionarioSelecaoTextBox : TextBoxSelecaoMultipla
	{
		/// <summary>The branch box whose branch limits the employees; none here limits nothing.</summary>
		public FilialTextBox FilialTextBox { get; set; }

		protected override string DescricaoPlural { get { return Funcionario.DescricaoTelaPlural; } }

		protected override IEnumerable<object> Registros()
		{
			return new FuncionarioBiz(RadarInstance.EmpresaAtual).Busca();
		}

		/// <summary>The employees chosen (branches have no inactive state here).</summary>
		public IEnumerable<uint> GetSelecionadosConsiderandoFiliaisInativas()
		{
			// Returns the same Ids as Selecionados.
			return Selecionados;
		}
	}

	/// <summary>Chooses employees, as their simplified records.</summary>
	public class FuncionarioTextBoxSelecaoMultipla : FuncionarioSelecaoTextBox
	{
		protected override IEnumerable<object> Registros()
		{
			// The simplified records must also expose Id and Codigo for the reflection in the base
			// class.
			return new FuncionarioBiz(RadarInstance.EmpresaAtual).Busca().Select(f => new FuncionarioSimplificado(f));
		}
	}

	public class FilialTextBoxSelecaoMultipla : TextBoxSelecaoMultipla
	{
		protected override string DescricaoPlural { get { return "filiais"; } }
		protected override IEnumerable<object> Registros() { return new FilialBiz(RadarInstance.EmpresaAtual).Busca(); }
	}

	public class SindicatoTextBoxSelecaoMultipla : TextBoxSelecaoMultipla
	{
		protected override string DescricaoPlural { get { return "sindicatos"; } }
		protected override IEnumerable<object> Registros() { return new SindicatoBiz(RadarInstance.EmpresaAtual).Busca(); }
	}

	public class DepartamentoTextBoxSelecaoMultipla : TextBoxSelecaoMultipla
	{
		protected override string DescricaoPlural { get { return "departamentos"; } }
		protected override IEnumerable<object> Registros() { return new DepartamentoBiz(RadarInstance.EmpresaAtual).Busca(); }
	}

	public class CentroCustoTextBoxSelecaoMultipla : TextBoxSelecaoMultipla
	{
		protected override string DescricaoPlural { get { return "centros de custo"; } }
		protected override IEnumerable<object> Registros() { return new CentroCustoBiz(RadarInstance.EmpresaAtual).Busca(); }
	}

	/// <summary>Chooses situations; Filtro limits them to some kinds.</summary>
	public class SituacaoTextBoxSelecaoMultipla : TextBoxSelecaoMultipla
	{
		public SituacaoFiltro Filtro { get; set; }

		protected override string DescricaoPlural { get { return "situações"; } }

		protected override IEnumerable<object> Registros()
		{
			// A null Filtro accepts every situation.
			return new SituacaoBiz(RadarInstance.EmpresaAtual).Busca().Where(s => Filtro == null || Filtro.Aceita(s));
		}
	}

	/// <summary>Chooses a situation by its code; Filtro limits it to some kinds.</summary>
	public class SituacaoTextBox : RadarF4TextBox
	{
		public SituacaoTextBox()
		{
			FormatoTexto = "Codigo";
			FormatoDescricao = "Descricao";
			PropriedadeId = "Id";
			Numerico = true;
			// The F4 handler builds the list each time it opens, so a changed Filtro takes effect
			// the next time.
			F4 += (s, e) =>
			{
				e.DataSource = new SituacaoBiz(Empresa).Busca().Where(x => Filtro == null || Filtro.Aceita(x)).ToArray();
				e.NomeConsulta = "Consulta Situações";
				e.Columns.AddRange(new WKGridColumn("Código", 50, Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center, "Codigo"), new WKGridColumn("Descrição", 250, "Descricao"));
			};
			// The Id is converted to ushort before the record is read, and a value that does not
			// fit throws.
			LeRegistro += (s, e) => e.Registro = new SituacaoBiz(Empresa).Le(Convert.ToUInt16(e.Id));
		}

		public SituacaoFiltro Filtro { get; set; }

		/// <summary>
		/// Creates a new SituacaoBiz for the current Empresa on each read.
		/// </summary>
		public SituacaoBiz SituacaoBiz { get { return new SituacaoBiz(Empresa); } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ushort IdSituacao
		{
			// No selection reads as 0.
			get { return Convert.ToUInt16(IdRegistroSelecionado ?? 0); }
			set { IdRegistroSelecionado = value; }
		}
	}

	/// <summary>Chooses a reason (histórico) by its code; IdGrupo limits it to one group.</summary>
	public class HistoricoTextBox : RadarF4TextBox
	{
		public HistoricoTextBox()
		{
			FormatoTexto = "Codigo";
			FormatoDescricao = "Descricao";
			PropriedadeId = "Id";
			Numerico = true;
			F4 += (s, e) =>
			{
				// An IdGrupo of 0 offers the reasons of every group.
				e.DataSource = new HistoricoBiz(Empresa).Busca().Where(h => IdGrupo == 0 || h.IdGrupo == IdGrupo).ToArray();
				e.NomeConsulta = "Consulta Motivos";
				e.Columns.AddRange(new WKGridColumn("Código", 50, Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center, "Codigo"), new WKGridColumn("Descrição", 250, "Descricao"));
			};
			LeRegistro += (s, e) => e.Registro = new HistoricoBiz(Empresa).Le(Convert.ToUInt16(e.Id));
		}

		public ushort IdGrupo { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ushort IdHistorico
		{
			get { return Convert.ToUInt16(IdRegistroSelecionado ?? 0); }
			set { IdRegistroSelecionado = value; }
		}
	}
}
