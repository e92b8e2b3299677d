/*
 * Picks out employees and reads and saves them for the company. FuncionarioFiltro names employees
 * by id, and FuncionarioFiltroEx accepts an employee only when every rule added passes.
 * FuncionarioBiz reads all the company's employees and then filters them in memory.
 */
using System;
using System.Linq;
using WK.Radar.Data;
using WK.Radar.Objetos;

namespace WK.Radar.Objetos
{
	/// <summary>Which employees to read: those with these ids.</summary>
	public class FuncionarioFiltro
	{
		public FuncionarioFiltro(uint[] ids) { Ids = ids; }
		public uint[] Ids { get; }
	}

	/// <summary>Which employees a list offers: those that pass every rule added.</summary>
	public class FuncionarioFiltroEx
	{
		private readonly System.Collections.Generic.List<Func<Funcionario, bool>> regras = new System.Collections.Generic.List<Func<Funcionario, bool>>();

		public void AdicionaRegra(Func<Funcionario, bool> regra) { regras.Add(regra); }

		/// <summary>The employees the calculation holds results for.</summary>
		public void CriaFiltroApuracaoLORLATRA(Calculo calculo)
		{
			// The rule keeps a reference to the calculation, so its FuncionariosApuracao list is
			// read each time Aceita runs, not when the rule is added.
			AdicionaRegra(f => calculo.FuncionariosApuracao.Contains(f.Id));
		}

		/// <summary>
		/// With no rules added, All returns true and every employee is accepted.
		/// </summary>
		public bool Aceita(Funcionario funcionario) { return regras.All(r => r(funcionario)); }
	}
}

namespace WK.Radar.Biz
{
	public class FuncionarioBiz : CadastroBiz<Funcionario>
	{
		/// <summary>
		/// Static, so every FuncionarioBiz instance shares this one service and its file cache,
		/// whichever company it is given.
		/// </summary>
		private static readonly RadarXmlDataService<Funcionario> dados = new RadarXmlDataService<Funcionario>(Modulo.Default, "funcionarios", "funcionario");

		public FuncionarioBiz() : this(null) { }
		public FuncionarioBiz(AbreEmpresaResult empresa) : base(empresa, dados) { }

		public Funcionario[] Busca(FuncionarioFiltro filtro)
		{
			// Busca() first refuses to run without an open company. The results keep the order the
			// data service returns.
			return Busca().Where(f => filtro.Ids.Contains(f.Id)).ToArray();
		}

		public void Grava(ref Funcionario funcionario)
		{
			VerificaTemEmpresaAberta();
			dados.Grava(Empresa, ref funcionario);
		}

		public FuncionarioSimplificado LeSimplificado(uint id)
		{
			Funcionario funcionario = Le(id);
			// Null when Le finds no record with that id.
			return funcionario == null ? null : new FuncionarioSimplificado(funcionario);
		}

		/// <summary>The employees the filter names, in code order.</summary>
		public Funcionario[] BuscaSimplificado(FuncionarioFiltro filtro)
		{
			// Unlike Busca(filtro), the result is sorted by Codigo. It holds full Funcionario
			// records, not FuncionarioSimplificado.
			return Busca().Where(f => filtro.Ids.Contains(f.Id)).OrderBy(f => f.Codigo).ToArray();
		}
	}

	public class HistoricoBiz : CadastroBiz<Historico>
	{
		public HistoricoBiz(AbreEmpresaResult empresa) : base(empresa, "historicos", "historico") { }
	}
}
