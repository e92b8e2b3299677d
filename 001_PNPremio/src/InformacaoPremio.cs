/*
 * Holds one employee's premium data: the Funcionario, the absences collected for the period and
 * the negative-bank flag, from which ValorPremio is derived. The employee properties read through
 * Funcionario, so it must be set before the report reads them.
 */
using System;
using System.Collections.Generic;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using PNPremio.Domain;

namespace PNPremio
{
    class InformacaoPremio
    {
        private List<FaltaPremio> faltasPremio;

        public int QtdeFaltas
        {
            get { return FaltasPremio.Count; }
        }

        public Funcionario Funcionario { get; set; }

        /// <summary>
        /// Created lazily on first read, so QtdeFaltas returns 0 instead of throwing when nothing
        /// was added. Assigning null gives a new empty list on the next read.
        /// </summary>
        public List<FaltaPremio> FaltasPremio
        {
            get
            {
                if (faltasPremio == null)
                {
                    faltasPremio = new List<FaltaPremio>();
                }
                return faltasPremio;
            }
            set { faltasPremio = value; }
        }

        public uint CodigoEmpregado
        {
            get { return Funcionario.Codigo; }
        }

        public string NomeEmpregado
        {
            get { return Funcionario.Nome; }
        }

        public DateTime DataAdmissaoEmpregado
        {
            get { return Funcionario.DataAdmissao; }
        }

        public void AdicionaFaltaPremio(FaltaPremio faltaPremio)
        {
            if (faltaPremio != null)
            {
                FaltasPremio.Add(faltaPremio);
            }
        }

        /// <summary>
        /// Unlike the single-item overload, null entries are kept, and a null sequence makes
        /// AddRange throw.
        /// </summary>
        public void AdicionaFaltaPremio(IEnumerable<FaltaPremio> faltasPremio)
        {
            FaltasPremio.AddRange(faltasPremio);
        }

        public bool BancoHorasNegativo { get; set; }

        /// <summary>
        /// A negative bank zeroes the premium whatever the absences. Otherwise 0 absences give 60,
        /// 1 gives 30, 2 gives 15, and 3 or more give 0.
        /// </summary>
        public decimal ValorPremio
        {
            get
            {
                if (BancoHorasNegativo)
                {
                    return 0m;
                }

                switch (QtdeFaltas)
                {
                    case 0:
                        return 60m;
                    case 1:
                        return 30m;
                    case 2:
                        return 15m;
                    default:
                        return 0m;
                }
            }
        }
    }
}
