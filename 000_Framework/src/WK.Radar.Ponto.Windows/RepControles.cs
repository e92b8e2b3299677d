/*
 * WinForms controls for REP screens. BaseEnumComboBox fills a drop-down list from an enum type,
 * shows each member by its EnumHelper description and hides members named in Filtro. It exposes
 * the choice as an Enum and through IDataBindControl, and TipoIntegracaoRepComboBox types it for
 * TipoIntegracaoRep. The Digicon and Trilobit user controls edit device-specific fields.
 * SelecaoRepUserControl offers the company's REPs as a check list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Windows.Forms;

namespace WK.Windows.Forms
{
	/// <summary>A drop-down list of the members of an enum, shown by their descriptions.</summary>
	public class BaseEnumComboBox : ComboBox, IDataBindControl
	{
		private readonly Type tipo;
		/// <summary>
		/// Starts empty rather than null because Carrega calls Contains on it.
		/// </summary>
		private string[] filtro = new string[0];

		private class Item
		{
			public Enum Valor;
			/// <summary>
			/// The ComboBox displays an item by its ToString, so the description is what the user
			/// sees.
			/// </summary>
			public override string ToString() { return EnumHelper.GetDescricao(Valor); }
		}

		public BaseEnumComboBox(Type tipo)
		{
			this.tipo = tipo;
			DropDownStyle = ComboBoxStyle.DropDownList;
			// The list is filled here, and setting Filtro fills it again.
			Carrega();
		}

		/// <summary>The names or descriptions of the members left out of the list.</summary>
		public string[] Filtro
		{
			get { return filtro; }
			set
			{
				// Null becomes an empty array so Carrega can call Contains. Refilling clears
				// Items, so the current selection is lost.
				filtro = value ?? new string[0];
				Carrega();
			}
		}

		private void Carrega()
		{
			Items.Clear();
			foreach (Enum valor in Enum.GetValues(tipo))
				if (!filtro.Contains(valor.ToString()) && !filtro.Contains(EnumHelper.GetDescricao(valor)))
					Items.Add(new Item { Valor = valor });
		}

		public Enum Selecionado
		{
			// With nothing selected this returns the enum value 0, whether or not a member is
			// declared with that value.
			get { return SelectedItem is Item item ? item.Valor : (Enum)Enum.ToObject(tipo, 0); }
			// A value that is not in the list (filtered out, or of another type) matches no item,
			// which leaves nothing selected.
			set { SelectedItem = Items.Cast<Item>().FirstOrDefault(i => i.Valor.Equals(value)); }
		}

		object IDataBindControl.BindValue
		{
			get { return Selecionado; }
			// Enum.ToObject turns the bound underlying value into the combo's enum type.
			set { Selecionado = (Enum)Enum.ToObject(tipo, value); }
		}
	}
}

namespace WK.Radar.Ponto.Windows
{
	public class TipoIntegracaoRepComboBox : BaseEnumComboBox
	{
		public TipoIntegracaoRepComboBox() : base(typeof(TipoIntegracaoRep)) { }

		public TipoIntegracaoRep TipoIntegracaoSelecionado
		{
			get { return (TipoIntegracaoRep)Selecionado; }
			set { Selecionado = value; }
		}
	}

	/// <summary>The Digicon settings of a REP: validation type and the readers check.</summary>
	public class RepDigiconUserControl : UserControl
	{
		private readonly BaseEnumComboBox validacaoComboBox = new BaseEnumComboBox(typeof(TipoValidacaoRep)) { Location = new Point(110, 8), Width = 180 };
		private readonly Button verificarLeitoresButton = new Button { Text = "Verificar leitores", Location = new Point(300, 7), Width = 130 };

		/// <summary>The user asked to collect the readers of the device.</summary>
		public event EventHandler OnVerificarLeitores;

		public RepDigiconUserControl()
		{
			Height = 40;
			Controls.Add(new Label { Text = "Validação:", Location = new Point(3, 11), AutoSize = true });
			Controls.Add(validacaoComboBox);
			Controls.Add(verificarLeitoresButton);
			// The button only raises the event, and subscribers do the reading. With no subscriber
			// nothing happens.
			verificarLeitoresButton.Click += (s, e) => OnVerificarLeitores?.Invoke(this, EventArgs.Empty);
		}

		public TipoValidacaoRep TipoValidacaoRep
		{
			get { return (TipoValidacaoRep)validacaoComboBox.Selecionado; }
			set { validacaoComboBox.Selecionado = value; }
		}
	}

	/// <summary>The password of a Trilobit REP.</summary>
	public class RepTrilobitUserControl : UserControl
	{
		private readonly TextBox senhaTextBox = new TextBox { Location = new Point(60, 3), Width = 150, UseSystemPasswordChar = true };

		public RepTrilobitUserControl()
		{
			Height = 28;
			Width = 220;
			Controls.Add(new Label { Text = "Senha:", Location = new Point(0, 6), AutoSize = true });
			Controls.Add(senhaTextBox);
		}

		public string Senha
		{
			get { return senhaTextBox.Text; }
			set { senhaTextBox.Text = value; }
		}
	}

	/// <summary>The company's REPs that the filter accepts, in a check list; RepsSelecionados are those checked.</summary>
	public class SelecaoRepUserControl : UserControl
	{
		private readonly CheckedListBox lista = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
		private readonly Rep[] reps;

		public SelecaoRepUserControl(Func<Rep, bool> filtro)
		{
			Height = 100;
			// reps keeps the same order as the list items, so a checked index i maps straight to
			// reps[i].
			reps = new WK.Radar.Ponto.Biz.RepBiz(RadarInstance.EmpresaAtual).Busca().Where(filtro).OrderBy(r => r.Codigo).ToArray();
			foreach (Rep rep in reps)
				lista.Items.Add(rep.Codigo + " - " + rep.Descricao);
			Controls.Add(lista);
			// Added after the list: WinForms docks the later-added control first, so the label
			// takes the top edge and the list fills the rest.
			Controls.Add(new Label { Text = "REPs:", Dock = DockStyle.Top, Height = 16 });
		}

		public Rep[] RepsSelecionados
		{
			// The result follows list order, that is, ascending REP code, not the order in which
			// items were checked.
			get { return lista.CheckedIndices.Cast<int>().Select(i => reps[i]).ToArray(); }
		}
	}
}

