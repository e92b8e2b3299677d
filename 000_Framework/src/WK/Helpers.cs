using System;
using System.Linq;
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
		public static string GetDescricao(this Enum valor)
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

		public static string FirstCharToUpper(this string texto)
		{
			return string.IsNullOrEmpty(texto) ? texto : char.ToUpper(texto[0]) + texto.Substring(1);
		}

		/// <summary>The digits of the text.</summary>
		public static string OnlyNumbers(string texto)
		{
			return new string((texto ?? "").Where(char.IsDigit).ToArray());
		}

		/// <summary>"dd/MM/yyyy"; an unset date is empty.</summary>
		public static string FormatDateTimeToString(this DateTime data)
		{
			return data == DateTime.MinValue ? "" : data.ToString("dd/MM/yyyy");
		}
	}

	public static class Conversao
	{
		public static TimeSpan ParaTimeSpan(this Hora hora)
		{
			return hora.Valor;
		}

		/// <summary>"true"/"1"/"S" are true.</summary>
		public static bool ParaBool(string texto)
		{
			texto = (texto ?? "").Trim();
			return texto == "1" || texto.Equals("true", StringComparison.OrdinalIgnoreCase) || texto.Equals("S", StringComparison.OrdinalIgnoreCase);
		}

		public static object ParaType(object valor, Type tipo)
		{
			return valor == null ? Activator.CreateInstance(tipo) : Convert.ChangeType(valor, tipo);
		}

		public static string ParaString(decimal valor)
		{
			return valor.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public static double ParaDouble(string texto, double padrao)
		{
			return double.TryParse(texto, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double valor) ? valor : padrao;
		}

		/// <summary>
		/// The date of a day number of the old time-tracking files: the days counted from
		/// 31/12/1899, so day 1 is 01/01/1900 (and 46000 is 08/12/2025).
		/// </summary>
		public static DateTime DataExParaDateTime(ushort dataEx)
		{
			return new DateTime(1899, 12, 31).AddDays(dataEx);
		}

		public static DateTime ParaDataHora(string texto, string formato)
		{
			return DateTime.ParseExact(texto.Trim(), formato, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>"HH:mm" or "HH:mm:ss", hours may pass 23 and be negative.</summary>
		public static Hora ParaHora(string texto)
		{
			texto = texto.Trim();
			bool negativa = texto.StartsWith("-");
			string[] partes = texto.TrimStart('-').Split(':');
			var valor = new TimeSpan(int.Parse(partes[0]), partes.Length > 1 ? int.Parse(partes[1]) : 0, partes.Length > 2 ? int.Parse(partes[2]) : 0);
			return new Hora(negativa ? -valor : valor);
		}
	}

	public static class DateTimeHelper
	{
		public static bool EhDataZerada(this DateTime data) { return data == DateTime.MinValue; }

		/// <summary>Whether the day of the date lies from inicio to fim (days only).</summary>
		public static bool DataNoPeriodo(DateTime data, DateTime inicio, DateTime fim)
		{
			return data.Date >= inicio.Date && data.Date <= fim.Date;
		}

		/// <summary>The first date from data on that falls on the day of the week.</summary>
		public static DateTime LocalizaDiaSemanaSeguinte(DateTime data, DayOfWeek dia)
		{
			return data.Date.AddDays(((int)dia - (int)data.DayOfWeek + 7) % 7);
		}

		public static bool DataHoraNoPeriodo(this DateTime data, DateTime inicio, DateTime fim)
		{
			return data >= inicio && data <= fim;
		}

		/// <summary>Whether the periods [inicio1, fim1] and [inicio2, fim2] share a day.</summary>
		public static bool TemInterseccaoPeriodo(DateTime inicio1, DateTime fim1, DateTime inicio2, DateTime fim2)
		{
			return inicio1 <= fim2 && inicio2 <= fim1;
		}
	}

	/// <summary>Base of the framework's objects: a copy through Clone.</summary>
	[Serializable]
	public abstract class WKObject : ICloneable
	{
		public object Clone() { return CloneObject(); }

		protected virtual object CloneObject() { return MemberwiseClone(); }
	}

	public static class CollectionHelper
	{
		public static System.Collections.Generic.Dictionary<TK, T> MontaDictionary<TK, T>(System.Collections.Generic.IEnumerable<T> itens, Func<T, TK> chave)
		{
			return System.Linq.Enumerable.ToDictionary(itens, chave);
		}

		/// <summary>A new list with a copy of each item that can be cloned.</summary>
		public static System.Collections.ArrayList CloneList(System.Collections.IList lista)
		{
			var copia = new System.Collections.ArrayList();
			if (lista != null)
				foreach (object item in lista)
					copia.Add(item is ICloneable clonavel ? clonavel.Clone() : item);
			return copia;
		}

		/// <summary>Whether both hold equal items in the same order.</summary>
		public static bool Equals<T>(System.Collections.Generic.IEnumerable<T> a, System.Collections.Generic.IEnumerable<T> b)
		{
			return System.Linq.Enumerable.SequenceEqual(a, b);
		}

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
