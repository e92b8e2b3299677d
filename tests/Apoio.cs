using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WK.Radar;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>A copy of the sample data in a temporary folder, set as RADAR_DADOS.</summary>
	public sealed class Dados : IDisposable
	{
		public static readonly string Raiz = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Dados).Assembly.Location), ".."));

		public Dados()
		{
			Pasta = Path.Combine(Path.GetTempPath(), "ponto-testes-" + Guid.NewGuid().ToString("N"));
			Copia(Path.Combine(Raiz, "dados"), Pasta);
			Environment.SetEnvironmentVariable("RADAR_DADOS", Pasta);
			Reinicia();
		}

		/// <summary>As at a program's start: no company and nobody listening to RadarInstance.</summary>
		private static void Reinicia()
		{
			foreach (string evento in new[] { "AbriuEmpresa", "InicializouEmpresa", "FechouEmpresa" })
				typeof(RadarInstance).GetField(evento, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			RadarInstance.FechaEmpresa();
		}

		public string Pasta { get; }

		public Empresa Empresa { get { return Empresa.Lista().First(); } }

		/// <summary>Opens the sample company, as the program does at start.</summary>
		public AbreEmpresaResult Abre()
		{
			RadarInstance.AbreEmpresa(Empresa);
			return RadarInstance.EmpresaAtual;
		}

		internal static void Copia(string origem, string destino)
		{
			Directory.CreateDirectory(destino);
			foreach (string arquivo in Directory.GetFiles(origem))
				File.Copy(arquivo, Path.Combine(destino, Path.GetFileName(arquivo)));
			foreach (string pasta in Directory.GetDirectories(origem))
				Copia(pasta, Path.Combine(destino, Path.GetFileName(pasta)));
		}

		public void Dispose()
		{
			Reinicia();
			Directory.Delete(Pasta, true);
		}
	}

	/// <summary>Runs a form's handler, closing the modal windows it opens and keeping their texts.</summary>
	public static class Dialogos
	{
		/// <summary>
		/// A window that is no message box (and that qual accepts) is first handed to preenche (which may use it). A
		/// watching thread asks every open window, on its own thread, whether it is a modal one; a progress window
		/// is left to close by itself.
		/// </summary>
		public static List<string> Executa(Action acao, DialogResult resposta = DialogResult.OK, Action<Form> preenche = null, Func<Form, bool> qual = null, Func<string, DialogResult> respostaPara = null)
		{
			var textos = new List<string>();
			var tratados = new HashSet<Form>();
			bool fim = false;
			var vigia = new Thread(() =>
			{
				while (!Volatile.Read(ref fim))
				{
					Thread.Sleep(100);
					Form[] abertos;
					try
					{
						abertos = Application.OpenForms.Cast<Form>().ToArray();
					}
					catch (InvalidOperationException)
					{
						continue;
					}
					foreach (Form form in abertos.Where(f => f.IsHandleCreated && !f.IsDisposed))
					{
						try
						{
							form.BeginInvoke((Action)(() =>
							{
								if (!form.Modal || !form.Visible || form is WK.Radar.Windows.ProgressBarForm || !tratados.Add(form))
									return;
								string texto = Texto(form);
								textos.Add(texto);
								if (preenche != null && form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) == null && (qual == null || qual(form)))
								{
									var usa = preenche;
									preenche = null;
									usa(form);
								}
								form.DialogResult = respostaPara?.Invoke(texto) ?? resposta;
								form.Close();
							}));
						}
						catch (InvalidOperationException)
						{
						}
					}
				}
			}) { IsBackground = true };
			vigia.Start();
			try
			{
				acao();
			}
			finally
			{
				Volatile.Write(ref fim, true);
				vigia.Join();
			}
			return textos;
		}

		private static string Texto(Form form)
		{
			var campo = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return campo != null ? (string)campo.GetValue(form) : form.Text;
		}
	}

	/// <summary>A program started by its Main on a thread of its own, with the sample company open.</summary>
	public sealed class Programa : IDisposable
	{
		private readonly Thread thread;

		/// <summary>A form of a program run on its own thread, with the company already open.</summary>
		public Programa(Func<Form> cria)
		{
			Form form = null;
			thread = new Thread(() => { form = cria(); Application.Run(form); });
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			var limite = DateTime.Now.AddSeconds(30);
			while (form == null || !Carregado(form))
			{
				if (DateTime.Now > limite)
					throw new TimeoutException("O formulário não abriu.");
				Thread.Sleep(50);
			}
			Form = form;
			Form.Invoke((Action)Application.DoEvents);
		}

		public Programa(Action main)
		{
			var anterior = WK.Windows.WinApp.Current;
			thread = new Thread(() => main());
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			var limite = DateTime.Now.AddSeconds(30);
			while (!(RadarInstance.TemEmpresaAberta && WK.Windows.WinApp.Current != anterior && WK.Windows.WinApp.Current.MainForm != null
				&& Carregado(WK.Windows.WinApp.Current.MainForm)))
			{
				if (DateTime.Now > limite)
					throw new TimeoutException("O programa não abriu a empresa.");
				Thread.Sleep(50);
			}
			Form = WK.Windows.WinApp.Current.MainForm;
			// What the window's first showing queued (layout, focus) runs before the test.
			Form.Invoke((Action)Application.DoEvents);
		}

		/// <summary>Shown, with its Load run to the end (Mono shows the form and creates its handle before Load).</summary>
		private static bool Carregado(Form form)
		{
			return form.Visible && form.IsHandleCreated && (bool)typeof(Form).GetField("is_loaded", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		public Form Form { get; }

		/// <summary>Runs the action on the program's thread; the texts of the windows it opened.</summary>
		public List<string> Executa(Action acao, DialogResult resposta = DialogResult.OK, Action<Form> preenche = null, Func<Form, bool> qual = null, Func<string, DialogResult> respostaPara = null)
		{
			try
			{
				return (List<string>)Form.Invoke((Func<List<string>>)(() => Dialogos.Executa(acao, resposta, preenche, qual, respostaPara)));
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public T Le<T>(Func<T> leitura)
		{
			return (T)Form.Invoke(leitura);
		}

		public T Campo<T>(string nome)
		{
			return Privado.Campo<T>(Form, nome);
		}

		public void Dispose()
		{
			if (!Form.IsDisposed && Form.IsHandleCreated)
				Form.Invoke((Action)Form.Close);
			thread.Join(10000);
		}
	}

	/// <summary>Base of the tests of one program: the sample data and the program started on it.</summary>
	public abstract class TesteDePrograma : IDisposable
	{
		protected readonly Dados dados = new Dados();
		protected readonly Programa programa;

		protected TesteDePrograma(Action main)
		{
			programa = new Programa(main);
		}

		public virtual void Dispose()
		{
			programa.Dispose();
			dados.Dispose();
		}

		/// <summary>The audit log of the open company.</summary>
		protected RadarLog.Entrada[] Log { get { return new WK.Radar.Data.RadarXmlDataService<RadarLog.Entrada>(Modulo.Default, "log", "entrada").Busca(RadarInstance.EmpresaAtual); } }

		protected WK.Windows.Forms.RegistroEditor Editor { get { return ((WK.Windows.Forms.DataForm)programa.Form).Editor; } }
		protected T Controle<T>(string nome) { return programa.Campo<T>(nome); }
	}

	/// <summary>Reads and calls the private members of the programs' forms.</summary>
	public static class Privado
	{
		public static T Campo<T>(object objeto, string nome)
		{
			return (T)objeto.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);
		}

		public static object Chama(object objeto, string nome, params object[] args)
		{
			try
			{
				for (Type tipo = objeto.GetType(); ; tipo = tipo.BaseType)
				{
					MethodInfo metodo = tipo.GetMethod(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
					if (metodo != null)
						return metodo.Invoke(objeto, args);
				}
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}

	/// <summary>A running REP stand-in (stubs/RepSimulador) on a free port of this machine.</summary>
	public sealed class Simulador : IDisposable
	{
		private readonly Process processo;

		public Simulador(params string[] argumentos)
		{
			var livre = new TcpListener(System.Net.IPAddress.Loopback, 0);
			livre.Start();
			Porta = ((System.Net.IPEndPoint)livre.LocalEndpoint).Port;
			livre.Stop();
			string exe = Path.Combine(Dados.Raiz, "out", "RepSimulador.exe");
			processo = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Porta + " --afd \"" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".afd") + "\" " + string.Join(" ", argumentos.Select(a => "\"" + a + "\"")))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
			});
			processo.StandardOutput.ReadLine();
		}

		public int Porta { get; }

		/// <summary>Sends a command of the device's protocol; the data lines of the answer.</summary>
		public List<string> Envia(string comando, params string[] dados)
		{
			using (var cliente = new TcpClient("127.0.0.1", Porta))
			{
				var leitor = new StreamReader(cliente.GetStream());
				var escritor = new StreamWriter(cliente.GetStream()) { NewLine = "\n", AutoFlush = true };
				escritor.WriteLine(comando);
				if (dados.Length > 0)
				{
					foreach (string dado in dados)
						escritor.WriteLine(dado);
					escritor.WriteLine(".");
				}
				Assert.Equal("OK", leitor.ReadLine());
				var linhas = new List<string>();
				for (string linha = leitor.ReadLine(); linha != "."; linha = leitor.ReadLine())
					linhas.Add(linha);
				return linhas;
			}
		}

		public void Dispose()
		{
			if (processo.HasExited)
				return;
			processo.Kill();
			processo.WaitForExit();
		}
	}
}
