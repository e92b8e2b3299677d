/*
 * Keeps the objects of type T in XML files, one file per company data folder. XmlCacheAssistant
 * turns each object into an element with XmlSerializer and reads its Id property.
 * RadarXmlDataService resolves the file path on each call and passes Busca, Le, Grava and Exclui
 * to the shared file cache, so one instance can serve any company.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using WK.Xml;

namespace WK.Radar.Data
{
	/// <summary>Base of the data services that the Biz classes call.</summary>
	public abstract class RadarBaseDataService
	{
	}

	/// <summary>
	/// The one cache assistant for the framework's own objects: System.Xml.Serialization writes the
	/// element, the property Id is the stored id.
	/// </summary>
	public class XmlCacheAssistant<T> : IXmlCacheAssistant
	{
		/// <summary>
		/// T must have a public Id property, because SetId writes through this.
		/// </summary>
		private static readonly PropertyInfo propriedadeId = typeof(T).GetProperty("Id");
		private readonly System.Xml.Serialization.XmlSerializer serializador;

		public XmlCacheAssistant(string nomeElemento)
		{
			serializador = new System.Xml.Serialization.XmlSerializer(typeof(T), new XmlRootAttribute(nomeElemento));
		}

		public object FromXml(string xml, object userData)
		{
			using (var leitor = new StringReader(xml))
				return serializador.Deserialize(leitor);
		}

		public string ToXml(string xml, object objectData, object userData)
		{
			var doc = new XmlDocument();
			// Writing into an XmlDocument and returning the document element's OuterXml leaves out
			// any XML declaration. The empty namespace mapping keeps the xsi and xsd declarations
			// off the element.
			using (XmlWriter escritor = doc.CreateNavigator().AppendChild())
			{
				var ns = new XmlSerializerNamespaces();
				ns.Add("", "");
				serializador.Serialize(escritor, objectData, ns);
			}
			return doc.DocumentElement.OuterXml;
		}

		public bool EhInclusao(object id, object userData)
		{
			// An id of zero means a new record: a uint Id of 0 is treated as an inclusion, while 5
			// is an update.
			return Convert.ToInt64(id) == 0;
		}

		public void SetId(long newId, ref object userData)
		{
			// The long is converted to the Id's own type, for example uint; a value out of that
			// range throws OverflowException.
			propriedadeId.SetValue(userData, Convert.ChangeType(newId, propriedadeId.PropertyType));
		}
	}

	/// <summary>The objects of one type of the open company, in &lt;data folder&gt;/&lt;arquivo&gt;.xml.</summary>
	public class RadarXmlDataService<T> : RadarBaseDataService where T : class
	{
		private static readonly PropertyInfo propriedadeId = typeof(T).GetProperty("Id");
		private readonly XmlObjectCacheAllControl armazenamento;
		private readonly Modulo modulo;
		private readonly string arquivo;

		public RadarXmlDataService(Modulo modulo, string arquivo, string nomeElemento)
		{
			this.modulo = modulo;
			this.arquivo = arquivo;
			// The root element is the element name plus "s": "funcionario" gives "funcionarios",
			// with each record keyed by its "id" attribute.
			armazenamento = new XmlObjectCacheAllControl(new XmlCacheAssistant<T>(nomeElemento), nomeElemento + "s", nomeElemento, "id");
		}

		private XmlObjectCacheAllControl.XmlObjectCache Arquivo(AbreEmpresaResult empresa)
		{
			return armazenamento[RadarInstalacao.GetDiretorioDados(modulo, empresa.Empresa) + arquivo + ".xml"];
		}

		public T[] Busca(AbreEmpresaResult empresa)
		{
			return (T[])Arquivo(empresa).GetAll(typeof(T));
		}

		/// <summary>The records of the system's standard table (&lt;RADAR_DADOS&gt;/sistema/&lt;module folder&gt;/).</summary>
		public T[] BuscaPadrao()
		{
			// This uses the same cache as Busca, but reads the module's standard file instead of
			// the company's file.
			return (T[])armazenamento[RadarInstalacao.GetDiretorioModulo(modulo) + arquivo + ".xml"].GetAll(typeof(T));
		}

		public T Le(AbreEmpresaResult empresa, object id)
		{
			// The as cast returns null when no record has the id.
			return Arquivo(empresa).Read(id) as T;
		}

		public void Grava(AbreEmpresaResult empresa, ref T objeto)
		{
			// The key is read from the object's own Id property.
			Arquivo(empresa).Save(propriedadeId.GetValue(objeto), objeto);
		}

		public void Exclui(AbreEmpresaResult empresa, object id)
		{
			Arquivo(empresa).Delete(id);
		}
	}
}
