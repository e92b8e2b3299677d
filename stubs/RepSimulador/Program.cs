// Stand-in for a REP time clock (a device that cannot be had here). It listens on 127.0.0.1 at
// the port it is given and answers one plain text protocol, the same for every integration type:
//
//   request : one line "COMMAND [arguments]"
//   answer  : "OK", then the data lines, then a line "."   or   "ERRO <message>"
//
//   PING        -> OK, one line: the manufacture number
//   LEITORES    -> OK, one line per reader: "<number>;<description>"
//
// Usage: RepSimulador <port> [--fabricacao <17 digits>] [--leitores "1:Entrada,2:Saída"]
using System;
using System.Collections.Generic;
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
		private static string numeroFabricacao = "00000000000000001";
		private static readonly List<string> leitores = new List<string>();

		public static int Main(string[] args)
		{
			if (args.Length < 1 || !int.TryParse(args[0], out int porta))
			{
				Console.Error.WriteLine("Uso: RepSimulador <porta> [--fabricacao <número>] [--leitores \"1:Entrada,2:Saída\"]");
				return 2;
			}
			for (int i = 1; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--fabricacao")
					numeroFabricacao = args[i + 1];
				else if (args[i] == "--leitores")
					leitores.AddRange(args[i + 1].Split(',').Select(l => l.Replace(':', ';')));
			}
			if (leitores.Count == 0)
				leitores.AddRange(new[] { "1;Leitor 1", "2;Leitor 2" });

			var servidor = new TcpListener(IPAddress.Loopback, porta);
			servidor.Start();
			Console.WriteLine("REP simulado ouvindo em 127.0.0.1:{0}", porta);
			while (true)
			{
				TcpClient cliente = servidor.AcceptTcpClient();
				new Thread(() => Atende(cliente)) { IsBackground = true }.Start();
			}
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
						List<string> resposta;
						lock (leitores)
							resposta = Executa(partes[0].ToUpperInvariant());
						if (resposta == null)
						{
							escritor.WriteLine("ERRO comando desconhecido: " + partes[0]);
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

		private static List<string> Executa(string comando)
		{
			switch (comando)
			{
				case "PING": return new List<string> { numeroFabricacao };
				case "LEITORES": return new List<string>(leitores);
				default: return null;
			}
		}
	}
}
