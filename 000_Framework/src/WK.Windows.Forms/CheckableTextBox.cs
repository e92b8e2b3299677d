using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.Ponto.Objetos;
using WK.Windows.Forms;

namespace WK.Windows.Forms
{
	/// <summary>
	/// Shows the members of an enum that are checked; a click (or F4) opens the list to check them.
	/// Filtro leaves members out by name or description.
	/// </summary>
	public class CheckableTextBox<T> : TextBox, IDataBindControl where T : struct, Enum
	{
		private List<T> selecionados = new List<T>();

		public CheckableTextBox()
		{
			ReadOnly = true;
			Filtro = new string[0];
			OrdenacaoAlfabetica = true;
		}

		public string[] Filtro { get; set; }
		public bool OrdenacaoAlfabetica { get; set; }
		/// <summary>The width of the check list against the box's.</summary>
		public int RazaoTamanho { get; set; }

		public IEnumerable<T> Disponiveis
		{
			get
			{
				var valores = Enum.GetValues(typeof(T)).Cast<T>().Where(v => !Filtro.Contains(v.ToString()) && !Filtro.Contains(EnumHelper.GetDescricao(v)));
				return OrdenacaoAlfabetica ? valores.OrderBy(v => EnumHelper.GetDescricao(v)) : valores;
			}
		}

		public List<T> Selecionados
		{
			get { return new List<T>(selecionados); }
			set
			{
				selecionados = value == null ? new List<T>() : Disponiveis.Where(value.Contains).ToList();
				Text = string.Join(", ", selecionados.Select(v => EnumHelper.GetDescricao(v)));
			}
		}

		object IDataBindControl.BindValue
		{
			get { return Selecionados; }
			set { Selecionados = (List<T>)value; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Escolhe();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Space)
				Escolhe();
		}

		/// <summary>Opens the check list below the box.</summary>
		public void Escolhe()
		{
			object[] marcados = ConsultaForm.Marca(FindForm(), "", Disponiveis.Cast<object>().ToArray(), selecionados.Cast<object>(), v => EnumHelper.GetDescricao((T)v),
				new Rectangle(PointToScreen(new Point(0, Height)), new Size(Width * Math.Max(1, RazaoTamanho), 0)));
			if (marcados != null)
				Selecionados = marcados.Cast<T>().ToList();
		}
	}
}

namespace WK.Windows
{
	public class TipoDiaEscalaCheckableTextBox : CheckableTextBox<TipoDiaEscala>
	{
	}

	public class TipoExcedenteComboBox : BaseEnumComboBox
	{
		public TipoExcedenteComboBox() : base(typeof(TipoExcedente)) { }
	}
}
