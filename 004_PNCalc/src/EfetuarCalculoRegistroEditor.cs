/*
 * Registro editor for Calculo records that runs the ponto apuração when records are saved and
 * keeps a local list of calculations as its data source. The constructor wires the company-change,
 * save, saved and deleted events. Busca reloads the list for the visible competência range, and a
 * company change points each already created Biz at the new company before reloading. On save,
 * OnGravaRegistros reads a CalculoTag from the event, runs FazApuracao for each edited Calculo,
 * and builds the removal list and the full-period apuração through the private helpers. It writes
 * the results and replaces the event's record pairs, which OnRegistrosGravados then swaps into the
 * list before sorting it again.
 */
namespace PNCalc
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using WK;
    using WK.Radar;
    using WK.Radar.Biz;
    using WK.Radar.Integracao.Radar;
    using WK.Radar.Objetos;
    using WK.Radar.Objetos.Comparers;
    using WK.Radar.Ponto.Biz;
    using WK.Radar.Ponto.Objetos;
    using WK.Radar.Windows;
    using WK.Remoting;
    using WK.Windows.Forms;

    /// <summary>
    /// Editor para Registrar o cálculo dos cálculos
    /// </summary>
    [RegistroType(typeof(Calculo))]
    public class EfetuarCalculoRegistroEditor : RadarRegistroEditor
    {
        /// <summary>
        /// Each Biz is created on first access with the current company, and OnInicializouEmpresa
        /// updates its Empresa only if it was already created.
        /// </summary>
        private CalculoBiz calculoBiz;
        public CalculoBiz CalculoBiz
        {
            get { return calculoBiz ?? (calculoBiz = new CalculoBiz(RadarInstance.EmpresaAtual)); }
        }

        private EventoBiz eventoBiz;
        public EventoBiz EventoBiz
        {
            get { return eventoBiz ?? (eventoBiz = new EventoBiz(RadarInstance.EmpresaAtual)); }
        }

        private FuncionarioBiz funcionarioBiz;
        public FuncionarioBiz FuncionarioBiz
        {
            get { return funcionarioBiz ?? (funcionarioBiz = new FuncionarioBiz(RadarInstance.EmpresaAtual)); }
        }

        private ApuracaoBiz apuracaoBiz;
        public ApuracaoBiz ApuracaoBiz
        {
            get { return apuracaoBiz ?? (apuracaoBiz = new ApuracaoBiz(RadarInstance.EmpresaAtual)); }
        }

        /// <summary>
        /// Backing store for DataSource, always accessed through a synchronized wrapper, so every
        /// wrapper locks on this same list.
        /// </summary>
        private ArrayList list = new ArrayList();

        public override object DataSource
        {
            // A new wrapper is returned on each access, but it wraps the same list, so changes
            // made by Busca and OnRegistrosGravados show through it.
            get { return ArrayList.Synchronized(this.list); }
        }

        public EfetuarCalculoRegistroEditor()
        {
            RadarInstance.InicializouEmpresa += this.OnInicializouEmpresa;

            this.GravaRegistros += this.OnGravaRegistros;

            this.RegistrosGravados += this.OnRegistrosGravados;

            this.RegistrosExcluidos += this.OnRegistrosExcluidos;

            // Loads at construction only when a company is already open; otherwise the first load
            // comes from OnInicializouEmpresa.
            if (RadarInstance.TemEmpresaAberta)
                this.Busca();
        }

        void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
        {
            if (calculoBiz != null)
                calculoBiz.Empresa = e.Empresa;
            if (eventoBiz != null)
                eventoBiz.Empresa = e.Empresa;
            if (funcionarioBiz != null)
                funcionarioBiz.Empresa = e.Empresa;
            if (apuracaoBiz != null)
                apuracaoBiz.Empresa = e.Empresa;
            Busca();
        }

        internal void Busca()
        {
            var list = ArrayList.Synchronized(this.list);
            // The list is cleared before querying, so if the period read or the search throws, the
            // list stays empty.
            list.Clear();
            var periodo = CalculoBiz.LePeriodoMovimentacaoBloqueio();
            // Limits the search to the Radar Ponto folha types and the visualization competência
            // range of the blocking period, and includes simulated calculations.
            CalculoFiltro calculoFiltro = new CalculoFiltro
                {
                    TipoFolha = ApuracaoBiz.TiposFolhaRadarPonto,
                    CompetenciaInicial = periodo.CompetenciaInicioVisualizacao,
                    CompetenciaFinal = periodo.CompetenciaTerminoVisualizacao,
                    IncluirSimulado = true
                };

            Calculo[] calculos = CalculoBiz.Busca(calculoFiltro);

            // Sorted by code on load; after saves, OnRegistrosGravados sorts with CalculoComparer
            // instead.
            Array.Sort(calculos, new CalculoCodigoComparer());

            list.AddRange(calculos);
        }

        private void OnGravaRegistros(object sender, RegistroEventArgs e)
        {
            // The tag must be a CalculoTag: any other object makes the cast throw, and null fails
            // at the handler subscription below.
            CalculoTag calculoTag = (CalculoTag)e.Tag;            

            RegistroCollection editados = new RegistroCollection();
            // The listener forwards remote apuração events to the tag's handler; its local handler
            // goes into each ParametrosApuracao.
            RemoteEventListener listener = new RemoteEventListener();
            listener.RemoteEvent += calculoTag.RemoteEventHandler;            
            // Both arrays are read by the same index, so element i of each belongs to the same
            // record.
            object[] registrosEditados = e.Registros.GetEditados();
            object[] registrosIniciais = e.Registros.GetIniciais();

            for (int i = 0; i < registrosEditados.Length; i++)
            {
                Calculo calculo = (Calculo)registrosEditados[i];
                Calculo calculoInicial = (Calculo)registrosIniciais[i];

                // One calculation whose competência is outside the company's LUT limit aborts the
                // loop, and calculations earlier in the loop have already been written by Grava.
                if (!RadarInstance.EmpresaAtual.VerificaLimiteLUT(calculo.Competencia.ParaMesAno()))
                {                    
                    throw new WKConsistenciaException("Período da Apuração está fora do período de vigência do LUT.");
                }
                
                // The tag's period, earlier changed apuração and keep flag apply unchanged to
                // every edited calculation, while pre-assigning markings and generating
                // occurrences are always on.
                ParametrosApuracao parametros = new ParametrosApuracao(calculo, listener.GetLocalRemoteEventHandler());
                parametros.InicioPeriodoApuracao = calculoTag.InicioPeriodoApuracao;
                parametros.FimPeriodoApuracao = calculoTag.FimPeriodoApuracao;
                parametros.ApuracaoAlterada = calculoTag.ApuracaoAlterada;
                parametros.PreAssinalarMarcacoes = true;
                parametros.GerarMarcacoesOcorrencias = true;
                parametros.ManterValoresApuracaoAnterior = calculoTag.ManterValoresApuracaoAnterior;

                ResultadoApuracao resultado = ApuracaoBiz.FazApuracao(RadarInstance.EmpresaAtual, parametros);

                // A failure carried inside the result is rethrown, so nothing is written or logged
                // for this calculation.
                if (resultado.ApuracaoException != null)
                    throw resultado.ApuracaoException;

                // With no apurado employees nothing is written, but the tag's result, the log
                // entry and the record pair are still produced.
                if (resultado.FuncionariosApurados != null && resultado.FuncionariosApurados.Count > 0)
                {
                    // Employees the apuração skipped come first, then each tag id not already
                    // present, so no id repeats: skipped {3,5} plus tag {5,8} gives {3,5,8}.
                    List<uint> removidosRegularmente = RemoveFuncionariosNaoCalculados(calculo, resultado);
                    foreach (uint idFuncionarioRemover in calculoTag.IdsFuncionariosRemover)
                        if (!removidosRegularmente.Contains(idFuncionarioRemover))
                            removidosRegularmente.Add(idFuncionarioRemover);

                    // After the skipped ids were taken out, every id of the initial record is put
                    // back, so the edited calculation keeps at least the initial employees,
                    // including any just placed in the removal list.
                    foreach (uint funcionario in calculoInicial.FuncionariosApuracao)
                    {
                        if (!calculo.FuncionariosApuracao.Contains(funcionario))
                            calculo.FuncionariosApuracao.Add(funcionario);
                    }

                    FuncionariosApuradosList apuracaoPeriodoCompleto = GetApuracaoPeriodoCompleto(parametros, resultado);

                    ApuracaoBiz.Grava(calculo, apuracaoPeriodoCompleto, removidosRegularmente.ToArray());
                }

                // Overwritten for each record, so after the loop the tag holds the result of the
                // last edited calculation.
                calculoTag.Resultado = resultado;

                LogInclusao(parametros.Calculo.GetHashCode(), RadarLog.TipoProcessoLog.CalculoPonto, LogDFBiz.CriaMensagem(parametros.Calculo, ""));

                editados.Add(new Registro(calculoInicial, calculo));
            }

            // The event's pairs are replaced with pairs of initial and updated calculation, which
            // OnRegistrosGravados matches against the list.
            e.Registros.Clear();
            e.Registros.AddRange(editados);
        }

        //Verifica se há algum funcionario que deveria estar na apuração mas não foi calculado por regras (por exemplo, data admissão) e remove todos da apuração!
        private List<uint> RemoveFuncionariosNaoCalculados(Calculo registro, ResultadoApuracao resultado)
        {
            // Removes in place each id of the calculation that has no apurado entry in the result,
            // and returns those ids without duplicates.
            List<uint> removidosRegularmente = new List<uint>();

            for (int i = 0; i < registro.FuncionariosApuracao.Count; i++)
            {
                uint idFuncionarioRegistro = registro.FuncionariosApuracao[i];
                if (!resultado.FuncionariosApurados.ExisteFuncionarioApurado(idFuncionarioRegistro))
                {
                    // Decrementing i after RemoveAt makes the loop check the element that moved
                    // into this slot: with [1,2,3] and 2 missing, i=1 removes 2, i becomes 0, and
                    // the loop's increment returns to index 1, now holding 3.
                    registro.FuncionariosApuracao.RemoveAt(i--);

                    if (!removidosRegularmente.Contains(idFuncionarioRegistro))
                        removidosRegularmente.Add(idFuncionarioRegistro);
                }
            }
            return removidosRegularmente;
        }

        /// <summary>
        /// Faz a apuração a partir dos argumentos passados relativa a todo o período do calculo. (Verifica se há apurações anteriores!)
        /// </summary>
        private FuncionariosApuradosList GetApuracaoPeriodoCompleto(ParametrosApuracao parametros, ResultadoApuracao result)
        {
            // The new result is used as is when it has no calculation id or when the apurado
            // period equals the calculation's whole ponto period, since there are then no outside
            // days to merge.
            if (result.FuncionariosApurados.IdCalculo == 0 || (parametros.InicioPeriodoApuracao == parametros.Calculo.InicioPonto && parametros.FimPeriodoApuracao == parametros.Calculo.FinalPonto))
            {
                return result.FuncionariosApurados;
            }

            // If no apuração is stored for that calculation id, there is nothing to merge.
            FuncionariosApuradosList apuracao = ApuracaoBiz.Le(result.FuncionariosApurados.IdCalculo);
            if (apuracao == null)
                return result.FuncionariosApurados;

            // When later days were already apurado, the user chooses: No keeps only the new
            // result, Yes merges in the stored days.
            if (result.TemApuracoesPosteriores)
            {
                if (System.Windows.Forms.MessageBox.Show(
                        String.Format("Existem {0} com apurações gravadas referentes à dias posteriores ao período de apuração informado.\n\nDeseja manter as situações calculadas anteriormente para esses {0}?", Funcionario.DescricaoTelaPlural),
                        "Radar Ponto", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
                {
                    return result.FuncionariosApurados;
                }
            }

            // Works on a Clone of the new result; only employees present in it are kept, so
            // employees found only in the stored apuração are not carried over.
            FuncionariosApuradosList periodoCompleto = (FuncionariosApuradosList)result.FuncionariosApurados.Clone();
            foreach (FuncionarioApurado funcionario in periodoCompleto)
            {
                FuncionarioApurado funcionarioAntigo = apuracao.GetFuncionarioApurado(funcionario.IdFuncionario);
                if (funcionarioAntigo != null)
                {
                    // Adiciona os dias fora do período apurado vindos da apuração antiga.
                    foreach (DiaApurado dia in funcionarioAntigo.DiasApurados)
                    {
                        // Days inside the period come from the new result; with a period from the
                        // 10th to the 20th, stored days on the 5th or 25th are appended and one on
                        // the 15th is not.
                        if (!DateTimeHelper.DataNoPeriodo(dia.Data, parametros.InicioPeriodoApuracao, parametros.FimPeriodoApuracao))
                            funcionario.DiasApurados.Add(dia);
                    }
                }
            }

            return periodoCompleto;
        }

        private void OnRegistrosGravados(object sender, RegistroEventArgs e)
        {
            ArrayList list = ArrayList.Synchronized(this.list);
            foreach (Registro registro in e.Registros)
            {
                object inicial = registro.Inicial;
                // Entries are matched by the initial object through IndexOf, so a saved record not
                // found in the list is skipped rather than added.
                int i = list.IndexOf(inicial);
                if (i != -1)
                {
                    list[i] = registro.Editado;
                }
            }
            list.Sort(new CalculoComparer(true));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The constructor subscribed this handler to RadarInstance; without removing it,
                // later company changes would still call OnInicializouEmpresa on the disposed
                // editor.
                RadarInstance.InicializouEmpresa -= this.OnInicializouEmpresa;
            }
            base.Dispose(disposing);
        }

        protected override void OnIniciouGravacao()
        {
            // Turns the status-bar light yellow when saving starts, only if a status bar is
            // attached.
            if (base.StatusBar != null)
            {
                base.StatusBar.CorSemaforo = CorSemaforo.Amarelo;
            }
        }

        private bool TemMesmosElementos(uint[] array1, uint[] array2)
        {
            if (array1.Length != array2.Length)
                return false;

            foreach (uint item in array1)
                if (Array.IndexOf(array2, item) < 0)
                    return false;

            return true;
        }

        private void OnRegistrosExcluidos(object sender, RegistroEventArgs e)
        {
            // After a deletion the list is reloaded from the store rather than edited in place.
            Busca();
        }

        /// <summary>
        /// Exclui a apuração dos funcionários selecionados no calculo.
        /// </summary>
        public void ExcluiApuracaoFuncionariosSelecionados(RegistroEventArgs e)
        {
            // Recupera runs before the records are read; for each pair, the employees to drop are
            // the edited calculation's list, and the initial calculation's id selects the stored
            // apuração.
            Recupera();
            object[] registroIniciais = e.Registros.GetIniciais();
            object[] registroEditados = e.Registros.GetEditados();

            for (int i = 0; i < registroIniciais.Length; i++)
            {
                Calculo calculo = registroIniciais[i] as Calculo;
                Calculo calculoEditado = registroEditados[i] as Calculo;
                
                // A pair that is not two Calculo objects ends the whole method, so that pair and
                // all later pairs are neither processed nor logged.
                if (calculo == null || calculoEditado == null)
                    return;

                uint[] idsFuncionarios = calculoEditado.FuncionariosApuracao.ToArray();

                var funcsApurados = ApuracaoBiz.Le(calculo.Id);
                if (funcsApurados != null)
                {
                    foreach (uint idFunc in idsFuncionarios)
                    {
                        funcsApurados.RemoveFuncionarioApurado(idFunc);
                    }

                    // The reduced apuração is written with the dropped ids passed for removal, and
                    // when no employee is left the stored apuração of that calculation is deleted.
                    ApuracaoBiz.Grava(calculo, funcsApurados, idsFuncionarios);
                    
                    if (funcsApurados.Count == 0)
                        ApuracaoBiz.Exclui(calculo.Id);
                }

                // Logged for every pair that gets this far, even when no stored apuração was
                // found.
                LogExclusao(calculo.GetHashCode(), RadarLog.TipoProcessoLog.CalculoPonto, LogPNBiz.CriaMensagem(calculo, ""));
            }
        }
    }
}
