using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace WK.Radar.Integracao.Radar
{
	/// <summary>The before and after texts of an alteration for the audit log.</summary>
	public class MessageDePara
	{
		public MessageDePara(string de, string para)
		{
			De = de;
			Para = para;
		}

		public string De { get; }
		public string Para { get; }

		public bool RegistroFoiAlterado()
		{
			return De != Para;
		}
	}

	/// <summary>Audit log texts of the time-tracking module's records.</summary>
	public static class LogPNBiz
	{
		/// <summary>The prefix followed by each value of the record: "Nome: valor; …".</summary>
		public static string CriaMensagem(object registro, string prefixo)
		{
			return prefixo + string.Join("; ", Valores(registro).Select(v => v.Key + ": " + v.Value));
		}

		/// <summary>Only the values that changed, before (De) and after (Para).</summary>
		public static MessageDePara CriaMensagemDePara(object inicial, object editado, string prefixo)
		{
			var antes = Valores(inicial);
			var depois = Valores(editado);
			var alterados = depois.Keys.Where(k => antes[k] != depois[k]).ToList();
			return new MessageDePara(
				prefixo + string.Join("; ", alterados.Select(k => k + ": " + antes[k])),
				prefixo + string.Join("; ", alterados.Select(k => k + ": " + depois[k])));
		}

		private static Dictionary<string, string> Valores(object registro)
		{
			var valores = new Dictionary<string, string>();
			foreach (PropertyInfo propriedade in registro.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (propriedade.GetIndexParameters().Length > 0)
					continue;
				valores[propriedade.Name] = Texto(propriedade.GetValue(registro, null));
			}
			return valores;
		}

		private static string Texto(object valor)
		{
			switch (valor)
			{
				case null: return "";
				case string texto: return texto;
				case Enum valorEnum: return EnumHelper.GetDescricao(valorEnum);
				case DateTime data: return data.ToString("dd/MM/yyyy HH:mm");
				case IEnumerable itens: return string.Join(",", itens.Cast<object>().Select(Texto));
				default:
					Type tipo = valor.GetType();
					if (tipo.IsPrimitive || tipo == typeof(decimal) || tipo.GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object))
						return Convert.ToString(valor);
					return string.Join(",", Valores(valor).Select(v => v.Key + "=" + v.Value));
			}
		}
	}

	/// <summary>Audit log texts of the payroll records.</summary>
	public static class LogDFBiz
	{
		public static string CriaMensagem(object registro, string prefixo)
		{
			return LogPNBiz.CriaMensagem(registro, prefixo);
		}
	}
}
