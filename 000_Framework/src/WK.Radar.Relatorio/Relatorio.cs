using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace WK.Radar.Relatorio
{
	public enum FormatoColunaRel
	{
		DDMMYYYY,
		DDMMYY,
	}

	/// <summary>Which dates the report configurator asks for.</summary>
	public enum TipoDataRelatorio
	{
		NenhumaData,
		Unica,
	}

	/// <summary>How the sub-lines of a report are used.</summary>
	public enum TipoUtilizacaoLinhaSub
	{
		Imprime,
		RepReg1510,
		MarcacaoPonto,
	}

	/// <summary>A document that writes a report file; the path of the file written.</summary>
	public interface IGeradorWKRel
	{
		string GeraRelatorio(AbreEmpresaResult empresa, string nomeRelatorio, string arquivoSaida);
	}

	/// <summary>A document whose report ExibeRelatoriosWKRel makes from a filter, once per company of the filter.</summary>
	public interface IDocumentoWKRel
	{
		/// <summary>Fills the report's columns and lines with the company's data that the filter asks for.</summary>
		void Preenche(AbreEmpresaResult empresa, FiltroWKRel filtro, ReflectionGeradorRelatorios gerador);
	}

	/// <summary>How the companies of a report are taken.</summary>
	public enum TipoFiltroBaseWKRel
	{
		/// <summary>One report for each company.</summary>
		SomenteUmaEmpresa,
	}

	/// <summary>What every report filter carries: the companies, and the layout of the module's function.</summary>
	public class FiltroBaseWKRel
	{
		public FiltroBaseWKRel(TipoFiltroBaseWKRel tipo, AbreEmpresaResult[] empresas, Modulo modulo, string funcao, string nomeRelatorio)
		{
			Tipo = tipo;
			Empresas = empresas;
			Modulo = modulo;
			Funcao = funcao;
			NomeRelatorio = nomeRelatorio;
		}

		public TipoFiltroBaseWKRel Tipo { get; }
		public AbreEmpresaResult[] Empresas { get; }
		public Modulo Modulo { get; }
		public string Funcao { get; }
		public string NomeRelatorio { get; }
	}

	/// <summary>The filter of an IDocumentoWKRel.</summary>
	public abstract class FiltroWKRel
	{
		public FiltroBaseWKRel FiltroBase { get; private set; }

		public void SetDadosFiltroBase(FiltroBaseWKRel filtroBase)
		{
			FiltroBase = filtroBase;
		}
	}

	/// <summary>A field of a report layout: its code, its title and its width.</summary>
	public class CampoLeiaute
	{
		[XmlAttribute("codigo")] public ushort Codigo { get; set; }
		[XmlAttribute("titulo")] public string Titulo { get; set; }
	}

	/// <summary>A report layout of a module's function (the module's relatorios.xml).</summary>
	[XmlType("leiaute")]
	public class LeiauteRelatorio
	{
		[XmlAttribute("funcao")] public string Funcao { get; set; }
		[XmlAttribute("nome")] public string Nome { get; set; }
		[XmlElement("campo")] public List<CampoLeiaute> Campos { get; set; }

		public override string ToString() { return Nome; }

		/// <summary>The layouts of the function in the module's relatorios.xml.</summary>
		public static List<LeiauteRelatorio> Lista(Modulo modulo, string funcao)
		{
			string arquivo = RadarInstalacao.GetDiretorioModulo(modulo) + "relatorios.xml";
			if (!File.Exists(arquivo))
				return new List<LeiauteRelatorio>();
			var serializer = new XmlSerializer(typeof(List<LeiauteRelatorio>), new XmlRootAttribute("leiautes"));
			using (var leitor = File.OpenRead(arquivo))
				return ((List<LeiauteRelatorio>)serializer.Deserialize(leitor)).Where(l => l.Funcao == funcao).ToList();
		}
	}

	/// <summary>A column of a report: the property of the line's object it shows, and its width.</summary>
	public class InformacaoColunaRelatorio
	{
		public InformacaoColunaRelatorio(Type tipo, string propriedade, int largura, bool visivel)
		{
			Tipo = tipo;
			Propriedade = propriedade;
			Largura = largura;
			Visivel = visivel;
		}

		public Type Tipo { get; }
		public string Propriedade { get; }
		public int Largura { get; }
		public bool Visivel { get; }

		/// <summary>The value of the object's property as text.</summary>
		public string Texto(object objeto)
		{
			object valor = Tipo.GetProperty(Propriedade, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto, null);
			string texto;
			switch (valor)
			{
				case null: texto = ""; break;
				case DateTime data: texto = data == DateTime.MinValue ? "" : data.ToString(Largura < 10 ? "dd/MM/yy" : "dd/MM/yyyy"); break;
				case decimal numero: texto = numero.ToString("0.00", CultureInfo.InvariantCulture); break;
				case Enum valorEnum: texto = EnumHelper.GetDescricao(valorEnum); break;
				default: texto = Convert.ToString(valor, CultureInfo.InvariantCulture); break;
			}
			return texto;
		}
	}

	/// <summary>A line of a report: an object, and the sub-lines printed under it.</summary>
	public class LinhaRelatorio
	{
		private readonly List<LinhaRelatorio> subordinadas = new List<LinhaRelatorio>();

		public LinhaRelatorio(object objeto) { Objeto = objeto; }

		public object Objeto { get; }
		public IEnumerable<LinhaRelatorio> LinhasSubordinadas { get { return subordinadas; } }

		public void AdicionaLinhaSubordinada(LinhaRelatorio linha) { subordinadas.Add(linha); }
	}

	/// <summary>
	/// The report stand-in for the print renderer: writes a plain-text file with the company, the
	/// layout's title, the period, the layout's columns at their widths, and the lines with their
	/// sub-lines indented.
	/// </summary>
	public class GeradorRelatorios
	{
		private readonly AbreEmpresaResult empresa;
		private readonly string nomeRelatorio;
		private readonly string arquivoSaida;
		private readonly LeiauteRelatorio leiaute;

		public GeradorRelatorios(AbreEmpresaResult empresa, Modulo modulo, string funcao, string nomeRelatorio, string arquivoSaida)
		{
			this.empresa = empresa;
			this.nomeRelatorio = nomeRelatorio;
			this.arquivoSaida = arquivoSaida;
			Funcao = funcao;
			leiaute = LeiauteRelatorio.Lista(modulo, funcao).FirstOrDefault(l => l.Nome == nomeRelatorio)
				?? throw new WKConsistenciaException(string.Format("O leiaute \"{0}\" do relatório {1} não existe.", nomeRelatorio, funcao));
			Colunas = new Dictionary<ushort, InformacaoColunaRelatorio>();
			Linhas = new List<LinhaRelatorio>();
		}

		public string Funcao { get; }
		public Dictionary<ushort, InformacaoColunaRelatorio> Colunas { get; }
		public List<LinhaRelatorio> Linhas { get; }
		public string Periodo { get; set; }

		/// <summary>Writes the report; the file's path.</summary>
		public string GeraRelatorio()
		{
			var campos = leiaute.Campos.Where(c => Colunas.ContainsKey(c.Codigo) && Colunas[c.Codigo].Visivel).ToList();
			var texto = new StringBuilder();
			texto.AppendLine(empresa.Empresa.ToString());
			texto.AppendLine(nomeRelatorio);
			if (!string.IsNullOrEmpty(Periodo))
				texto.AppendLine("Período: " + Periodo);
			texto.AppendLine();
			// A column is as wide as the layout says, or as its longest value, so every value prints whole.
			var larguras = campos.ToDictionary(c => c.Codigo, c => Todas(Linhas).Where(l => Colunas[c.Codigo].Tipo.IsInstanceOfType(l.Objeto))
				.Select(l => Colunas[c.Codigo].Texto(l.Objeto).Length).Concat(new[] { Colunas[c.Codigo].Largura }).Max());
			Escreve(texto, campos, null, c => (c.Titulo ?? "").PadRight(larguras[c.Codigo]).Substring(0, larguras[c.Codigo]), "");
			foreach (LinhaRelatorio linha in Linhas)
				EscreveLinha(texto, campos, larguras, linha, "");
			string arquivo = arquivoSaida;
			if (string.IsNullOrEmpty(arquivo))
			{
				string pasta = Path.Combine(RadarInstalacao.DiretorioDados, empresa.Empresa.Codigo, "Relatorios");
				Directory.CreateDirectory(pasta);
				arquivo = Path.Combine(pasta, string.Format("{0}-{1:yyyyMMddHHmmssfff}.txt", Funcao, DateTime.Now));
			}
			File.WriteAllText(arquivo, texto.ToString(), new UTF8Encoding(false));
			return arquivo;
		}

		private static IEnumerable<LinhaRelatorio> Todas(IEnumerable<LinhaRelatorio> linhas)
		{
			return linhas.SelectMany(l => new[] { l }.Concat(Todas(l.LinhasSubordinadas)));
		}

		private void EscreveLinha(StringBuilder texto, List<CampoLeiaute> campos, Dictionary<ushort, int> larguras, LinhaRelatorio linha, string recuo)
		{
			Escreve(texto, campos, linha.Objeto, c => Colunas[c.Codigo].Texto(linha.Objeto).PadRight(larguras[c.Codigo]), recuo);
			foreach (LinhaRelatorio sub in linha.LinhasSubordinadas)
				EscreveLinha(texto, campos, larguras, sub, recuo + "    ");
		}

		/// <summary>One line with the fields whose column reads the object's type (all for the titles).</summary>
		private void Escreve(StringBuilder texto, List<CampoLeiaute> campos, object objeto, Func<CampoLeiaute, string> valor, string recuo)
		{
			var valores = campos.Where(c => objeto == null || Colunas[c.Codigo].Tipo.IsInstanceOfType(objeto)).Select(valor);
			texto.AppendLine((recuo + string.Join(" ", valores)).TrimEnd());
		}
	}

	/// <summary>Fills a report's columns and lines from objects, by reflection.</summary>
	public class ReflectionGeradorRelatorios
	{
		private readonly GeradorRelatorios gerador;

		public ReflectionGeradorRelatorios(GeradorRelatorios gerador)
		{
			this.gerador = gerador;
		}

		public void AdicionaColuna(ushort codigo, InformacaoColunaRelatorio coluna)
		{
			gerador.Colunas[codigo] = coluna;
		}

		public void AdicionaLinha(LinhaRelatorio linha)
		{
			gerador.Linhas.Add(linha);
		}

		public void SetCabecalhoPeriodo(DateTime inicio, DateTime fim, FormatoColunaRel formato)
		{
			string padrao = formato == FormatoColunaRel.DDMMYY ? "dd/MM/yy" : "dd/MM/yyyy";
			gerador.Periodo = inicio.ToString(padrao) + " a " + fim.ToString(padrao);
		}
	}
}

namespace WK.Radar.RadarInterop
{
	/// <summary>What the report configurator answered: whether to print, and the layout chosen.</summary>
	public class ExibeConfiguradorResult
	{
		public bool GerarRelatorio;
		/// <summary>The name of the layout chosen.</summary>
		public string nomeRelatorio;
		public Modulo Modulo;
		public string Funcao;
		public string Titulo;
	}
}
