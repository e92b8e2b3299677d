/*
 * A lookup text box for time-clock events ("rubricas"), where the user types a numeric code or
 * presses F4 to pick one from a grid. Init creates an EventoPontoBiz for the company and hooks
 * four handlers of the base class. Validation parses the text as a ushort and asks the biz whether
 * that event exists. LeRegistro loads a record by id, and Inicializa points the biz at the
 * control's current company. Typed properties expose the selection either as a ushort id or as an
 * EventoPonto object.
 */
using System;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;
using WK;
using WK.Radar;
using WK.Radar.Ponto.Biz;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Windows;
using WK.Windows.Forms;

namespace PNConv1
{
    public class EventoPontoTextBox : RadarF4TextBox
    {
        /// <summary>
        /// BIZ para consultar eventos de ponto
        /// </summary>
        private EventoPontoBiz eventoPontoBiz;

        /// <summary>
        /// Construtor default
        /// </summary>
        public EventoPontoTextBox()
        {
            Init();
        }

        /// <summary>
        /// Construtor com a empresa prenchida.
        /// </summary>
        /// <param name="empresa"></param>
        public EventoPontoTextBox(AbreEmpresaResult empresa)
            : base(empresa)
        {
            // Init runs after the base constructor has received the company, so the biz is created
            // with the base's Empresa.
            Init();
        }

        /// <summary>
        /// Faz a inicialização do componente.
        /// </summary>
        private void Init()
        {
            // In design mode no biz is created and no handler is hooked, so eventoPontoBiz stays
            // null there.
            if (!DesignMode)
            {
                eventoPontoBiz = new EventoPontoBiz(Empresa);

                // adiciona os eventos
                ValidaTexto += new ValidaTextoEventHandler(OnValidaTexto);
                F4 += new F4EventHandler(OnF4);
                LeRegistro += new LeRegistroEventHandler(OnLeRegistro);
                Inicializa += new EventHandler(OnInicializa);

                // configura os componentes
                FormatoTexto = "Codigo";
                FormatoDescricao = "Descricao";
                PropriedadeId = "Id";
            }
        }


        private void OnInicializa(object sender, EventArgs e)
        {
            // EventoPontoBiz returns the same field, so this updates the existing biz to the
            // company the control holds at initialization.
            EventoPontoBiz.Empresa = this.Empresa;
        }

        private void OnF4(object sender, F4EventArgs e)
        {
            // Busca supplies every row for the grid, and the column bindings use the same property
            // names as FormatoTexto and FormatoDescricao.
            e.DataSource = eventoPontoBiz.Busca();
            e.NomeConsulta = "Consulta Rubricas Ponto";
            e.Columns.AddRange(
                new WKGridColumn("Código", 40, GridHorizontalAlignment.Center, "Codigo"),
                new WKGridColumn("Descrição", 200, "Descricao")
            );
        }

        private void OnValidaTexto(object sender, ValidaTextoEventArgs e)
        {
            F4TextBox txt = sender as F4TextBox;

            // se o texto não está vazio
            if (txt.Text.Trim().Length > 0)
            {
                try
                {
                    // ushort.Parse accepts surrounding whitespace. "12" looks up event 12, "abc"
                    // throws FormatException, and "70000" or "-1" throw OverflowException, both
                    // caught below.
                    EventoPonto eventoPonto = eventoPontoBiz.Existe(ushort.Parse(txt.Text));

                    // passa o resultado da validação
                    e.Handled = true;
                    // Existe returns null when no event matches, so Registro is then null as well.
                    e.Valido = (eventoPonto != null);
                    e.Registro = eventoPonto;

                    if (!e.Valido)
                    {
                        e.ErrorMessage = "Rubrica inválida!";
                    }
                }
                catch (FormatException)
                {
                    e.Handled = true;
                    e.Valido = false;
                    e.ErrorMessage = "O código da rubrica informada é inválido";
                }
                catch (OverflowException)
                {
                    e.Handled = true;
                    e.Valido = false;
                    e.ErrorMessage = "O código da rubrica informada é inválido";
                }
            }
        }

        private void OnLeRegistro(object sender, LeRegistroEventArgs e)
        {
            // The id passed by the base class is converted to ushort before the lookup, because Le
            // takes a ushort.
            ushort idRegistro = Convert.ToUInt16(e.Id);   
            e.Registro = EventoPontoBiz.Le(idRegistro);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ushort IdEvento
        {
            get
            {
                return (ushort)Conversao.ParaType(IdRegistroSelecionado, typeof(ushort));
            }
            set
            {
                IdRegistroSelecionado = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventoPonto EventoSelecionado
        {
            get
            {
                return RegistroSelecionado as EventoPonto;
            }
            set
            {
                // Selecting by Codigo sets the id, and a null value clears the selection by
                // setting the id to 0.
                if (value != null)
                {
                    IdRegistroSelecionado = value.Codigo;
                }
                else
                {
                    IdRegistroSelecionado = 0;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventoPontoBiz EventoPontoBiz
        {
            get
            {
                return eventoPontoBiz;
            }
        }
    }
}
