using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using WK.Radar;
using WK.Windows.Filtro.Campos;
using WK.Windows.Filtro.Comboboxes;
using WK.Windows.Filtro.Enums;
using WK.Windows.Filtro.Objetos;
using WK.Windows.Forms;

namespace WK.Windows.Filtro.Enums
{
	/// <summary>How a field's values are compared with the record's property.</summary>
	public enum TipoFiltro
	{
		/// <summary>A number, with the chosen operator.</summary>
		Numerico,
		/// <summary>A text, with the chosen operator.</summary>
		String,
		/// <summary>The property equals one of the values.</summary>
		Lista,
	}

	public enum TamanhoTelaFiltro
	{
		Grande,
	}

	public enum OperadorFiltro
	{
		[EnumDescricao("igual a")] Igual,
		[EnumDescricao("maior ou igual a")] MaiorOuIgual,
		[EnumDescricao("menor ou igual a")] MenorOuIgual,
		[EnumDescricao("contém")] Contem,
		[EnumDescricao("começa com")] ComecaCom,
	}
}

namespace WK.Windows.Filtro.Objetos
{
	public class OnFiltrarEventArgs<T> : EventArgs
	{
		public OnFiltrarEventArgs(IEnumerable<T> listaFiltrada, IEnumerable<CampoFiltro<T>> camposFiltrados)
		{
			ListaFiltrada = listaFiltrada;
			CamposFiltrados = camposFiltrados;
		}

		public IEnumerable<T> ListaFiltrada { get; }
		/// <summary>The fields that had values.</summary>
		public IEnumerable<CampoFiltro<T>> CamposFiltrados { get; }
	}

	public class OnFiltrarCustomEventArgs<T> : EventArgs
	{
		public OnFiltrarCustomEventArgs(CampoFiltro<T> campoFiltro, IEnumerable<T> listaFiltrada)
		{
			CampoFiltro = campoFiltro;
			ListaFiltrada = listaFiltrada;
		}

		public CampoFiltro<T> CampoFiltro { get; }
		/// <summary>The records the fields before this one left.</summary>
		public IEnumerable<T> ListaFiltrada { get; }
	}

	/// <summary>A field's own filter: the records of the list that its values keep.</summary>
	public delegate IEnumerable<T> FiltroCustomHandler<T>(object sender, OnFiltrarCustomEventArgs<T> args);
}

namespace WK.Windows.Filtro.Comboboxes
{
	/// <summary>The operators a field of its kind offers.</summary>
	public class OperadorFiltroComboBox : BaseEnumComboBox
	{
		public OperadorFiltroComboBox(TipoFiltro tipo) : base(typeof(OperadorFiltro))
		{
			Filtro = tipo == TipoFiltro.Numerico
				? new[] { OperadorFiltro.Contem.ToString(), OperadorFiltro.ComecaCom.ToString() }
				: new[] { OperadorFiltro.MaiorOuIgual.ToString(), OperadorFiltro.MenorOuIgual.ToString() };
			Selecionado = tipo == TipoFiltro.Numerico ? OperadorFiltro.Igual : OperadorFiltro.Contem;
		}

		public OperadorFiltro Operador { get { return (OperadorFiltro)Selecionado; } }
	}
}

namespace WK.Windows.Filtro.Campos
{
	/// <summary>A field of a filter: the record's property, how it is compared and the control that gives its values.</summary>
	public class CampoFiltro<T>
	{
		private Func<IEnumerable<object>> leValores = () => Enumerable.Empty<object>();

		public CampoFiltro(string propriedade, Func<T, object> valor)
		{
			Propriedade = propriedade;
			Valor = valor;
			TipoFiltro = TipoFiltro.Lista;
		}

		public string Propriedade { get; }
		public Func<T, object> Valor { get; }
		public string Descricao { get; private set; }
		public TipoFiltro TipoFiltro { get; private set; }
		public string NomeControl { get; private set; }
		public Control Control { get; private set; }
		public OperadorFiltroComboBox Operador { get; private set; }
		public FiltroCustomHandler<T> Custom { get; private set; }

		/// <summary>The values the control holds; none leaves the field out.</summary>
		public IEnumerable<object> Valores { get { return leValores().ToList(); } }

