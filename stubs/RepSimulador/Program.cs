// Stand-in for a REP time clock (a device that cannot be had here). It listens on 127.0.0.1 at
// the port it is given and answers one plain text protocol, the same for every integration type:
//
//   request : one line "COMMAND [arguments]"; the commands marked (+) then take data lines
//             ended by a line "."
//   answer  : "OK", then the data lines, then a line "."   or   "ERRO <message>"
//
//   PING                     -> the manufacture number
//   LEITORES                 -> one line per reader: "<number>;<description>"
//   STATUS                   -> "<name>=<value>" lines: manufacture number, clock, counts, NSR, paper
//   RELOGIO <yyyy-MM-dd HH:mm:ss>       sets the clock (event c)
//   EMPREGADOR <cnpj>;<name>            sets the employer (event b)
//   FUNCIONARIOS             -> one line per employee: "<pis>;<name>;<card>;<card type>;<biometrics>"
//   GRAVAFUNCIONARIOS (+)    lines "<pis>;<name>" replace the employees, keeping their cards (event e)
//   GRAVABIOMETRIAS (+)      lines "<pis>;<card>;<card type>;<biometrics>" for known employees (event f)
//   MARCA <pis> <ddMMyyyyHHmm>          an employee punches: a type 3 record is added to the AFD
//   AFD [<ddMMyyyy> <ddMMyyyy>]         -> the AFD lines (those of the period; all when none) (event h)
//   EVENTOS                  -> one line per event: "<letter>;<yyyy-MM-dd HH:mm>"
//
// Biometrics are text templates separated by "|". The AFD file (Portaria 1510 layout: header,
// type 3 records NSR+3+ddMMyyyyHHmm+PIS, trailer) is kept on disk and survives restarts.
//
// Usage: RepSimulador <port> [--fabricacao <17 digits>] [--leitores "1:Entrada,2:Saída"] [--afd <file>]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RepSimulador
{
	public static class Program
	{
		private static readonly object trava = new object();
		private static string numeroFabricacao = "00000000000000001";
		private static readonly List<string> leitores = new List<string>();
		private static string arquivoAfd;
		private static TimeSpan desvioRelogio = TimeSpan.Zero;
		private static string empregador = "";
		/// <summary>pis → name;card;card type;biometrics</summary>
		private static readonly SortedDictionary<string, string[]> funcionarios = new SortedDictionary<string, string[]>();
		private static readonly List<string> eventos = new List<string>();

		private static DateTime Agora { get { return DateTime.Now + desvioRelogio; } }

		public static int Main(string[] args)
		{
			if (args.Length < 1 || !int.TryParse(args[0], out int porta))
			{
				Console.Error.WriteLine("Uso: RepSimulador <porta> [--fabricacao <número>] [--leitores \"1:Entrada,2:Saída\"] [--afd <arquivo>]");
				return 2;
			}
			arquivoAfd = "rep-" + porta + ".afd";
			for (int i = 1; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--fabricacao")
					numeroFabricacao = args[i + 1];
				else if (args[i] == "--leitores")
					leitores.AddRange(args[i + 1].Split(',').Select(l => l.Replace(':', ';')));
				else if (args[i] == "--afd")
					arquivoAfd = args[i + 1];
			}
			if (leitores.Count == 0)
				leitores.AddRange(new[] { "1;Leitor 1", "2;Leitor 2" });
			Evento('a');

			var servidor = new TcpListener(IPAddress.Loopback, porta);
			servidor.Start();
			Console.WriteLine("REP simulado ouvindo em 127.0.0.1:{0}", porta);
			while (true)
			{
				TcpClient cliente = servidor.AcceptTcpClient();
				new Thread(() => Atende(cliente)) { IsBackground = true }.Start();
			}
		}

		private static void Evento(char identificador)
		{
			eventos.Add(identificador + ";" + Agora.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
		}

		private static void Atende(TcpClient cliente)
		{
			using (cliente)
			{
				var encoding = new UTF8Encoding(false);
				var leitor = new StreamReader(cliente.GetStream(), encoding);
				var escritor = new StreamWriter(cliente.GetStream(), encoding) { NewLine = "\n", AutoFlush = true };
				try
				{
					for (string linha = leitor.ReadLine(); linha != null; linha = leitor.ReadLine())
					{
						string[] partes = linha.Split(new[] { ' ' }, 2);
						string comando = partes[0].ToUpperInvariant();
						string argumento = partes.Length > 1 ? partes[1] : "";
						var dados = new List<string>();
						if (comando == "GRAVAFUNCIONARIOS" || comando == "GRAVABIOMETRIAS")
							for (string dado = leitor.ReadLine(); dado != null && dado != "."; dado = leitor.ReadLine())
								dados.Add(dado);
						List<string> resposta;
						try
						{
							lock (trava)
								resposta = Executa(comando, argumento, dados);
						}
						catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
						{
							escritor.WriteLine("ERRO argumento inválido: " + argumento);
							continue;
						}
						if (resposta == null)
						{
							escritor.WriteLine("ERRO comando desconhecido: " + comando);
							continue;
						}
						escritor.WriteLine("OK");
						foreach (string dado in resposta)
							escritor.WriteLine(dado);
						escritor.WriteLine(".");
					}
				}
				catch (IOException)
				{
				}
			}
		}

		private static List<string> Executa(string comando, string argumento, List<string> dados)
		{
			switch (comando)
			{
				case "PING":
					return new List<string> { numeroFabricacao };
				case "LEITORES":
					return new List<string>(leitores);
				case "STATUS":
					return new List<string>
					{
						"fabricacao=" + numeroFabricacao,
						"relogio=" + Agora.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
						"empregador=" + empregador,
						"funcionarios=" + funcionarios.Count,
						"biometrias=" + funcionarios.Values.Count(f => f[3] != ""),
						"marcacoes=" + LinhasAfd().Count(l => l.Length > 9 && l[9] == '3'),
						"nsr=" + Nsr(),
						"papel=" + (Nsr() < 1000 ? "normal" : "pouco"),
					};
				case "RELOGIO":
					desvioRelogio = DateTime.ParseExact(argumento, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) - DateTime.Now;
					Evento('c');
					return new List<string>();
				case "EMPREGADOR":
					empregador = argumento;
					Evento('b');
					return new List<string>();
				case "FUNCIONARIOS":
					return funcionarios.Select(f => f.Key + ";" + string.Join(";", f.Value)).ToList();
				case "GRAVAFUNCIONARIOS":
					var novos = new SortedDictionary<string, string[]>();
					foreach (string[] campos in dados.Select(d => d.Split(';')))
						novos[campos[0]] = funcionarios.TryGetValue(campos[0], out string[] atual) ? new[] { campos[1], atual[1], atual[2], atual[3] } : new[] { campos[1], "", "", "" };
					funcionarios.Clear();
					foreach (var f in novos)
						funcionarios[f.Key] = f.Value;
					Evento('e');
					return new List<string>();
				case "GRAVABIOMETRIAS":
					foreach (string[] campos in dados.Select(d => d.Split(';')))
						if (funcionarios.TryGetValue(campos[0], out string[] funcionario))
							funcionarios[campos[0]] = new[] { funcionario[0], campos[1], campos[2], campos[3] };
					Evento('f');
					return new List<string>();
				case "MARCA":
					string[] marca = argumento.Split(' ');
					DateTime.ParseExact(marca[1], "ddMMyyyyHHmm", CultureInfo.InvariantCulture);
					GravaAfd(LinhasAfd().Where(l => l.Length > 9 && l[9] == '3').Concat(new[] { string.Format("{0:000000000}3{1}{2}", Nsr() + 1, marca[1], marca[0].PadLeft(12, '0')) }));
					return new List<string>();
				case "AFD":
					Evento('h');
					if (argumento.Trim() == "")
						return LinhasAfd();
					string[] periodo = argumento.Split(' ');
					DateTime inicio = DateTime.ParseExact(periodo[0], "ddMMyyyy", CultureInfo.InvariantCulture);
					DateTime fim = DateTime.ParseExact(periodo[1], "ddMMyyyy", CultureInfo.InvariantCulture);
					return LinhasAfd().Where(l => l.Length < 22 || l[9] != '3' || Data(l) >= inicio && Data(l) <= fim).ToList();
				case "EVENTOS":
					return new List<string>(eventos);
				default:
					return null;
			}
		}

		private static DateTime Data(string linha)
		{
			return DateTime.ParseExact(linha.Substring(10, 8), "ddMMyyyy", CultureInfo.InvariantCulture);
		}

		private static List<string> LinhasAfd()
		{
			return File.Exists(arquivoAfd) ? File.ReadAllLines(arquivoAfd).Where(l => l != "").ToList() : new List<string>();
		}

		private static long Nsr()
		{
			return LinhasAfd().Where(l => l.Length > 9 && l[9] == '3').Select(l => long.Parse(l.Substring(0, 9))).DefaultIfEmpty(0).Max();
		}

		/// <summary>Writes the AFD file: header, the punch records, trailer.</summary>
		private static void GravaAfd(IEnumerable<string> registros)
		{
			var linhas = registros.ToList();
			string hoje = Agora.ToString("ddMMyyyy", CultureInfo.InvariantCulture);
			linhas.Insert(0, "0000000001" + (empregador.Split(';')[0].PadRight(14).Substring(0, 14)) + numeroFabricacao.PadLeft(17, '0') + hoje);
			linhas.Add("999999999" + linhas.Count.ToString("000000000") + "9");
			File.WriteAllLines(arquivoAfd, linhas);
		}
	}
}
