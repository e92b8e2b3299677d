using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace WK.Xml
{
	/// <summary>Turns one stored element into its object and back.</summary>
	public interface IXmlCacheAssistant
	{
		/// <summary>The object that the element's outer XML describes.</summary>
		object FromXml(string xml, object userData);

		/// <summary>The element's outer XML updated with the object's values.</summary>
		string ToXml(string xml, object objectData, object userData);

		/// <summary>Whether the id marks an object that was never stored.</summary>
		bool EhInclusao(object id, object userData);

		/// <summary>Hands the id given to a new object back to it.</summary>
		void SetId(long newId, ref object userData);
	}

	/// <summary>
	/// Objects kept as elements of XML files, one file per path: &lt;root&gt;&lt;element id="…"/&gt;…&lt;/root&gt;.
	/// Every call reads the file, so several programs see each other's changes.
	/// </summary>
	public class XmlObjectCacheAllControl
	{
		private readonly IXmlCacheAssistant assistente;
		private readonly string nomeRaiz;
		private readonly string nomeElemento;
		private readonly string atributoId;

		public XmlObjectCacheAllControl(IXmlCacheAssistant assistente, string nomeRaiz, string nomeElemento, string atributoId)
		{
			this.assistente = assistente;
			this.nomeRaiz = nomeRaiz;
			this.nomeElemento = nomeElemento;
			this.atributoId = atributoId;
		}

		public XmlObjectCache this[string arquivo]
		{
			get { return new XmlObjectCache(this, arquivo); }
		}

		/// <summary>The objects of one file.</summary>
		public class XmlObjectCache
		{
			private static readonly object trava = new object();
			private readonly XmlObjectCacheAllControl dono;
			private readonly string arquivo;

			internal XmlObjectCache(XmlObjectCacheAllControl dono, string arquivo)
			{
				this.dono = dono;
				this.arquivo = arquivo;
			}

			private XmlDocument Carrega()
			{
				var doc = new XmlDocument();
				if (File.Exists(arquivo))
					doc.Load(arquivo);
				else
					doc.AppendChild(doc.CreateElement(dono.nomeRaiz));
				return doc;
			}

			private IEnumerable<XmlElement> Elementos(XmlDocument doc)
			{
				foreach (XmlNode node in doc.DocumentElement.ChildNodes)
					if (node is XmlElement el && el.Name == dono.nomeElemento)
						yield return el;
			}

			private XmlElement Localiza(XmlDocument doc, object id)
			{
				string texto = Convert.ToString(id, System.Globalization.CultureInfo.InvariantCulture);
				foreach (XmlElement el in Elementos(doc))
					if (el.GetAttribute(dono.atributoId) == texto)
						return el;
				return null;
			}

			public object Read(object id)
			{
				lock (trava)
				{
					XmlElement el = Localiza(Carrega(), id);
					return el == null ? null : dono.assistente.FromXml(el.OuterXml, null);
				}
			}

			public Array GetAll(Type tipo)
			{
				lock (trava)
				{
					var lista = new ArrayList();
					foreach (XmlElement el in Elementos(Carrega()))
						lista.Add(dono.assistente.FromXml(el.OuterXml, null));
					return lista.ToArray(tipo);
				}
			}

			/// <summary>Stores the object; a new one gets the next free id, handed back through SetId.</summary>
			public void Save(object id, object objeto)
			{
				lock (trava)
				{
					XmlDocument doc = Carrega();
					XmlElement el = dono.assistente.EhInclusao(id, objeto) ? null : Localiza(doc, id);
					if (el == null)
					{
						long novoId = 1;
						foreach (XmlElement existente in Elementos(doc))
						{
							long.TryParse(existente.GetAttribute(dono.atributoId), out long n);
							novoId = Math.Max(novoId, n + 1);
						}
						if (!dono.assistente.EhInclusao(id, objeto))
							novoId = Convert.ToInt64(id);
						else
							dono.assistente.SetId(novoId, ref objeto);
						el = doc.CreateElement(dono.nomeElemento);
						el.SetAttribute(dono.atributoId, novoId.ToString());
						doc.DocumentElement.AppendChild(el);
						id = novoId;
					}
					var novo = new XmlDocument();
					novo.LoadXml(dono.assistente.ToXml(el.OuterXml, objeto, objeto));
					XmlElement atualizado = (XmlElement)doc.ImportNode(novo.DocumentElement, true);
					atualizado.SetAttribute(dono.atributoId, Convert.ToString(id, System.Globalization.CultureInfo.InvariantCulture));
					doc.DocumentElement.ReplaceChild(atualizado, el);
					Grava(doc);
				}
			}

			public void Delete(object id)
			{
				lock (trava)
				{
					XmlDocument doc = Carrega();
					XmlElement el = Localiza(doc, id);
					if (el == null)
						return;
					doc.DocumentElement.RemoveChild(el);
					Grava(doc);
				}
			}

			private void Grava(XmlDocument doc)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(arquivo)));
				doc.Save(arquivo);
			}
		}
	}
}
