/*
 * Imports time markings (Marcacao) from a file. Before the base import runs, it scans all
 * employees for badge or PIS keys that more than one employee shares. Custom key handlers let the
 * base class match employees by badge or digits-only PIS. Date and time columns are parsed and
 * merged into the one Data value. When a record is saved, the employee is swapped for whichever
 * holder of a shared key is active on the marking date. Duplicate markings are skipped, and some
 * are saved as Desconsiderada. FazImportacao must run first, because it fills the caches that
 * GravaRegistro reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WK;
using WK.Importacao;
using WK.Radar;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Biz.Helpers;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Importacao;

namespace PNCalc
{
	/// <summary>
	/// Classe responsável pela importação das marcações
	/// será usado na tela de importação
	/// </summary>
	public class ImportacaoMarcacao : RadarImportacaoReflection
	{
		private PropriedadesPonto propriedadesPonto;
		/// <summary>
		/// Maps a shared key to the employees after the first holder (in Busca order) that carry
		/// the same key. The first holder itself is not in the list.
		/// </summary>
		private Dictionary<string, List<Funcionario>> chavesRepetidas;
		/// <summary>
		/// Ids of employees whose key no later employee shares. For these, GetFuncionarioAtivoData
		/// returns 0 at once.
		/// </summary>
		private List<uint> funcsVerificadosOK;
		/// <summary>
		/// True when the layout uses the "Crachá" field. It decides whether keys are badge codes or
		/// PIS numbers.
		/// </summary>
		private bool chaveCracha;
		private FuncionarioBiz funcionarioBiz;
		/// <summary>
		/// Every employee from Busca, keyed by Id. It is rebuilt by VerificaChave and read by
		/// GravaRegistro.
		/// </summary>
		private Dictionary<uint, Funcionario> cacheFuncionarios;
		private ImportacaoMarcacaoHelper importacaoMarcacaoHelper;
		
		private FuncionarioBiz FuncionarioBiz {
			get {
				if (this.funcionarioBiz == null)
					this.funcionarioBiz = new FuncionarioBiz();

				return this.funcionarioBiz;
			}
		}
		private Dictionary<string, List<Funcionario>> ChavesRepetidas {
			get {
				return this.chavesRepetidas ?? (this.chavesRepetidas = new Dictionary<string, List<Funcionario>>());
			}
		}
		private List<uint> FuncsVerificadosOK {
			get {
				return funcsVerificadosOK ?? (funcsVerificadosOK = new List<uint>());
			}
		}
		
		private Dictionary<uint, Funcionario> CacheFuncionarios {
			get {
				return this.cacheFuncionarios ?? (this.cacheFuncionarios = new Dictionary<uint, Funcionario>());
			}
			set { this.cacheFuncionarios = value; }
		}
		
		public ImportacaoMarcacao(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
			: base(camposDisponiveis, tipoObjeto, tipoBiz)
		{

		}
		
		/// <summary>
		/// Returns the Id of another holder of func's key if that holder is admitted and not
		/// dismissed on dataMarcacao; otherwise 0, which keeps the original employee. Example: A, B
		/// and C share a PIS, so the list is [B, C]. A marking resolved to A on a date when B is
		/// active returns B's Id. Later holders are never in FuncsVerificadosOK, so they also reach
		/// the lookup.
		/// </summary>
		private uint GetFuncionarioAtivoData(Funcionario func, DateTime dataMarcacao)
		{
			if (FuncsVerificadosOK.Contains(func.Id))
				return 0;
			
			List<Funcionario> funcs = null;

			if (chaveCracha)
			{
				FuncionarioPontoInformacaoAdicional funcionarioInformacaoAdicional = (FuncionarioPontoInformacaoAdicional)func.GetInformacaoAdicional(Modulo.Ponto);
				if (funcionarioInformacaoAdicional != null)
					ChavesRepetidas.TryGetValue(funcionarioInformacaoAdicional.CodigoCracha, out funcs);
			}
			else
				ChavesRepetidas.TryGetValue(func.PisPasep, out funcs);

			if (funcs != null) {
				foreach (Funcionario funcRepetido in funcs) {
					if (funcRepetido.EstaDemitido(dataMarcacao) == false && funcRepetido.DataAdmissao <= dataMarcacao)
						return funcRepetido.Id;
				}
			}

			return 0;
		}

		/// <summary>
		/// Pairwise scan, quadratic in the number of employees. Each key's first holder records the
		/// later matches; those later employees are then skipped through FoiVerificado.
		/// </summary>
		private void VerificaChave()
		{
			Funcionario[] funcs = FuncionarioBiz.Busca();
			CacheFuncionarios = CollectionHelper.MontaDictionary(funcs, func => func.Id);

			for (int i = 0; i < funcs.Length; i++) {
				FuncionarioPontoInformacaoAdicional funcPonto = (FuncionarioPontoInformacaoAdicional)funcs[i].GetInformacaoAdicional(Modulo.Ponto);
				if (funcPonto != null && FoiVerificado(funcPonto) == false) {
					string chave = chaveCracha ? funcPonto.CodigoCracha : funcs[i].PisPasep;

					// An empty key is never treated as shared, so employees without a badge or PIS
					// are left out of both caches.
					if (chave == "")
						continue;

					List<Funcionario> funcsRepetidos = new List<Funcionario>();
					// Only later employees are compared, so each shared key is registered once, by
					// its first holder.
					for (int j = i + 1; j < funcs.Length; j++) {
						Funcionario funcRepetido = funcs[j];

						if (chaveCracha) {
							FuncionarioPontoInformacaoAdicional funcPontoRepetido = (FuncionarioPontoInformacaoAdicional)funcRepetido.GetInformacaoAdicional(Modulo.Ponto);
							if (funcPontoRepetido != null &&
								funcPontoRepetido.CodigoCracha == chave)
								funcsRepetidos.Add(funcRepetido);
						}
						else if (funcRepetido.PisPasep == chave)
							funcsRepetidos.Add(funcRepetido);
					}

					if (funcsRepetidos.Count > 0)
						ChavesRepetidas.Add(chave, funcsRepetidos);
					else
						FuncsVerificadosOK.Add(funcs[i].Id);
				}
			}
		}

		/// <summary>
		/// True when the employee is known to be unique, or when its key already has a list (it was
		/// found as a later duplicate).
		/// </summary>
		private bool FoiVerificado(FuncionarioPontoInformacaoAdicional funcPonto)
		{
			if (FuncsVerificadosOK.Contains(funcPonto.Funcionario.Id))
				return true;

			return ChavesRepetidas.ContainsKey(chaveCracha ?
				funcPonto.CodigoCracha : funcPonto.Funcionario.PisPasep);
		}

		public override void FazImportacao(Stream input, FormatoImportacao formato, ref OcorrenciaCollection ocorrencias)
		{
			// Stops at the first "Crachá" field. Otherwise chaveCracha keeps its current value.
			foreach (ItemEscolhido item in formato.GetItensEscolhidos())
			{
				CampoEscolhido campoEscolhido = item as CampoEscolhido;
				if (campoEscolhido.Chave == "Crachá")
				{
					chaveCracha = true;
					break;
				}
			}

			// Attaches the handlers that give the value compared against each key. VerificaChave
			// is outside this loop and runs once, before the base import.
			foreach (CampoDisponivelReflection campoDisp in camposDisponiveis)
				if (campoDisp.BindingProperty == "IdFuncionario")
				foreach (ChaveDisponivel chave in campoDisp.GetChaves())
					if (chave.BindingProperty == "Cracha")
						chave.CustomChaveHandler += GetCrachaFuncionario;
					else if (chave.BindingProperty == "PisPasep")
						chave.CustomChaveHandler += GetPisPasepFuncionario;
				
				VerificaChave();
			
			base.FazImportacao(input, formato, ref ocorrencias);
		}

		/// <summary>
		/// Codes 2 to 5 replace only the date part, and code 6 replaces only the time of day. This
		/// lets date and time columns arrive in either order. Example: a time of 08:30 set first,
		/// then a date, still ends at 08:30.
		/// </summary>
		protected override void SetValorReflection(
			object objeto,
			CampoDisponivelReflection campo,
			object valor)
		{
			Marcacao m = (Marcacao)objeto;

			if (campo.Codigo == 2 || campo.Codigo == 3 || campo.Codigo == 4 || campo.Codigo == 5)
				m.Data = ((DateTime)valor).Add(m.Data.TimeOfDay);
			else if (campo.Codigo == 6)
				m.Data = m.Data.Date.Add((TimeSpan)valor);
			else
				base.SetValorReflection(objeto, campo, valor);
		}

		protected override object ConverteValorStringParaValorPropriedade(
			Type propertyType,
			CampoDisponivelReflection campoDisponivel,
			CampoEscolhido campoEscolhido,
			string valor)
		{
			// Slashes are removed so separated and unseparated dates both fit the pattern. Code 4
			// reads a two-digit year and code 5 a four-digit year.
			if (campoDisponivel.Codigo == 4 || campoDisponivel.Codigo == 5) {
				// Data
				valor = valor.Replace("/", "");
				if (campoDisponivel.Codigo == 4)
					return Conversao.ParaDataHora(valor, "yyMMdd");
				else
					return Conversao.ParaDataHora(valor, "yyyyMMdd");
			}
			else if (campoDisponivel.Codigo == 6) {
				// A four-digit time such as "0830" becomes "08:30" before parsing; a time of day
				// outside 00:00-23:59 is refused.
				if (valor.Length == 4)
					valor = valor.Insert(2, ":");

				return DateTime.ParseExact(valor.Trim(), new[] { "H:mm", "H:mm:ss" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None).TimeOfDay;
			}
			else
				return base.ConverteValorStringParaValorPropriedade(propertyType, campoDisponivel, campoEscolhido, valor);
		}

		/// <summary>
		/// The point settings and the existing-markings helper are each loaded once, on the first
		/// record.
		/// </summary>
		protected override void GravaRegistro(ISupportImportacao importacao, object obj)
		{
			MarcacaoBiz marcacaoBiz = (MarcacaoBiz)importacao;

			if (this.propriedadesPonto == null)
				this.propriedadesPonto = marcacaoBiz.LePropriedadesPonto();

			CarregaMarcacoesExistentes(marcacaoBiz);
			
			Marcacao m = (Marcacao)obj;
			Funcionario func;
			CacheFuncionarios.TryGetValue(m.IdFuncionario, out func);
			if (func != null) {
				uint idFunc = GetFuncionarioAtivoData(func, m.Data);
				if (idFunc > 0)
					m.IdFuncionario = idFunc;
			}
			
			// The helper is built from every existing marking, and each saved record is added to
			// it, so repeats within one file are caught as well.
			if (importacaoMarcacaoHelper.MarcacaoJaExiste(m))
				return;
			
			// A marking the helper rejects is still saved, as Desconsiderada with the configured
			// history.
			if (importacaoMarcacaoHelper.DeveDesconsiderarMarcacao(m)) {
				m.Tipo = TipoMarcacao.Desconsiderada;
				m.IdHistorico = this.propriedadesPonto.IdHistoricoDesconsiderar;
			}

			base.GravaRegistro(importacao, m);
			
			importacaoMarcacaoHelper.AdicionaMarcacaoImportada(m);
		}

		/// <summary>
		/// The helper is created only once. Its snapshot comes from a single Busca call.
		/// </summary>
		private void CarregaMarcacoesExistentes(MarcacaoBiz marcacaoBiz)
		{
			if (importacaoMarcacaoHelper != null)
				return;
			
			importacaoMarcacaoHelper = new ImportacaoMarcacaoHelper(marcacaoBiz.Busca(), marcacaoBiz.LePropriedadesPonto());
		}

		#region GetValores
		private static object GetCrachaFuncionario(object obj)
		{
			Funcionario func = (Funcionario)obj;
			FuncionarioPontoInformacaoAdicional funcPonto =
				(FuncionarioPontoInformacaoAdicional)func.GetInformacaoAdicional(Modulo.Ponto);

			if (funcPonto == null)
				return string.Empty;

			return funcPonto.CodigoCracha;
		}
		
		/// <summary>
		/// Non-digits are removed, so a formatted PIS matches a plain numeric key.
		/// </summary>
		private static object GetPisPasepFuncionario(object obj)
		{
			Funcionario func = (Funcionario)obj;
			return StringHelper.OnlyNumbers(func.PisPasep);
		}
		
		#endregion

	}
}
