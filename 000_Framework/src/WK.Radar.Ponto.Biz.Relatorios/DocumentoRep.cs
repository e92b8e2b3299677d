/*
 * Builds the REP report. It registers eleven columns against properties of Rep and
 * RegistroMarcacao, loads the chosen employees and all punches once, and then adds one line per
 * chosen REP. Each line's sub-lines are that REP's punches by those employees, in NSR order.
 * Finally the generator renders the output. The filter's Reps set the number and order of the main
 * lines, and an empty IdsFuncionarios admits every employee.
 */
using System;
using System.Linq;
using WK.Radar.Biz;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Ponto.Objetos.REPs;
using WK.Radar.Relatorio;

namespace WK.Radar.Ponto.Biz.Relatorios
{
	/// <summary>
	/// The REP report: each REP chosen, and under it the punches it recorded (its 1510 punch
	/// records, by NSR) of the employees chosen, or of all employees when none is chosen.
	/// </summary>
	public class DocumentoRep : IGeradorWKRel
	{
		/// <summary>
		/// Identifies the report to GeradorRelatorios, together with Modulo.Ponto.
		/// </summary>
		public const string FUNCAO = "REP";

		/// <summary>The field codes of the layout: 1xx the REP line, 2xx the punch sub-lines.</summary>
		private enum Campos
		{
			/// <summary>
			/// AdicionaColuna registers these numbers, cast to ushort, as field codes. Changing one
			/// breaks its link with the layout field of that code.
			/// </summary>
			Codigo = 101,
			Descricao = 102,
			NumeroFabricacao = 103,
			Integracao = 104,
			Ip = 105,
			Porta = 106,
			Nsr = 201,
			Data = 202,
			Hora = 203,
			Pis = 204,
			Nome = 205,
		}

		/// <summary>The REPs, and the employees whose punches are listed.</summary>
		public class FiltroDocumentoRep
		{
			public Rep[] Reps { get; set; }
			public uint[] IdsFuncionarios { get; set; }
		}

		/// <summary>A punch recorded by the REP.</summary>
		private class RegistroMarcacao
		{
			public long Nsr { get; set; }
			public DateTime Data { get; set; }
			public Hora Hora { get; set; }
			public string Pis { get; set; }
			public string Nome { get; set; }
		}

		private readonly FiltroDocumentoRep filtro;

		public DocumentoRep(FiltroDocumentoRep filtro)
		{
			this.filtro = filtro;
		}

		public string GeraRelatorio(AbreEmpresaResult empresa, string nomeRelatorio, string arquivoSaida)
		{
			var gerador = new GeradorRelatorios(empresa, Modulo.Ponto, FUNCAO, nomeRelatorio, arquivoSaida);
			var reflection = new ReflectionGeradorRelatorios(gerador);
			// Each column binds a field code to a property read by reflection, by name and width.
			// The names must match the properties exactly; for example, Integracao reads
			// TipoIntegracao.
			reflection.AdicionaColuna((ushort)Campos.Codigo, new InformacaoColunaRelatorio(typeof(Rep), "Codigo", 6, true));
			reflection.AdicionaColuna((ushort)Campos.Descricao, new InformacaoColunaRelatorio(typeof(Rep), "Descricao", 30, true));
			reflection.AdicionaColuna((ushort)Campos.NumeroFabricacao, new InformacaoColunaRelatorio(typeof(Rep), "NumeroFabricacao", 17, true));
			reflection.AdicionaColuna((ushort)Campos.Integracao, new InformacaoColunaRelatorio(typeof(Rep), "TipoIntegracao", 12, true));
			reflection.AdicionaColuna((ushort)Campos.Ip, new InformacaoColunaRelatorio(typeof(Rep), "IpIntegracao", 15, true));
			reflection.AdicionaColuna((ushort)Campos.Porta, new InformacaoColunaRelatorio(typeof(Rep), "PortaIntegracao", 5, true));
			reflection.AdicionaColuna((ushort)Campos.Nsr, new InformacaoColunaRelatorio(typeof(RegistroMarcacao), "Nsr", 9, true));
			reflection.AdicionaColuna((ushort)Campos.Data, new InformacaoColunaRelatorio(typeof(RegistroMarcacao), "Data", 10, true));
			reflection.AdicionaColuna((ushort)Campos.Hora, new InformacaoColunaRelatorio(typeof(RegistroMarcacao), "Hora", 5, true));
			reflection.AdicionaColuna((ushort)Campos.Pis, new InformacaoColunaRelatorio(typeof(RegistroMarcacao), "Pis", 12, true));
			reflection.AdicionaColuna((ushort)Campos.Nome, new InformacaoColunaRelatorio(typeof(RegistroMarcacao), "Nome", 30, true));
			// Employees are kept by Id so the punch filter below can test membership and also
			// fetch the PIS and name. An empty IdsFuncionarios keeps all of them.
			var funcionarios = new FuncionarioBiz(empresa).Busca()
				.Where(f => filtro.IdsFuncionarios.Length == 0 || filtro.IdsFuncionarios.Contains(f.Id)).ToDictionary(f => f.Id);
			// All punches are read once and filtered per REP in memory.
			Marcacao[] marcacoes = new MarcacaoBiz(empresa).Busca();
			foreach (Rep rep in filtro.Reps)
			{
				var linha = new LinhaRelatorio(rep);
				// Punches of employees not in the dictionary are skipped, so a REP can end up with
				// a line and no sub-lines.
				foreach (Marcacao marcacao in marcacoes.Where(m => m.IdRep == rep.Id && funcionarios.ContainsKey(m.IdFuncionario)).OrderBy(m => m.Nsr))
				{
					Funcionario funcionario = funcionarios[marcacao.IdFuncionario];
					// The punch timestamp is split in two: a punch at 08:05 gives Hora 08:05 and
					// Data the same day at midnight.
					linha.AdicionaLinhaSubordinada(new LinhaRelatorio(new RegistroMarcacao { Nsr = marcacao.Nsr, Data = marcacao.Data.Date,
						Hora = new Hora(marcacao.Data.TimeOfDay), Pis = funcionario.PisPasep, Nome = funcionario.Nome }));
				}
				// The REP line is added only after all its sub-lines are attached.
				reflection.AdicionaLinha(linha);
			}
			return gerador.GeraRelatorio();
		}
	}
}
