/*
 * Edits occurrence records in a Radar record editor and keeps an in-memory list of them as the
 * grid's data source. The list is reloaded from the business object whenever a company is
 * initialized. Saving and deleting each run in two stages. A first handler writes to the business
 * layer and logs the change. A second handler then updates the cached list to match. Log text
 * looks up the history description and employee codes through HistoricoBiz and FuncionarioBiz, so
 * both must be assigned before any save or delete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WK;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Integracao.Radar;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Windows;
using WK.Windows;
using WK.Windows.Forms;
using System.Collections;
using System.Linq;

namespace PNOcorrencia
{
    [RegistroType(typeof(OcorrenciaPonto))]
    internal sealed class OcorrenciaPontoRegistroEditor : RadarRegistroEditor
    {
        public FuncionarioBiz FuncionarioBiz
        {
            get;
            set;
        }

        public HistoricoBiz HistoricoBiz
        {
            get;
            set;
        }

        private OcorrenciaPontoBiz ocorrenciaPontoBiz;
        internal OcorrenciaPontoBiz OcorrenciaPontoBiz
        {
            // Created on first use for the current company; later company changes reach it through
            // OnInicializouEmpresa only once it exists.
            get { return ocorrenciaPontoBiz ?? (ocorrenciaPontoBiz = new OcorrenciaPontoBiz(RadarInstance.EmpresaAtual)); }
        }

        /// <summary>
        /// Holds the answer to the occurrence being asked about; the ones answered Yes are kept in
        /// idsExcluidos, which OnRegistrosExcluidos removes from the list.
        /// </summary>
        private DialogResult dialogResultExclusao;
        private readonly List<uint> idsExcluidos = new List<uint>();
        private readonly ArrayList list = new ArrayList();

        public OcorrenciaPontoRegistroEditor()
        {
            // Handlers are wired only at run time, not in the designer; Dispose removes them so
            // the company event stops referring to a disposed editor.
            if (!DesignMode)
            {
                RadarInstance.InicializouEmpresa += OnInicializouEmpresa;
                GravaRegistros += OnGravaRegistros;
                RegistrosGravados += OnRegistrosGravados;
                ExcluiRegistros += OnExcluiRegistros;
                RegistrosExcluidos += OnRegistrosExcluidos;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RadarInstance.InicializouEmpresa -= OnInicializouEmpresa;
                GravaRegistros -= OnGravaRegistros;
                RegistrosGravados -= OnRegistrosGravados;
                ExcluiRegistros -= OnExcluiRegistros;
                RegistrosExcluidos -= OnRegistrosExcluidos;
            }

            base.Dispose(disposing);
        }

        private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
        {
            if (ocorrenciaPontoBiz != null)
            {
                ocorrenciaPontoBiz.Empresa = e.Empresa;
            }

            // Every access goes through a synchronized wrapper over the same backing list, but
            // Clear and AddRange are two separate locked calls.
            var list = ArrayList.Synchronized(this.list);
            list.Clear();
            list.AddRange(OcorrenciaPontoBiz.Busca().ToList());
        }

        private void OnExcluiRegistros(object sender, RegistroEventArgs e)
        {
            var registros = e.Registros.GetEditados();
            // Emptied per batch so that OnRegistrosExcluidos sees only the ids confirmed in this
            // deletion.
            idsExcluidos.Clear();
            foreach (OcorrenciaPonto registro in registros)
            {
                // Each selected record gets its own question, and No is the default button, so
                // pressing Enter keeps the record.
                dialogResultExclusao = MessageBox.Show(
                    string.Format("Tem certeza que deseja excluir a ocorrência {0}?", registro.Descricao),
                    "Ocorrências", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResultExclusao == DialogResult.Yes)
                {
                    OcorrenciaPontoBiz.Exclui(registro.Id);
                    idsExcluidos.Add(registro.Id);
                    LogExclusao(registro.GetHashCode(), RadarLog.TipoProcessoLog.Ocorrencia, MontaTextoLog(registro));
                }
            }
        }

        private void OnRegistrosExcluidos(object sender, RegistroEventArgs e)
        {
            var list = ArrayList.Synchronized(this.list);
            foreach (Registro registro in e.Registros)
            {
                // Records the user declined stay in the list even though the event still reports
                // them; removal matches the initial object by Equals.
                if (idsExcluidos.Contains(((OcorrenciaPonto)registro.Inicial).Id))
                    list.Remove(registro.Inicial);
            }
        }

        public override object DataSource
        {
            // Returns a new synchronized wrapper on each read, all sharing the one list the
            // handlers modify.
            get { return ArrayList.Synchronized(list); }
        }

        private void OnGravaRegistros(object sender, RegistroEventArgs e)
        {
            var registrosGravados = new RegistroCollection();
            var editados = e.Registros.GetEditados();
            var iniciais = e.Registros.GetIniciais();
            // Edited and initial arrays are paired by index, so both must come back in the same
            // order and length.
            for (int i = 0; i < editados.Length; i++)
            {
                var editado = (OcorrenciaPonto)editados[i];
                var inicial = (OcorrenciaPonto)iniciais[i];
                // Passed by ref because the save may hand back a different instance, for example a
                // new record carrying its assigned Id.
                OcorrenciaPontoBiz.Grava(ref editado);
                // An initial Id of 0 marks an insertion, logged once; otherwise the old and new
                // texts are logged as a before/after pair.
                if (inicial.Id == 0)
                {
                    LogInclusao(editado.GetHashCode(), RadarLog.TipoProcessoLog.Ocorrencia, MontaTextoLog(editado));
                }
                else
                {
                    AlteracaoDe(inicial.GetHashCode(), RadarLog.TipoProcessoLog.Ocorrencia, MontaTextoLog(inicial));
                    AlteracaoPara(editado.GetHashCode(), RadarLog.TipoProcessoLog.Ocorrencia, MontaTextoLog(editado));
                }

                // Keeping the original initial beside the saved copy lets OnRegistrosGravados
                // still see Id 0 for insertions and find the old object in the list.
                registrosGravados.Add(new Registro(iniciais[i], editado));
            }
            // Swapping the event's contents passes the saved versions on to RegistrosGravados.
            e.Registros.Clear();
            e.Registros.AddRange(registrosGravados);
        }

        private void OnRegistrosGravados(object sender, RegistroEventArgs e)
        {
            var list = ArrayList.Synchronized(this.list);
            foreach (Registro registro in e.Registros)
            {
                var registroInicial = (OcorrenciaPonto)registro.Inicial;
                bool inclusao = registroInicial.Id == 0;
                if (inclusao)
                {
                    list.Add(registro.Editado);
                }
                else
                {
                    // If the initial object is not found by Equals, the cached list keeps its old
                    // entry.
                    int i = list.IndexOf(registro.Inicial);
                    if (i != -1)
                        list[i] = registro.Editado;
                }
            }
        }

        private string MontaTextoLog(OcorrenciaPonto ocorrenciaPonto)
        {
            // Reads the history record on every call, and joins the marks with ", ".
            return string.Format("Descrição: {0} Inico: {1} Fim: {2} Motivo: {3} Marcações: {4} Empregados{5}",
                                 ocorrenciaPonto.Descricao,
                                 StringHelper.FormatDateTimeToString(ocorrenciaPonto.DataInicio),
                                 StringHelper.FormatDateTimeToString(ocorrenciaPonto.DataFim),
                                 HistoricoBiz.Le(ocorrenciaPonto.IdHistorico).Descricao,
                                 string.Join(", ", ocorrenciaPonto.Marcacoes),
                                 MontaTextoFuncionariosNaOcorrencia(ocorrenciaPonto.IdsFuncionarios));
        }

        private string MontaTextoFuncionariosNaOcorrencia(IEnumerable<uint> idsFuncionarios) {
                // Codes are joined with a bare comma; employees with codes 12 and 40 give "12,40".
                var funcionarios = FuncionarioBiz.BuscaSimplificado(new FuncionarioFiltro(idsFuncionarios.ToArray()));

                return string.Join(",", funcionarios.Select(func => func.Codigo));
        }
    }
}