		public CampoFiltro<T> ComDescricao(string descricao) { Descricao = descricao; return this; }
		public CampoFiltro<T> ParaFiltragem(TipoFiltro tipo) { TipoFiltro = tipo; return this; }
		public CampoFiltro<T> FiltroCustom(FiltroCustomHandler<T> custom) { Custom = custom; return this; }
		public CampoFiltro<T> ComControl(string nome) { NomeControl = nome; return this; }

		/// <summary>Sets the field's control and how its values are read.</summary>
		public CampoFiltro<T> SetControl(Control control, Func<IEnumerable<object>> valores)
		{
			control.Name = NomeControl;
			Control = control;
			leValores = valores;
			if (Custom == null && TipoFiltro != TipoFiltro.Lista)
				Operador = new OperadorFiltroComboBox(TipoFiltro);
			return this;
		}

		public CampoFiltro<T> NumericTextBox<TN>() where TN : struct
		{
			var control = new NumericTextBox<TN>();
			return SetControl(control, () => control.Valor.HasValue ? new object[] { control.Valor.Value } : new object[0]);
		}

		public CampoFiltro<T> WKTextBox()
		{
			var control = new WKTextBox();
			return SetControl(control, () => control.Text.Trim() == "" ? new object[0] : new object[] { control.Text.Trim() });
		}

		/// <summary>A list of the enum's members; its first member (none) filters nothing.</summary>
		public CampoFiltro<T> BaseEnumComboBox<TE>() where TE : struct, Enum
		{
			var control = new BaseEnumComboBox(typeof(TE));
			return SetControl(control, () => Convert.ToInt64(control.Selecionado) == 0 ? new object[0] : new object[] { control.Selecionado });
		}

		public CampoFiltro<T> CheckableTextBox<TE>() where TE : struct, Enum
		{
			var control = new CheckableTextBox<TE>();
			return SetControl(control, () => control.Selecionados.Cast<object>());
		}

		public CampoFiltro<T> CompetenciaTextBox()
		{
			var control = new CompetenciaTextBox();
			return SetControl(control, () => control.MesAno == MesAno.MinValue ? new object[0] : new object[] { control.MesAno });
		}

		/// <summary>A multi-selection box of TRegistro records; the values are the records chosen.</summary>
		public CampoFiltro<T> F4TextBoxSelecaoMultipla<TRegistro, TControl>(Func<TRegistro, object> id)
			where TControl : WK.Radar.Windows.TextBoxSelecaoMultipla, new()
		{
			var control = new TControl { ZeroComoTodos = true };
			return SetControl(control, () => control.ObjetosSelecionados.OfType<TRegistro>().Cast<object>());
		}

		/// <summary>Sets a property of the field's control.</summary>
		public CampoFiltro<T> SetaPropriedadeControl<TControl, TValor>(Expression<Func<TControl, TValor>> propriedade, TValor valor)
		{
			var membro = (PropertyInfo)((MemberExpression)propriedade.Body).Member;
			membro.SetValue(Control, valor, null);
			return this;
		}

		/// <summary>The records of the list whose property the values accept.</summary>
		public IEnumerable<T> Filtra(object sender, IEnumerable<T> lista)
		{
			var valores = Valores.ToList();
			if (Custom != null)
				return Custom(sender, new OnFiltrarCustomEventArgs<T>(this, lista));
			switch (TipoFiltro)
			{
				case TipoFiltro.Numerico:
					decimal numero = Convert.ToDecimal(valores[0]);
					return lista.Where(r =>
					{
						decimal valor = Convert.ToDecimal(Valor(r));
						return Operador.Operador == OperadorFiltro.MaiorOuIgual ? valor >= numero
							: Operador.Operador == OperadorFiltro.MenorOuIgual ? valor <= numero : valor == numero;
					});
				case TipoFiltro.String:
					string texto = Convert.ToString(valores[0]);
					return lista.Where(r =>
					{
						string valor = Convert.ToString(Valor(r)) ?? "";
						return Operador.Operador == OperadorFiltro.Igual ? string.Equals(valor, texto, StringComparison.CurrentCultureIgnoreCase)
							: Operador.Operador == OperadorFiltro.ComecaCom ? valor.StartsWith(texto, StringComparison.CurrentCultureIgnoreCase)
							: valor.IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0;
					});
				default:
					return lista.Where(r => valores.Contains(Valor(r)));
			}
		}
	}
}

