using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace WK.Windows.Forms
{
	/// <summary>The type of the records that an editor edits.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RegistroTypeAttribute : Attribute
	{
		public RegistroTypeAttribute(Type tipo) { Tipo = tipo; }
		public Type Tipo { get; }
	}

	/// <summary>A record being edited: its value before editing and the edited copy.</summary>
	public class Registro
	{
		public Registro(object inicial, object editado)
		{
			Inicial = inicial;
			Editado = editado;
		}

		public object Inicial { get; set; }
		public object Editado { get; set; }
	}

	public class RegistroCollection : List<Registro>
	{
		public RegistroCollection() { }
		public RegistroCollection(IEnumerable<Registro> registros) : base(registros) { }

		public object[] GetEditados() { return this.Select(r => r.Editado).ToArray(); }
		public object[] GetIniciais() { return this.Select(r => r.Inicial).ToArray(); }
	}

	public class RegistroEventArgs : EventArgs
	{
		public RegistroEventArgs(RegistroCollection registros, object tag)
		{
			Registros = registros;
			Tag = tag;
		}

		public RegistroCollection Registros { get; }
		public object Tag { get; }
	}

	public delegate void RegistroEventHandler(object sender, RegistroEventArgs e);

	/// <summary>
	/// Edits the records of one type: OnInclusao starts a new one, EditaRegistros edits existing
	/// ones (kept as Inicial, a copy as Editado); Recupera, Grava and Exclui raise the events
	/// through which the form and the program's editor do the work.
	/// </summary>
	public class RegistroEditor : Component
	{
		public event RegistroEventHandler MostraRegistros;
		public event RegistroEventHandler RecuperaRegistros;
		public event RegistroEventHandler GravaRegistros;
		public event RegistroEventHandler RegistrosGravados;
		public event RegistroEventHandler ExcluiRegistros;
		public event RegistroEventHandler RegistrosExcluidos;

		public RegistroEditor()
		{
			Selecionados = new RegistroCollection();
		}

		/// <summary>The listed records.</summary>
		public virtual object DataSource
		{
			get { return null; }
		}

		public bool EmInclusao { get; private set; }

		public RegistroCollection Selecionados { get; private set; }

		public WKStatusBar StatusBar { get; set; }

		public Type TipoRegistro
		{
			get
			{
				var atributo = (RegistroTypeAttribute)Attribute.GetCustomAttribute(GetType(), typeof(RegistroTypeAttribute));
				return atributo == null ? null : atributo.Tipo;
			}
		}

		private static object Copia(object registro)
		{
			return registro is ICloneable clonavel ? clonavel.Clone() : registro;
		}

		/// <summary>Starts the inclusion of a new record.</summary>
		public virtual void OnInclusao()
		{
			object novo = Activator.CreateInstance(TipoRegistro, true);
			EmInclusao = true;
			Selecionados = new RegistroCollection { new Registro(novo, Copia(novo)) };
			Mostra();
		}

		public void EditaRegistros(params object[] registros)
		{
			EditaRegistros(registros, true);
		}

		/// <summary>Edits the given records; mostra shows them on the form.</summary>
		public virtual void EditaRegistros(object[] registros, bool mostra)
		{
			EmInclusao = false;
			Selecionados = new RegistroCollection(registros.Select(r => new Registro(r, Copia(r))));
			if (mostra)
				Mostra();
		}

		private void Mostra()
		{
			MostraRegistros?.Invoke(this, new RegistroEventArgs(Selecionados, null));
			AtualizaStatus();
		}

		/// <summary>Copies the form's values into the edited records.</summary>
		public void Recupera()
		{
			RecuperaRegistros?.Invoke(this, new RegistroEventArgs(Selecionados, null));
		}

		public bool Grava()
		{
			return Grava(null);
		}

		/// <summary>Saves the edited records; the handlers may replace them in the event's list.</summary>
		public virtual bool Grava(object tag)
		{
			NaTela(OnIniciouGravacao);
			try
			{
				var args = new RegistroEventArgs(new RegistroCollection(Selecionados), tag);
				GravaRegistros?.Invoke(this, args);
				Selecionados = args.Registros;
				NaTela(() => RegistrosGravados?.Invoke(this, args));
			}
			finally
			{
				AtualizaStatus();
			}
			return true;
		}

		/// <summary>Runs on the status bar's thread what a save run on another thread shows.</summary>
		private void NaTela(Action acao)
		{
			if (StatusBar != null && StatusBar.InvokeRequired)
				StatusBar.Invoke(acao);
			else
				acao();
		}

		/// <summary>Runs when a save starts.</summary>
		protected virtual void OnIniciouGravacao()
		{
		}

		public virtual bool Exclui()
		{
			var args = new RegistroEventArgs(new RegistroCollection(Selecionados), null);
			ExcluiRegistros?.Invoke(this, args);
			RegistrosExcluidos?.Invoke(this, args);
			AtualizaStatus();
			return true;
		}

		/// <summary>Shows the number of records and the action on the status bar.</summary>
		public void AtualizaStatus()
		{
			if (StatusBar == null)
				return;
			if (StatusBar.InvokeRequired)
			{
				StatusBar.BeginInvoke((Action)AtualizaStatus);
				return;
			}
			int total = DataSource is System.Collections.ICollection lista ? lista.Count : 0;
			StatusBar.CorSemaforo = CorSemaforo.Verde;
			StatusBar.Mostra(EmInclusao ? "Inclusão" : "Alteração", string.Format("{0} registro(s)", total));
		}
	}
}
