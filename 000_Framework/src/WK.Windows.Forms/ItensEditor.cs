using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WK.Windows.Forms
{
	/// <summary>The steps of an item editor; each step stands under the names the forms use.</summary>
	public enum TipoAcaoItensEditor
	{
		/// <summary>Fill the controls from the item.</summary>
		PrepararDadosParaEdicao,
		PreenchimentoControles = PrepararDadosParaEdicao,
		AntesAlterar = PrepararDadosParaEdicao,
		/// <summary>Read the controls into the item.</summary>
		LerDadosParaEdicao,
		SalvaModificacoes = LerDadosParaEdicao,
		DepoisEditarCampos = LerDadosParaEdicao,
		/// <summary>Add the new item to the list.</summary>
		Confirmar,
		Adicao = Confirmar,
		AposIncluir = Confirmar,
		/// <summary>Put the altered item in place of the one at ItemIndex.</summary>
		Editar,
		Edicao = Editar,
		AposAlterar = Editar,
		/// <summary>Remove the item at ItemIndex.</summary>
		Excluir,
		Remocao = Excluir,
		AposRemover = Excluir,
	}

	public class ItensEditorEventArgs : EventArgs
	{
		public ItensEditorEventArgs(TipoAcaoItensEditor acao, object objetoEmEdicao, int itemIndex, Control controleOrigem)
		{
			Acao = acao;
			ObjetoEmEdicao = objetoEmEdicao;
			ItemIndex = itemIndex;
			ControleOrigem = controleOrigem;
		}

		public TipoAcaoItensEditor Acao { get; }
		public object ObjetoEmEdicao { get; }
		public int ItemIndex { get; }
		public Control ControleOrigem { get; }
	}

	public delegate void ItensEditorEventHandler(object source, ItensEditorEventArgs e);

	/// <summary>
	/// Edits the items of a list shown in a grid, with Adicionar, Alterar and Remover buttons: a
	/// row chosen in the grid is shown in the controls; the form's Acao handler does each step.
	/// A WKConsistenciaException of the handler is shown to the user.
	/// </summary>
	public class ItensEditor : Component
	{
		private WKGrid grid;
		private Button adicionarButton, alterarButton, removerButton;
		private int itemIndex = -1;

		public event ItensEditorEventHandler Acao;

		public Type TipoDadoEdicao { get; set; }
		public object ObjetoEmEdicao { get; private set; }

		public WKGrid Grid
		{
			get { return grid; }
			set
			{
				grid = value;
				grid.RowSelectionChanged += (s, e) => { if (e.SelectedRows.Length == 1) Edita(e.SelectedRows[0] - 1); };
			}
		}

		public Button AdicionarButton
		{
			get { return adicionarButton; }
			set { adicionarButton = value; adicionarButton.Click += (s, e) => Adiciona(); }
		}

		public Button AlterarButton
		{
			get { return alterarButton; }
			set { alterarButton = value; alterarButton.Click += (s, e) => Altera(); }
		}

		public Button RemoverButton
		{
			get { return removerButton; }
			set { removerButton = value; removerButton.Click += (s, e) => Remove(); }
		}

		private object Novo() { return TipoDadoEdicao == null ? null : Activator.CreateInstance(TipoDadoEdicao, true); }

		private bool Dispara(TipoAcaoItensEditor acao, object objeto, Control origem)
		{
			try
			{
				Acao?.Invoke(this, new ItensEditorEventArgs(acao, objeto, itemIndex, origem));
				return true;
			}
			catch (WKConsistenciaException e)
			{
				MessageBox.Show(grid?.FindForm(), e.Message, WinApp.Current != null ? WinApp.Current.Titulo : "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		private void Habilita()
		{
			if (alterarButton != null)
				alterarButton.Enabled = itemIndex >= 0;
			if (removerButton != null)
				removerButton.Enabled = itemIndex >= 0;
		}

		/// <summary>Starts a new item: the controls are cleared.</summary>
		public void OnInclusao()
		{
			itemIndex = -1;
			ObjetoEmEdicao = Novo();
			Habilita();
			if (ObjetoEmEdicao != null)
				Dispara(TipoAcaoItensEditor.PrepararDadosParaEdicao, ObjetoEmEdicao, null);
		}

		/// <summary>Shows a copy of the item at the index in the controls.</summary>
		public void Edita(int indice)
		{
			var itens = grid?.DataSource as IList;
			if (itens == null || indice < 0 || indice >= itens.Count)
				return;
			itemIndex = indice;
			ObjetoEmEdicao = itens[indice] is ICloneable clonavel ? clonavel.Clone() : itens[indice];
			Habilita();
			Dispara(TipoAcaoItensEditor.PrepararDadosParaEdicao, ObjetoEmEdicao, grid);
		}

		/// <summary>Adds a new item read from the controls.</summary>
		public void Adiciona()
		{
			object novo = Novo();
			if (Dispara(TipoAcaoItensEditor.LerDadosParaEdicao, novo, adicionarButton))
				Dispara(TipoAcaoItensEditor.Confirmar, novo, adicionarButton);
		}

		/// <summary>Puts the item shown, read from the controls, in place of the chosen one.</summary>
		public void Altera()
		{
			if (itemIndex < 0)
				return;
			object objeto = ObjetoEmEdicao;
			if (Dispara(TipoAcaoItensEditor.LerDadosParaEdicao, objeto, alterarButton))
				Dispara(TipoAcaoItensEditor.Editar, objeto, alterarButton);
		}

		/// <summary>Removes the chosen item.</summary>
		public void Remove()
		{
			var itens = grid?.DataSource as IList;
			if (itemIndex < 0 || itens == null || itemIndex >= itens.Count)
				return;
			Dispara(TipoAcaoItensEditor.Excluir, itens[itemIndex], removerButton);
		}
	}
}