namespace WK.Windows.Filtro
{
	/// <summary>
	/// Filters a list of records by fields, each a property with a control in the filter form:
	/// FiltrarCampos applies every field with values (its own filter, else by its kind) and
	/// raises OnFiltrar with what is left.
	/// </summary>
	public class FiltroHelper<T>
	{
		private readonly List<CampoFiltro<T>> campos = new List<CampoFiltro<T>>();
		private List<T> registros = new List<T>();

		public event EventHandler<OnFiltrarEventArgs<T>> OnFiltrar;

		public FiltroHelper(string nome, AbreEmpresaResult empresa)
		{
			Nome = nome;
			EmpresaAtual = empresa;
		}

		public string Nome { get; }
		public AbreEmpresaResult EmpresaAtual { get; }

		public CampoFiltro<T> AdicionaCampo<TP>(Expression<Func<T, TP>> propriedade)
		{
			Func<T, TP> valor = propriedade.Compile();
			var campo = new CampoFiltro<T>(((MemberExpression)propriedade.Body).Member.Name, r => valor(r));
			campos.Add(campo);
			return campo;
		}

		/// <summary>The records filtered from now on.</summary>
		public void SetDataSource(IEnumerable<T> lista)
		{
			registros = lista.ToList();
		}

		/// <summary>Puts the saved record in place of the one with the same key, or adds it.</summary>
		public void AtualizaRegistros<TK>(Func<T, TK> chave, T registro)
		{
			int i = registros.FindIndex(r => Equals(chave(r), chave(registro)));
			if (i >= 0)
				registros[i] = registro;
			else
				registros.Add(registro);
		}

		/// <summary>Applies the fields that have values; the records left.</summary>
		public IEnumerable<T> FiltrarCampos()
		{
			IEnumerable<T> lista = registros;
			var filtrados = campos.Where(c => c.Control != null && c.Valores.Any()).ToList();
			foreach (CampoFiltro<T> campo in filtrados)
				lista = campo.Filtra(this, lista).ToList();
			OnFiltrar?.Invoke(this, new OnFiltrarEventArgs<T>(lista, filtrados));
			return lista;
		}

		/// <summary>The filter form: one line per field (description, operator, control).</summary>
		public Form MontarForm(string titulo, string diretorioAjuda, string contextoAjuda, TamanhoTelaFiltro tamanho)
		{
			const int largura = 560;
			var form = new Form { Text = titulo, Name = Nome, Width = largura, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, FormBorderStyle = FormBorderStyle.FixedDialog };
			int y = 12;
			foreach (CampoFiltro<T> campo in campos.Where(c => c.Control != null))
			{
				form.Controls.Add(new Label { Text = campo.Descricao, Left = 12, Top = y + 3, Width = 110 });
				int x = 125;
				if (campo.Operador != null)
				{
					campo.Operador.SetBounds(x, y, 120, 21);
					form.Controls.Add(campo.Operador);
					x += 126;
				}
				campo.Control.SetBounds(x, y, largura - x - 30, 21);
				form.Controls.Add(campo.Control);
				y += 28;
			}
			var filtrar = new Button { Text = "Filtrar", Left = largura - 270, Top = y + 8, Width = 75 };
			var limpar = new Button { Text = "Limpar", Left = largura - 190, Top = y + 8, Width = 75 };
			var fechar = new Button { Text = "Fechar", Left = largura - 110, Top = y + 8, Width = 75, DialogResult = DialogResult.Cancel };
			filtrar.Click += (s, e) => { FiltrarCampos(); form.DialogResult = DialogResult.OK; };
			limpar.Click += (s, e) =>
			{
				foreach (CampoFiltro<T> campo in campos.Where(c => c.Control != null))
					LimpaControl(campo.Control);
				FiltrarCampos();
			};
			form.Controls.AddRange(new Control[] { filtrar, limpar, fechar });
			form.AcceptButton = filtrar;
			form.CancelButton = fechar;
			form.ClientSize = new Size(largura - 16, y + 44);
			return form;
		}

		private static void LimpaControl(Control control)
		{
			switch (control)
			{
				case BaseEnumComboBox combo: combo.SelectedIndex = 0; break;
				case WK.Radar.Windows.TextBoxSelecaoMultipla selecao: selecao.Selecionados = new uint[0]; break;
				case IDataBindControl ligado when control.GetType().IsGenericType: ligado.BindValue = null; break;
				default: control.Text = ""; break;
			}
		}
	}
}
