using System;
using System.Linq;
using System.Windows.Forms;
using WK.Windows;
using WK.Windows.Forms;

namespace WK.Radar.Windows
{
	/// <summary>A program of the product: once its main form is created, before it shows, it opens a company.</summary>
	public partial class RadarWinApp : WinApp
	{
		public static new RadarWinApp Current
		{
			get { return (RadarWinApp)WinApp.Current; }
		}

		/// <summary>Opens the company that RADAR_EMPRESA names, else the first one.</summary>
		protected override void Iniciou()
		{
			var empresas = Empresa.Lista();
			string codigo = RadarInstalacao.CodigoEmpresaInicial;
			Empresa empresa = codigo == null ? empresas.FirstOrDefault() : empresas.FirstOrDefault(e => e.Codigo == codigo);
			if (empresa == null)
			{
				MessageBox.Show(MainForm, "Nenhuma empresa encontrada em " + RadarInstalacao.DiretorioDados + ".", Titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			AbreEmpresa(empresa);
		}

		public void AbreEmpresa(Empresa empresa)
		{
			try
			{
				MainForm.Cursor = Cursors.WaitCursor;
				RadarInstance.AbreEmpresa(empresa);
			}
			catch (Exception erro)
			{
				MostraErro(erro);
			}
			finally
			{
				MainForm.Cursor = Cursors.Default;
			}
			MainForm.Text = RadarInstance.TemEmpresaAberta ? Titulo + " - " + RadarInstance.EmpresaAtual.Empresa : Titulo;
		}

		/// <summary>Shows the companies in a plain list and opens the chosen one.</summary>
		public void EscolheEmpresa()
		{
			using (var form = new Form { Text = "Abrir Empresa", Width = 360, Height = 300, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				var lista = new ListBox { Dock = DockStyle.Fill };
				lista.Items.AddRange(Empresa.Lista().ToArray());
				var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				lista.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
				form.Controls.Add(lista);
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				if (form.ShowDialog(MainForm) == DialogResult.OK && lista.SelectedItem != null)
					AbreEmpresa((Empresa)lista.SelectedItem);
			}
		}

		/// <summary>Opens the open company again, so every form reads its data again.</summary>
		public void Atualiza()
		{
			if (RadarInstance.TemEmpresaAberta)
				AbreEmpresa(RadarInstance.EmpresaAtual.Empresa);
		}

		public void FechaEmpresa()
		{
			RadarInstance.FechaEmpresa();
			MainForm.Text = Titulo;
		}
	}

	/// <summary>A data form of the product: checks the user's permission when a company opens.</summary>
	public class RadarDataForm : DataForm
	{
		public RadarDataForm()
		{
			RadarInstance.AbriuEmpresa += VerificaPermissao;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				RadarInstance.AbriuEmpresa -= VerificaPermissao;
			base.Dispose(disposing);
		}

		private void VerificaPermissao(object sender, EmpresaEventArgs e)
		{
			if (!PossuiPermissao())
			{
				MessageBox("O usuário " + RadarInstalacao.Usuario + " não tem permissão de acesso a esta função nesta empresa.", MessageBoxIcon.Exclamation);
				RadarInstance.FechaEmpresa();
			}
		}
	}

	/// <summary>A record editor of the product: writes the audit log of the open company.</summary>
	public class RadarRegistroEditor : RegistroEditor
	{
		public void LogInclusao(int registro, RadarLog.TipoProcessoLog processo, string mensagem)
		{
			RadarLog.Grava(RadarInstance.EmpresaAtual, processo, RadarLog.TipoAcaoLog.Inclusao, registro, mensagem);
		}

		public void AlteracaoDe(int registro, RadarLog.TipoProcessoLog processo, string mensagem)
		{
			RadarLog.Grava(RadarInstance.EmpresaAtual, processo, RadarLog.TipoAcaoLog.AlteracaoDe, registro, mensagem);
		}

		public void AlteracaoPara(int registro, RadarLog.TipoProcessoLog processo, string mensagem)
		{
			RadarLog.Grava(RadarInstance.EmpresaAtual, processo, RadarLog.TipoAcaoLog.AlteracaoPara, registro, mensagem);
		}

		public void LogExclusao(int registro, RadarLog.TipoProcessoLog processo, string mensagem)
		{
			RadarLog.Grava(RadarInstance.EmpresaAtual, processo, RadarLog.TipoAcaoLog.Exclusao, registro, mensagem);
		}
	}

	/// <summary>The status bar of the product's forms: action, records, company and user.</summary>
	public class RadarStatusBar : WKStatusBar
	{
		public RadarStatusBar()
		{
			RadarInstance.InicializouEmpresa += (s, e) => Informacao = e.Empresa.Empresa + " | " + RadarInstalacao.Usuario;
			RadarInstance.FechouEmpresa += (s, e) => Informacao = "";
		}
	}
}
