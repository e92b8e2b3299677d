using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace WK.Importacao
{
	/// <summary>A Biz that saves the records an import reads.</summary>
	public interface ISupportImportacao
	{
		void GravaImportacao(object registro);
	}

	/// <summary>Gives the value of a key of a record, in place of its property.</summary>
	public delegate object CustomChaveHandler(object registro);

	/// <summary>A way to give a field by another value of the record it points to (a key).</summary>
	public class ChaveDisponivel
	{
		[XmlAttribute("descricao")] public string Descricao { get; set; }
		/// <summary>The property of the pointed record that holds the key.</summary>
		[XmlAttribute("propriedade")] public string BindingProperty { get; set; }

		public event CustomChaveHandler CustomChaveHandler;

		public object GetValor(object registro)
		{
			if (CustomChaveHandler != null)
				return CustomChaveHandler(registro);
			return registro.GetType().GetProperty(BindingProperty).GetValue(registro, null);
		}
	}

	/// <summary>A field a layout may hold: the property it fills, the items of a list, the keys.</summary>
	public class CampoDisponivelReflection
	{
		public CampoDisponivelReflection() { Chaves = new List<ChaveDisponivel>(); }

		[XmlAttribute("codigo")] public int Codigo { get; set; }
		[XmlAttribute("descricao")] public string Descricao { get; set; }
		/// <summary>The property (a path with dots) of the record.</summary>
		[XmlAttribute("propriedade")] public string BindingProperty { get; set; }
		/// <summary>For a list of objects, the properties of each item, separated by commas.</summary>
		[XmlAttribute("itens")] public string PropriedadesItem { get; set; }
		/// <summary>The Biz whose records the keys look up (their Id fills the field).</summary>
		[XmlAttribute("bizChave")] public string TipoBizChave { get; set; }
		[XmlElement("chave")] public List<ChaveDisponivel> Chaves { get; set; }

		public ChaveDisponivel[] GetChaves() { return Chaves.ToArray(); }
	}

	/// <summary>One item of a chosen layout.</summary>
	public abstract class ItemEscolhido
	{
	}

	/// <summary>A field of a chosen layout, with the key it is given by (empty: the value itself).</summary>
	public class CampoEscolhido : ItemEscolhido
	{
		public CampoEscolhido(CampoDisponivelReflection campo, string chave)
		{
			Campo = campo;
			Chave = chave ?? "";
		}

		public CampoDisponivelReflection Campo { get; }
		public string Chave { get; }
	}

	/// <summary>A layout: the fields of each line in order, and their separator.</summary>
	public class FormatoImportacao
	{
		private readonly List<ItemEscolhido> itens;

		public FormatoImportacao(IEnumerable<ItemEscolhido> itens, string separador)
		{
			this.itens = itens.ToList();
			Separador = string.IsNullOrEmpty(separador) ? ";" : separador;
		}

		public string Separador { get; }

		public ItemEscolhido[] GetItensEscolhidos() { return itens.ToArray(); }
	}

	/// <summary>
	/// The text of values in a layout: dates dd/MM/yyyy, times HH:mm, months MM/yyyy, enums by
	/// name, lists with "|" between items and "/" between the properties of an item.
	/// </summary>
	public static class ValorTexto
	{
		public static string De(object valor, string propriedadesItem = null)
		{
			switch (valor)
			{
				case null: return "";
				case string texto: return texto;
				case DateTime data: return data.TimeOfDay == TimeSpan.Zero ? data.ToString("dd/MM/yyyy") : data.ToString("dd/MM/yyyy HH:mm");
				case TimeSpan hora: return new Hora(hora).ToStringHorasMinutos();
				case MesAno mesAno: return mesAno.ToString();
				case Hora hora: return hora.ToStringHorasMinutos();
				case IFormattable numero when !(valor is Enum): return numero.ToString(null, CultureInfo.InvariantCulture);
				case IEnumerable itens:
					return string.Join("|", itens.Cast<object>().Select(item => string.IsNullOrEmpty(propriedadesItem) ? De(item)
						: string.Join("/", propriedadesItem.Split(',').Select(p => De(item.GetType().GetProperty(p.Trim()).GetValue(item, null))))));
				default: return valor.ToString();
			}
		}

		public static object Para(Type tipo, string texto, string propriedadesItem = null)
		{
			texto = texto.Trim();
			if (tipo == typeof(string))
				return texto;
			if (tipo.IsGenericType && tipo.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type tipoItem = tipo.GetGenericArguments()[0];
				var lista = (IList)Activator.CreateInstance(tipo);
				foreach (string item in texto.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
				{
					if (string.IsNullOrEmpty(propriedadesItem))
					{
						lista.Add(Para(tipoItem, item));
						continue;
					}
					object objeto = Activator.CreateInstance(tipoItem);
					string[] valores = item.Split('/');
					string[] propriedades = propriedadesItem.Split(',');
					for (int i = 0; i < propriedades.Length && i < valores.Length; i++)
					{
						PropertyInfo propriedade = tipoItem.GetProperty(propriedades[i].Trim());
						propriedade.SetValue(objeto, Para(propriedade.PropertyType, valores[i]), null);
					}
					lista.Add(objeto);
				}
				return lista;
			}
			if (texto == "")
				return tipo.IsValueType ? Activator.CreateInstance(tipo) : null;
			if (tipo.IsEnum)
				return Enum.Parse(tipo, texto, true);
			if (tipo == typeof(DateTime))
				return DateTime.ParseExact(texto, new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm", "ddMMyyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
			if (tipo == typeof(TimeSpan))
				return Conversao.ParaHora(texto).ToTimeSpan();
			if (tipo == typeof(Hora))
				return Conversao.ParaHora(texto);
			if (typeof(MesAno).IsAssignableFrom(tipo))
			{
				var mesAno = (MesAno)Activator.CreateInstance(tipo);
				DateTime data = DateTime.ParseExact(texto, "MM/yyyy", CultureInfo.InvariantCulture);
				mesAno.Ano = data.Year;
				mesAno.Mes = data.Month;
				return mesAno;
			}
			if (tipo == typeof(bool))
				return bool.Parse(texto);
			return Convert.ChangeType(texto, tipo, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>Reads and writes the property paths ("A.B") of a record.</summary>
	internal static class Caminho
	{
		public static PropertyInfo Propriedade(Type tipo, string caminho)
		{
			PropertyInfo propriedade = null;
			foreach (string nome in caminho.Split('.'))
			{
				propriedade = tipo.GetProperty(nome) ?? throw new WKException("Propriedade inexistente: " + caminho);
				tipo = propriedade.PropertyType;
			}
			return propriedade;
		}

		public static object Le(object registro, string caminho)
		{
			foreach (string nome in caminho.Split('.'))
				registro = registro == null ? null : registro.GetType().GetProperty(nome).GetValue(registro, null);
			return registro;
		}

		public static void Grava(object registro, string caminho, object valor)
		{
			string[] nomes = caminho.Split('.');
			for (int i = 0; i < nomes.Length - 1; i++)
			{
				PropertyInfo intermediaria = registro.GetType().GetProperty(nomes[i]);
				object proximo = intermediaria.GetValue(registro, null);
				if (proximo == null)
				{
					proximo = Activator.CreateInstance(intermediaria.PropertyType);
					intermediaria.SetValue(registro, proximo, null);
				}
				registro = proximo;
			}
			registro.GetType().GetProperty(nomes[nomes.Length - 1]).SetValue(registro, valor, null);
		}
	}

	/// <summary>Base of the imports and exports of one function: its fields, record type and Biz.</summary>
	public abstract class TransferenciaReflection
	{
		protected readonly CampoDisponivelReflection[] camposDisponiveis;
		protected readonly Type tipoObjeto;
		protected readonly Type tipoBiz;

		protected TransferenciaReflection(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
		{
			this.camposDisponiveis = camposDisponiveis;
			this.tipoObjeto = Tipo(tipoObjeto);
			this.tipoBiz = Tipo(tipoBiz);
		}

		/// <summary>A type named by its full name, in whichever loaded assembly holds it.</summary>
		public static Type Tipo(string nome)
		{
			return Type.GetType(nome) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(nome)).FirstOrDefault(t => t != null)
				?? throw new WKException("Tipo inexistente: " + nome);
		}

		/// <summary>The Biz of the function, on the open company.</summary>
		protected virtual object CriaBiz()
		{
			return Activator.CreateInstance(tipoBiz);
		}
	}

	/// <summary>Reads a delimited text file into records and hands each to the Biz.</summary>
	public class ImportacaoReflection : TransferenciaReflection
	{
		public ImportacaoReflection(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
			: base(camposDisponiveis, tipoObjeto, tipoBiz)
		{
		}

		/// <summary>How many records were saved by the last import.</summary>
		public int RegistrosImportados { get; private set; }

		/// <summary>Imports each line; a bad line becomes an occurrence and the others go on.</summary>
		public virtual void FazImportacao(Stream input, FormatoImportacao formato, ref OcorrenciaCollection ocorrencias)
		{
			var importacao = (ISupportImportacao)CriaBiz();
			var campos = formato.GetItensEscolhidos().OfType<CampoEscolhido>().ToList();
			var chaves = new Dictionary<CampoEscolhido, Dictionary<string, object>>();
			RegistrosImportados = 0;
			var leitor = new StreamReader(input, Encoding.UTF8);
			int numero = 0;
			for (string linha = leitor.ReadLine(); linha != null; linha = leitor.ReadLine())
			{
				numero++;
				if (linha.Trim() == "")
					continue;
				try
				{
					string[] valores = linha.Split(new[] { formato.Separador }, StringSplitOptions.None);
					if (valores.Length < campos.Count)
						throw new WKConsistenciaException(string.Format("A linha tem {0} campo(s), o leiaute {1}.", valores.Length, campos.Count));
					object registro = Activator.CreateInstance(tipoObjeto);
					for (int i = 0; i < campos.Count; i++)
					{
						CampoDisponivelReflection campo = campos[i].Campo;
						Type tipo = Caminho.Propriedade(tipoObjeto, campo.BindingProperty).PropertyType;
						object valor = campos[i].Chave != "" ? PorChave(campos[i], valores[i], chaves)
							: ConverteValorStringParaValorPropriedade(tipo, campo, campos[i], valores[i]);
						SetValorReflection(registro, campo, valor);
					}
					GravaRegistro(importacao, registro);
				}
				catch (Exception e) when (e is WKException || e is FormatException || e is OverflowException || e is ArgumentException)
				{
					ocorrencias.Add(new OcorrenciaException(string.Format("Linha {0}: {1}", numero, e.Message), linha, e));
				}
			}
		}

		/// <summary>The id of the record whose key holds the value.</summary>
		private object PorChave(CampoEscolhido escolhido, string valor, Dictionary<CampoEscolhido, Dictionary<string, object>> chaves)
		{
			if (!chaves.TryGetValue(escolhido, out var porValor))
			{
				ChaveDisponivel chave = escolhido.Campo.Chaves.First(c => c.Descricao == escolhido.Chave);
				var biz = Activator.CreateInstance(Tipo(escolhido.Campo.TipoBizChave));
				var registros = (IEnumerable)biz.GetType().GetMethod("Busca", Type.EmptyTypes).Invoke(biz, null);
				porValor = new Dictionary<string, object>();
				foreach (object registro in registros)
				{
					string texto = Convert.ToString(chave.GetValor(registro));
					if (texto != "" && !porValor.ContainsKey(texto))
						porValor[texto] = registro.GetType().GetProperty("Id").GetValue(registro, null);
				}
				chaves[escolhido] = porValor;
			}
			if (!porValor.TryGetValue(valor.Trim(), out object id))
				throw new WKConsistenciaException(string.Format("{0} \"{1}\" não encontrado.", escolhido.Chave, valor.Trim()));
			return id;
		}

		protected virtual void SetValorReflection(object objeto, CampoDisponivelReflection campo, object valor)
		{
			Type tipo = Caminho.Propriedade(objeto.GetType(), campo.BindingProperty).PropertyType;
			Caminho.Grava(objeto, campo.BindingProperty, valor == null || tipo.IsInstanceOfType(valor) ? valor : Convert.ChangeType(valor, tipo));
		}

		protected virtual object ConverteValorStringParaValorPropriedade(Type propertyType, CampoDisponivelReflection campoDisponivel, CampoEscolhido campoEscolhido, string valor)
		{
			return ValorTexto.Para(propertyType, valor, campoDisponivel.PropriedadesItem);
		}

		protected virtual void GravaRegistro(ISupportImportacao importacao, object registro)
		{
			importacao.GravaImportacao(registro);
			RegistrosImportados++;
		}
	}

	/// <summary>Writes the records that the Biz finds for the filter to a delimited text file.</summary>
	public class ExportacaoReflection : TransferenciaReflection
	{
		public ExportacaoReflection(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
			: base(camposDisponiveis, tipoObjeto, tipoBiz)
		{
		}

		/// <summary>The Biz's filter; none reads all records.</summary>
		public object Filtro { get; set; }

		/// <summary>The records of the Biz's Busca for the filter.</summary>
		protected virtual object[] BuscaRegistros()
		{
			object biz = CriaBiz();
			MethodInfo busca = Filtro == null ? tipoBiz.GetMethod("Busca", Type.EmptyTypes) : tipoBiz.GetMethod("Busca", new[] { Filtro.GetType() });
			var registros = (IEnumerable)busca.Invoke(biz, Filtro == null ? null : new[] { Filtro });
			return registros.Cast<object>().ToArray();
		}

		/// <summary>Writes one line per record; how many were written.</summary>
		public int Exporta(Stream output, FormatoImportacao formato)
		{
			object[] registros = BuscaRegistros();
			var campos = formato.GetItensEscolhidos().OfType<CampoEscolhido>().Select(c => c.Campo).ToList();
			var escritor = new StreamWriter(output, new UTF8Encoding(false));
			foreach (object registro in registros)
				escritor.WriteLine(string.Join(formato.Separador, campos.Select(c => ValorTexto.De(Caminho.Le(registro, c.BindingProperty), c.PropriedadesItem))));
			escritor.Flush();
			return registros.Length;
		}
	}

	/// <summary>The import or export of one function, as the module's importacao.xml defines it.</summary>
	[XmlType("funcao")]
	public class DefinicaoImportacao
	{
		[XmlAttribute("nome")] public string Nome { get; set; }
		[XmlAttribute("tipoObjeto")] public string TipoObjeto { get; set; }
		[XmlAttribute("tipoBiz")] public string TipoBiz { get; set; }
		/// <summary>The class that does the work, when not the plain reflection one.</summary>
		[XmlAttribute("tipoImportacao")] public string TipoImportacao { get; set; }
		[XmlAttribute("separador")] public string Separador { get; set; }
		[XmlElement("campo")] public List<CampoDisponivelReflection> Campos { get; set; }

		/// <summary>The definition of the function in the file, else null.</summary>
		public static DefinicaoImportacao Le(string arquivo, string funcao)
		{
			if (!File.Exists(arquivo))
				return null;
			var serializer = new XmlSerializer(typeof(List<DefinicaoImportacao>), new XmlRootAttribute("funcoes"));
			using (var leitor = File.OpenRead(arquivo))
				return ((List<DefinicaoImportacao>)serializer.Deserialize(leitor)).FirstOrDefault(d => d.Nome == funcao);
		}
	}
}
