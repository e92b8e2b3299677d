using System;
using System.Reflection;

namespace WK
{
	/// <summary>The text shown for an enum member.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EnumDescricaoAttribute : Attribute
	{
		public EnumDescricaoAttribute(string descricao) { Descricao = descricao; }
		public string Descricao { get; }
	}

	public static class EnumHelper
	{
		/// <summary>The member's EnumDescricao, else its name.</summary>
		public static string GetDescricao(Enum valor)
		{
			FieldInfo campo = valor.GetType().GetField(valor.ToString());
			var atributo = campo == null ? null : (EnumDescricaoAttribute)Attribute.GetCustomAttribute(campo, typeof(EnumDescricaoAttribute));
			return atributo != null ? atributo.Descricao : valor.ToString();
		}
	}

	public static class StringHelper
	{
		public static int ParaInt(this string texto) { int.TryParse(texto, out int valor); return valor; }
		public static uint ParaUint(this string texto) { uint.TryParse(texto, out uint valor); return valor; }
		public static ulong ParaUlong(this string texto) { ulong.TryParse(texto, out ulong valor); return valor; }

		/// <summary>"dd/MM/yyyy"; an unset date is empty.</summary>
		public static string FormatDateTimeToString(this DateTime data)
		{
			return data == DateTime.MinValue ? "" : data.ToString("dd/MM/yyyy");
		}
	}

	/// <summary>Base of the framework's objects: a copy through Clone.</summary>
	[Serializable]
	public abstract class WKObject : ICloneable
	{
		public object Clone() { return CloneObject(); }

		protected virtual object CloneObject() { return MemberwiseClone(); }
	}
}

namespace WK
{
	public static class CollectionHelper
	{
		/// <summary>A new list with a copy of each item that can be cloned.</summary>
		public static System.Collections.Generic.List<T> CloneGenericList<T>(this System.Collections.Generic.IEnumerable<T> itens)
		{
			var lista = new System.Collections.Generic.List<T>();
			foreach (T item in itens)
				lista.Add(item is ICloneable clonavel ? (T)clonavel.Clone() : item);
			return lista;
		}
	}
}
