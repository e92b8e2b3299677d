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
		private readonly IXmlCacheAssistant assistant;
		private readonly string rootName;
		private readonly string elementName;
		private readonly string idAttribute;

		public XmlObjectCacheAllControl(IXmlCacheAssistant assistant, string rootName, string elementName, string idAttribute)
		{
			this.assistant = assistant;
			this.rootName = rootName;
			this.elementName = elementName;
			this.idAttribute = idAttribute;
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
					doc.AppendChild(doc.CreateElement(dono.rootName));
				return doc;
			}

			private IEnumerable<XmlElement> Elementos(XmlDocument doc)
			{
				foreach (XmlNode node in doc.DocumentElement.ChildNodes)
					if (node is XmlElement el && el.Name == dono.elementName)
						yield return el;
			}

			private XmlElement Localiza(XmlDocument doc, object id)
			{
				string texto = Convert.ToString(id, System.Globalization.CultureInfo.InvariantCulture);
				foreach (XmlElement el in Elementos(doc))
					if (el.GetAttribute(dono.idAttribute) == texto)
						return el;
				return null;
			}

			public object Read(object id)
			{
				lock (trava)
				{
					XmlElement el = Localiza(Carrega(), id);
					return el == null ? null : dono.assistant.FromXml(el.OuterXml, null);
				}
			}

			public Array GetAll(Type tipo)
			{
				lock (trava)
				{
					var lista = new ArrayList();
					foreach (XmlElement el in Elementos(Carrega()))
						lista.Add(dono.assistant.FromXml(el.OuterXml, null));
					return lista.ToArray(tipo);
				}
			}

			/// <summary>Stores the object; a new one gets the next free id, handed back through SetId.</summary>
			public void Save(object id, object objeto)
			{
				lock (trava)
				{
					XmlDocument doc = Carrega();
					XmlElement el = dono.assistant.EhInclusao(id, objeto) ? null : Localiza(doc, id);
					if (el == null)
					{
						long novoId = 1;
						foreach (XmlElement existente in Elementos(doc))
						{
							long.TryParse(existente.GetAttribute(dono.idAttribute), out long n);
							novoId = Math.Max(novoId, n + 1);
						}
						if (!dono.assistant.EhInclusao(id, objeto))
							novoId = Convert.ToInt64(id);
						else
							dono.assistant.SetId(novoId, ref objeto);
						el = doc.CreateElement(dono.elementName);
						el.SetAttribute(dono.idAttribute, novoId.ToString());
						doc.DocumentElement.AppendChild(el);
						id = novoId;
					}
					var novo = new XmlDocument();
					novo.LoadXml(dono.assistant.ToXml(el.OuterXml, objeto, objeto));
					XmlElement atualizado = (XmlElement)doc.ImportNode(novo.DocumentElement, true);
					atualizado.SetAttribute(dono.idAttribute, Convert.ToString(id, System.Globalization.CultureInfo.InvariantCulture));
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
