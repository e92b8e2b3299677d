/*
 * Writes and reads values of XML elements: XmlSerializer sets or removes attributes and child
 * elements in place on the node's own document, and XmlDeserializer reads attributes back, giving
 * a default when one is missing or does not parse. Both sides use the invariant culture, so a
 * number written through UpdateAttribute(object) parses back with the typed getters.
 */
using System;
using System.Globalization;
using System.Xml;

namespace WK.Xml
{
	/// <summary>Writes values into XML elements as attributes and child elements.</summary>
	public static class XmlSerializer
	{
		public static void UpdateAttribute(XmlNode node, string nome, string valor)
		{
			// An attribute is created only when missing, so an existing one keeps its place; a
			// null value is stored as empty text.
			XmlAttribute atributo = node.Attributes[nome] ?? node.Attributes.Append(node.OwnerDocument.CreateAttribute(nome));
			atributo.Value = valor ?? "";
		}

		/// <summary>A number, enum or other value, written in the invariant culture.</summary>
		public static void UpdateAttribute(XmlNode node, string nome, object valor)
		{
			UpdateAttribute(node, nome, Convert.ToString(valor, CultureInfo.InvariantCulture));
		}

		public static void RemoveAttribute(XmlNode node, string nome)
		{
			if (node.Attributes[nome] != null)
				node.Attributes.Remove(node.Attributes[nome]);
		}

		/// <summary>The child element with the name, created when missing.</summary>
		public static XmlNode UpdateChildElement(XmlNode node, string nome)
		{
			return node[nome] ?? CreateChildElement(node, nome);
		}

		public static XmlNode CreateChildElement(XmlNode node, string nome)
		{
			return node.AppendChild(node.OwnerDocument.CreateElement(nome));
		}

		public static void RemoveElement(XmlNode node, string nome)
		{
			// node[nome] is the first child element with that name; it is read again after each
			// removal, so every such child goes.
			for (XmlNode filho = node[nome]; filho != null; filho = node[nome])
				node.RemoveChild(filho);
		}
	}

	/// <summary>Reads attributes of XML elements, with a default when missing or not of the type.</summary>
	public static class XmlDeserializer
	{
		public static string GetSafeAttribute(XmlNode node, string nome)
		{
			return GetSafeAttribute(node, nome, "");
		}

		public static string GetSafeAttribute(XmlNode node, string nome, string padrao)
		{
			// Nodes whose Attributes is null, such as text nodes, give the default instead of
			// throwing.
			XmlAttribute atributo = node.Attributes?[nome];
			return atributo == null ? padrao : atributo.Value;
		}

		public static ushort GetSafeUshortAttribute(XmlNode node, string nome)
		{
			// Missing, non-numeric or out-of-range text, such as "70000" or "-1", gives 0.
			return ushort.TryParse(GetSafeAttribute(node, nome), NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort valor) ? valor : (ushort)0;
		}

		public static decimal GetSafeDecimalAttribute(XmlNode node, string nome, decimal padrao)
		{
			// NumberStyles.Number accepts thousands separators, so "1,234.5" reads as 1234.5.
			return decimal.TryParse(GetSafeAttribute(node, nome), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal valor) ? valor : padrao;
		}

		public static T GetSafeEnumAttribute<T>(XmlNode node, string nome, T padrao) where T : struct
		{
			// Case is ignored, and numeric text such as "2" also parses, even when no member has
			// that value.
			return Enum.TryParse(GetSafeAttribute(node, nome), true, out T valor) ? valor : padrao;
		}
	}
}
