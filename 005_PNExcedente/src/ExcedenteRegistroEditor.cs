/*
 * Keeps an in-memory list of Excedente records for a registry editor and keeps it in step with
 * saves and deletes. The list is loaded from ExcedenteBiz at construction when a company is open,
 * and reloaded on each company change. Saving writes each edited record through ExcedenteBiz and
 * replaces the event's records with the saved ones. After a save or delete, the matching list
 * entries are added, replaced or removed by Id. ConsisteAlteracao blocks a deletion, or an edit
 * that changes type or rule intervals, when apurations in the record's vigência period used it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Windows;
using WK.Windows.Forms;

namespace PNExcedente
{
	[RegistroType(typeof(Excedente))]
	public class ExcedenteRegistroEditor : RadarRegistroEditor
	{
		private ExcedenteBiz biz;
		private ApuracaoBiz apuracaoBiz;

		/// <summary>
		/// Shared by DataSource, GetDataSource and the save and delete handlers; every change goes
		/// through an ArrayList.Synchronized wrapper.
		/// </summary>
		private readonly ArrayList list = new ArrayList();


		public ExcedenteRegistroEditor()
			: base()
		{
			// This is the only outside subscription, and Dispose removes it; the other handlers
			// are on this editor's own events.
			RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
			this.GravaRegistros += OnGravaRegistros;
			this.RegistrosGravados += OnRegistrosGravados;
			this.ExcluiRegistros += OnExcluiRegistros;
			this.RegistrosExcluidos += OnRegistrosExcluidos;

			if (RadarInstance.TemEmpresaAberta)
			{
				BuscaExcedentes();
			}
		}

		internal ExcedenteBiz ExcedenteBiz
		{
			// Created on first use for the company open at that moment; later company changes only
			// reassign its Empresa.
			get { return biz ?? ( biz = new ExcedenteBiz(RadarInstance.EmpresaAtual) ); }
		}
		
		internal ApuracaoBiz ApuracaoBiz
		{
			get { return apuracaoBiz ?? (apuracaoBiz = new ApuracaoBiz(RadarInstance.EmpresaAtual) ); }
		}

		private void BuscaExcedentes()
		{
			var localList = ArrayList.Synchronized(list);
			localList.Clear();
			localList.AddRange(ExcedenteBiz.Busca());
		}

		/// <summary>
		/// A company change reloads the list; the existing ExcedenteBiz and ApuracaoBiz are pointed
		/// at the new company instead of being rebuilt.
		/// </summary>
		private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
		{
			if (biz != null)
			{
				biz.Empresa = e.Empresa;
			}
			if (apuracaoBiz != null)
			{
				apuracaoBiz.Empresa = e.Empresa;
			}
			BuscaExcedentes();
		}

		public override object DataSource
		{
			get
			{
				return ArrayList.Synchronized(list);
			}
		}

		internal List<Excedente> GetDataSource()
		{
			return list.Cast<Excedente>().ToList();
		}

		internal void SetDataSource(ArrayList lista)
		{
			var localList = ArrayList.Synchronized(list);
			localList.Clear();
			localList.AddRange(lista.ToArray());
		}

		private void OnGravaRegistros(object sender, RegistroEventArgs e)
		{
			RegistroCollection novosRegistros = new RegistroCollection();

			object[] editados = e.Registros.GetEditados();
			object[] iniciais = e.Registros.GetIniciais();

			for (int i = 0; i < editados.Length; i++)
			{
				Excedente excedente = (Excedente)editados[i];
				// Grava takes the record by ref, so whatever it leaves in the variable is paired
				// with the original.
				ExcedenteBiz.Grava(ref excedente);

				// Pairs by position, so iniciais[i] must belong to editados[i].
				novosRegistros.Add(new Registro(iniciais[i], excedente));
			}

			e.Registros.Clear();
			e.Registros.AddRange(novosRegistros);
		}

		internal bool ConsisteAlteracao(bool exclusao)
		{
			// Only the first selected record is checked.
			var inicial = (Excedente)Selecionados[0].Inicial;
			var editado = (Excedente)Selecionados[0].Editado;

			// A deletion is always checked; an edit is checked only when its type or rule
			// intervals changed.
			if (exclusao || PrecisaConsistirAlteracao(inicial, editado))
			{
				var filtro = new ApuracaoFiltro()
				             	{
				             		InicioPeriodoPonto = inicial.InicioVigencia.DataInicial,
				             		FimPeriodoPonto = inicial.TerminoVigencia.DataFinal
				             	};

				var apurados = ApuracaoBiz.Busca(filtro);

				if (
					apurados.Any(
						apuradosList =>
						apuradosList.Any(
							x => x.DiasApurados.Any(y => y.SituacoesApuradas.Any(s =>
								{
									if (s.IdCustomExcedenteUtilizado != string.Empty)
									{
										// The Id is the second '|' segment, so "7|15" matches a
										// record whose Id is 15.
										var id = s.IdCustomExcedenteUtilizado.Split('|')[1];
										return id == inicial.Id.ToString();
									}

									return false;
								})))))
				{
					MessageBox.Show(
								"Não é possível alterar a Hora Extra Diferenciada pois já existem apurações que " +
								"utilizaram este cadastro", "Radar Ponto", MessageBoxButtons.OK,
								MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return false;
				}
			}

			return true;
		}

		private bool PrecisaConsistirAlteracao(Excedente inicial, Excedente editado)
		{
			// The Count check short-circuits before the element-by-element comparison.
			return editado.TipoExcedente != inicial.TipoExcedente
			       || editado.IntervalosRegra.Count != inicial.IntervalosRegra.Count
			       || !CollectionHelper.Equals(editado.IntervalosRegra, inicial.IntervalosRegra);
		}

		public override bool Exclui()
		{
			DialogResult result = MessageBox.Show("Tem certeza que deseja excluir esta Hora Extra diferenciada?", "Confirmação de exclusão", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

			// Short-circuit order: the user confirms first, then the apuration check runs, and
			// base.Exclui runs only if both pass.
			return result == DialogResult.Yes && ConsisteAlteracao(true) && base.Exclui();
		}

		private void OnExcluiRegistros(object sender, RegistroEventArgs e)
		{
			ExcedenteBiz.Exclui(((Excedente)e.Registros[0].Editado).Id);
		}

		private void OnRegistrosExcluidos(object sender, RegistroEventArgs e)
		{
			var localList = ArrayList.Synchronized(list);
			foreach (Registro registro in e.Registros)
			{
				var excedente = (Excedente)registro.Inicial;
				// The index into the copy is valid for list, because Cast and ToList keep the
				// order.
				int index = GetDataSource().FindIndex(x => x.Id == excedente.Id);
				if (index != -1)
				{
					localList.RemoveAt(index);
				}
			}
		}

		private void OnRegistrosGravados(object sender, RegistroEventArgs e)
		{
			var localList = ArrayList.Synchronized(list);
			foreach (Registro registro in e.Registros)
			{
				var excedente = (Excedente)registro.Inicial;
				// An Id of 0 on the pre-save record marks a new record, which is appended instead
				// of being replaced.
				bool ehInsert = excedente.Id == 0;
				if (ehInsert)
				{
					localList.Add(registro.Editado);
				}
				else
				{
					int index = GetDataSource().FindIndex(x => x.Id == excedente.Id);
					if (index != -1)
					{
						localList[index] = registro.Editado;
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Releases the company-change subscription taken in the constructor.
				RadarInstance.InicializouEmpresa -= OnInicializouEmpresa;
			}

			base.Dispose(disposing);
		}
	}
}
