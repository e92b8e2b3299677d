using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using WK.Radar.Biz;
using WK.Windows.Forms;

namespace WK.Radar.Windows
{
	public enum TipoDigito
	{
		Numerico,
		Alfanumerico,
		/// <summary>Only digits: the same as Numerico.</summary>
		SoNumeros = Numerico,
	}

	/// <summary>A text box with a mask; Numerico lets only digits be typed.</summary>
	public class MascaraTextBox : WKTextBox
	{
		public string Mascara { get; set; }
		public string MensagemErro { get; set; }
		public bool MostrarMascaraSempre { get; set; }
		public string TextoNaoFormatado { get; set; }
		public bool ValidaZero { get; set; }

		public TipoDigito TipoDigito
		{
			get { return Numerico ? TipoDigito.Numerico : TipoDigito.Alfanumerico; }
			set { Numerico = value == TipoDigito.Numerico; }
		}

		/// <summary>The whole mask is selected on entry, so typing replaces it.</summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			BeginInvoke((Action)SelectAll);
		}
	}

	public class TipoHorasComboBox : BaseEnumComboBox
	{
		public TipoHorasComboBox() : base(typeof(WK.Radar.Ponto.Objetos.TipoHoras)) { }

		public WK.Radar.Ponto.Objetos.TipoHoras TipoHorasSelecionado
		{
			get { return (WK.Radar.Ponto.Objetos.TipoHoras)Selecionado; }
			set { Selecionado = value; }
		}
	}

	public class TipoOrdenacaoFuncionarioComboBox : BaseEnumComboBox
	{
		public TipoOrdenacaoFuncionarioComboBox() : base(typeof(WK.Radar.Objetos.TipoOrdenacaoFuncionario)) { }

		public WK.Radar.Objetos.TipoOrdenacaoFuncionario TipoOrdenacaoFuncionarioSelecionado
		{
			get { return (WK.Radar.Objetos.TipoOrdenacaoFuncionario)Selecionado; }
			set { Selecionado = value; }
		}
	}

	/// <summary>An F4 box of the open company.</summary>
	public class RadarF4TextBox : F4TextBox
	{
		private AbreEmpresaResult empresa;

		public RadarF4TextBox()
		{
			RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
		}

		public RadarF4TextBox(AbreEmpresaResult empresa) : this()
		{
			this.empresa = empresa;
		}

		public AbreEmpresaResult Empresa
		{
			get { return empresa ?? RadarInstance.EmpresaAtual; }
			set { empresa = value; }
		}

		private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
		{
			empresa = e.Empresa;
			OnInicializa();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				RadarInstance.InicializouEmpresa -= OnInicializouEmpresa;
			base.Dispose(disposing);
		}
	}

	/// <summary>Chooses a branch of the company by its code.</summary>
	public class FilialTextBox : RadarF4TextBox
	{
		public FilialTextBox()
		{
			FormatoTexto = "Codigo";
			FormatoDescricao = "Descricao";
			PropriedadeId = "Id";
			Numerico = true;
			F4 += (s, e) =>
			{
				e.DataSource = new FilialBiz(Empresa).Busca();
				e.NomeConsulta = "Consulta Filiais";
				e.Columns.AddRange(new WKGridColumn("Código", 50, GridHorizontalAlignment.Center, "Codigo"), new WKGridColumn("Descrição", 250, "Descricao"));
			};
			LeRegistro += (s, e) => e.Registro = new FilialBiz(Empresa).Le(Convert.ToUInt16(e.Id));
		}
	}

	/// <summary>Chooses a calculation of the company by its code.</summary>
	public class CalculoTextBox : RadarF4TextBox
	{
		public CalculoTextBox()
		{
			FormatoTexto = "Codigo";
			FormatoDescricao = "Competencia";
			PropriedadeId = "Id";
			Numerico = true;
			F4 += (s, e) =>
			{
				e.DataSource = new CalculoBiz(Empresa).Busca();
				e.NomeConsulta = "Consulta Cálculos";
				e.Columns.AddRange(new WKGridColumn("Código", 50, GridHorizontalAlignment.Center, "Codigo"), new WKGridColumn("Competência", 80, "Competencia"),
					new WKGridColumn("Início ponto", 80, "InicioPonto"), new WKGridColumn("Final ponto", 80, "FinalPonto"));
			};
			LeRegistro += (s, e) => e.Registro = new CalculoBiz(Empresa).Le(Convert.ToUInt32(e.Id));
		}

		public uint IdCalculo
		{
			get { return Convert.ToUInt32(IdRegistroSelecionado ?? 0); }
		}

		public WK.Radar.Objetos.Calculo CalculoSelecionado
		{
			get { return (WK.Radar.Objetos.Calculo)RegistroSelecionado; }
		}
	}
}
