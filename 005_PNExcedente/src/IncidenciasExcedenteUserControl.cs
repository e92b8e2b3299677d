/*
 * A WinForms panel that edits which filiais, sindicatos, cost centres, departments and employees
 * an IncidenciasExcedente covers, using one multi-select box per dimension. SetIncidencias loads a
 * record into the boxes, and GetIncidencia builds a new record from what they currently hold. Once
 * any employee is picked, the other four boxes are emptied and disabled, and their description
 * labels are hidden. Clearing the employees enables those boxes again. The host has to call
 * SetFormValidator for the employee validator to take part in its form validation.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WK.Radar.Objetos;
using WK.Radar.Ponto.Objetos;
using WK.Radar.Windows;
using WK.Windows.Forms;
using WK.Windows.Forms.Validators;

#endregion

namespace PNExcedente
{
	public class IncidenciasExcedenteUserControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private WK.Radar.Windows.FilialTextBoxSelecaoMultipla filialTextBoxSelecaoMultipla;
		private WKToolTipLabel filialLabel;
		private System.Windows.Forms.Label label;
		private WK.Radar.Windows.SindicatoTextBoxSelecaoMultipla sindicatoTextBoxSelecaoMultipla;
		private WKToolTipLabel sindicatoLabel;
		private System.Windows.Forms.Label label1;
		private WK.Radar.Windows.DepartamentoTextBoxSelecaoMultipla departamentoTextBoxSelecaoMultipla;
		private WKToolTipLabel departamentosLabel;
		private System.Windows.Forms.Label label2;
		private WK.Radar.Windows.CentroCustoTextBoxSelecaoMultipla centroCustoTextBoxSelecaoMultipla;
		private WKToolTipLabel centrosCustoLabel;
		private System.Windows.Forms.Label label3;
		private WKToolTipLabel funcionarioLabel;
		private System.Windows.Forms.Label label4;
		private FuncionarioSelecaoTextBox funcionarioTextBoxSelecaoMultipla;
		private CustomValidator funcionariosSelecionadosCustomValidator;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.filialTextBoxSelecaoMultipla = new WK.Radar.Windows.FilialTextBoxSelecaoMultipla();
			this.filialLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
			this.label = new System.Windows.Forms.Label();
			this.sindicatoTextBoxSelecaoMultipla = new WK.Radar.Windows.SindicatoTextBoxSelecaoMultipla();
			this.sindicatoLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.departamentoTextBoxSelecaoMultipla = new WK.Radar.Windows.DepartamentoTextBoxSelecaoMultipla();
			this.departamentosLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.centroCustoTextBoxSelecaoMultipla = new WK.Radar.Windows.CentroCustoTextBoxSelecaoMultipla();
			this.centrosCustoLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.funcionarioLabel = new WK.Windows.Forms.WKToolTipLabel(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.funcionarioTextBoxSelecaoMultipla = new WK.Radar.Windows.FuncionarioSelecaoTextBox();
			this.funcionariosSelecionadosCustomValidator = new WK.Windows.Forms.Validators.CustomValidator();
			this.SuspendLayout();
			// 
			// filialTextBoxSelecaoMultipla
			// 
			this.filialTextBoxSelecaoMultipla.DescricaoLabel = this.filialLabel;
			this.filialTextBoxSelecaoMultipla.GeneroMasculino = false;
			this.filialTextBoxSelecaoMultipla.Location = new System.Drawing.Point(152, 4);
			this.filialTextBoxSelecaoMultipla.Name = "filialTextBoxSelecaoMultipla";
			this.filialTextBoxSelecaoMultipla.Size = new System.Drawing.Size(70, 20);
			this.filialTextBoxSelecaoMultipla.TabIndex = 1;
			this.filialTextBoxSelecaoMultipla.TemBotaoF4 = true;
			this.filialTextBoxSelecaoMultipla.ZeroComoTodos = true;
			// 
			// filialLabel
			// 
			this.filialLabel.AutoSize = true;
			this.filialLabel.Location = new System.Drawing.Point(232, 10);
			this.filialLabel.Name = "filialLabel";
			this.filialLabel.Size = new System.Drawing.Size(0, 13);
			this.filialLabel.TabIndex = 2;
			// 
			// label
			// 
			this.label.AutoSize = true;
			this.label.Location = new System.Drawing.Point(7, 10);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(30, 13);
			this.label.TabIndex = 0;
			this.label.Text = "Filial:";
			// 
			// sindicatoTextBoxSelecaoMultipla
			// 
			this.sindicatoTextBoxSelecaoMultipla.DescricaoLabel = this.sindicatoLabel;
			this.sindicatoTextBoxSelecaoMultipla.GeneroMasculino = true;
			this.sindicatoTextBoxSelecaoMultipla.Location = new System.Drawing.Point(152, 30);
			this.sindicatoTextBoxSelecaoMultipla.Name = "sindicatoTextBoxSelecaoMultipla";
			this.sindicatoTextBoxSelecaoMultipla.Size = new System.Drawing.Size(70, 20);
			this.sindicatoTextBoxSelecaoMultipla.TabIndex = 4;
			this.sindicatoTextBoxSelecaoMultipla.TemBotaoF4 = true;
			this.sindicatoTextBoxSelecaoMultipla.ZeroComoTodos = true;
			// 
			// sindicatoLabel
			// 
			this.sindicatoLabel.AutoSize = true;
			this.sindicatoLabel.Location = new System.Drawing.Point(232, 36);
			this.sindicatoLabel.Name = "sindicatoLabel";
			this.sindicatoLabel.Size = new System.Drawing.Size(0, 13);
			this.sindicatoLabel.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Sindicato:";
			// 
			// departamentoTextBoxSelecaoMultipla
			// 
			this.departamentoTextBoxSelecaoMultipla.DescricaoLabel = this.departamentosLabel;
			this.departamentoTextBoxSelecaoMultipla.GeneroMasculino = true;
			this.departamentoTextBoxSelecaoMultipla.Location = new System.Drawing.Point(152, 82);
			this.departamentoTextBoxSelecaoMultipla.Name = "departamentoTextBoxSelecaoMultipla";
			this.departamentoTextBoxSelecaoMultipla.Size = new System.Drawing.Size(70, 20);
			this.departamentoTextBoxSelecaoMultipla.TabIndex = 10;
			this.departamentoTextBoxSelecaoMultipla.TemBotaoF4 = true;
			this.departamentoTextBoxSelecaoMultipla.ZeroComoTodos = true;
			// 
			// departamentosLabel
			// 
			this.departamentosLabel.AutoSize = true;
			this.departamentosLabel.Location = new System.Drawing.Point(232, 88);
			this.departamentosLabel.Name = "departamentosLabel";
			this.departamentosLabel.Size = new System.Drawing.Size(0, 13);
			this.departamentosLabel.TabIndex = 11;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 89);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "Departamento:";
			// 
			// centroCustoTextBoxSelecaoMultipla
			// 
			this.centroCustoTextBoxSelecaoMultipla.DescricaoLabel = this.centrosCustoLabel;
			this.centroCustoTextBoxSelecaoMultipla.GeneroMasculino = true;
			this.centroCustoTextBoxSelecaoMultipla.Location = new System.Drawing.Point(152, 56);
			this.centroCustoTextBoxSelecaoMultipla.Name = "centroCustoTextBoxSelecaoMultipla";
			this.centroCustoTextBoxSelecaoMultipla.Size = new System.Drawing.Size(70, 20);
			this.centroCustoTextBoxSelecaoMultipla.TabIndex = 7;
			this.centroCustoTextBoxSelecaoMultipla.TemBotaoF4 = true;
			this.centroCustoTextBoxSelecaoMultipla.ZeroComoTodos = true;
			// 
			// centrosCustoLabel
			// 
			this.centrosCustoLabel.AutoSize = true;
			this.centrosCustoLabel.Location = new System.Drawing.Point(232, 62);
			this.centrosCustoLabel.Name = "centrosCustoLabel";
			this.centrosCustoLabel.Size = new System.Drawing.Size(0, 13);
			this.centrosCustoLabel.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(7, 62);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Centro de Custo:";
			// 
			// funcionarioLabel
			// 
			this.funcionarioLabel.AutoSize = true;
			this.funcionarioLabel.Location = new System.Drawing.Point(232, 114);
			this.funcionarioLabel.Name = "funcionarioLabel";
			this.funcionarioLabel.Size = new System.Drawing.Size(0, 13);
			this.funcionarioLabel.TabIndex = 14;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(7, 115);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 13);
			this.label4.TabIndex = 12;
			this.label4.Text = WK.Radar.Objetos.Funcionario.DescricaoTelaUpper + ": ";
			// 
			// funcionarioTextBoxSelecaoMultipla
			// 
			this.funcionarioTextBoxSelecaoMultipla.DescricaoLabel = this.funcionarioLabel;
			this.funcionarioTextBoxSelecaoMultipla.FilialTextBox = null;
			this.funcionarioTextBoxSelecaoMultipla.GeneroMasculino = true;
			this.funcionarioTextBoxSelecaoMultipla.Location = new System.Drawing.Point(152, 108);
			this.funcionarioTextBoxSelecaoMultipla.Name = "funcionarioTextBoxSelecaoMultipla";
			this.funcionarioTextBoxSelecaoMultipla.Size = new System.Drawing.Size(70, 20);
			this.funcionarioTextBoxSelecaoMultipla.TabIndex = 13;
			this.funcionarioTextBoxSelecaoMultipla.ZeroComoTodos = true;
			this.funcionarioTextBoxSelecaoMultipla.RegistroChanged += new System.EventHandler(this.funcionarioTextBoxSelecaoMultipla_RegistroChanged);
			// 
			// funcionariosSelecionadosCustomValidator
			// 
			this.funcionariosSelecionadosCustomValidator.ControlToValidate = this.funcionarioTextBoxSelecaoMultipla;
			this.funcionariosSelecionadosCustomValidator.CustomMessage = true;
			this.funcionariosSelecionadosCustomValidator.Enabled = true;
			this.funcionariosSelecionadosCustomValidator.ErrorMessage = "fake";
			// 
			// IncidenciasExcedenteUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.funcionarioTextBoxSelecaoMultipla);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.funcionarioLabel);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.centrosCustoLabel);
			this.Controls.Add(this.centroCustoTextBoxSelecaoMultipla);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.departamentosLabel);
			this.Controls.Add(this.departamentoTextBoxSelecaoMultipla);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.sindicatoLabel);
			this.Controls.Add(this.sindicatoTextBoxSelecaoMultipla);
			this.Controls.Add(this.label);
			this.Controls.Add(this.filialLabel);
			this.Controls.Add(this.filialTextBoxSelecaoMultipla);
			this.Name = "IncidenciasExcedenteUserControl";
			this.Size = new System.Drawing.Size(585, 135);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public IncidenciasExcedenteUserControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Employees are assigned first and the four id lists after. If the employee box raises
		/// RegistroChanged on this assignment, the handler's clearing of the other boxes runs
		/// before their values are loaded.
		/// </summary>
		public void SetIncidencias(IncidenciasExcedente incidenciasExcedente)
		{
			funcionarioTextBoxSelecaoMultipla.Selecionados = incidenciasExcedente.Empregados.ToArray();
			filialTextBoxSelecaoMultipla.SetIdsSelecionados(incidenciasExcedente.Filiais);
			sindicatoTextBoxSelecaoMultipla.SetIdsSelecionados(incidenciasExcedente.Sindicatos);
			departamentoTextBoxSelecaoMultipla.SetIdsSelecionados(incidenciasExcedente.Departamentos);
			centroCustoTextBoxSelecaoMultipla.SetIdsSelecionados(incidenciasExcedente.CentrosCusto);
		}

		/// <summary>
		/// Adds the validator bound to the employee box to the host's FormValidator. Without this
		/// call, that validator is never checked.
		/// </summary>
		public void SetFormValidator(FormValidator formValidator)
		{
			formValidator.Validators.Add(funcionariosSelecionadosCustomValidator);
		}

		public IncidenciasExcedente GetIncidencia()
		{
			var incidencias = new IncidenciasExcedente
				{
					Filiais = filialTextBoxSelecaoMultipla.GetIdsSelecionados().ToList()
				};
			// Sindicatos is assigned only when at least one id is selected. Otherwise it keeps
			// whatever the IncidenciasExcedente initialiser gives it, while the other lists always
			// receive a list, possibly empty.
			if (sindicatoTextBoxSelecaoMultipla.GetIdsSelecionados().Any())
			{
				incidencias.Sindicatos = sindicatoTextBoxSelecaoMultipla.GetIdsSelecionados().ToList();
			}
			incidencias.Departamentos = departamentoTextBoxSelecaoMultipla.GetIdsSelecionados().ToList();
			incidencias.CentrosCusto = centroCustoTextBoxSelecaoMultipla.GetIdsSelecionados().ToList();
			// Employees are read through GetSelecionadosConsiderandoFiliaisInativas, not through
			// the Selecionados property that SetIncidencias writes.
			incidencias.Empregados = funcionarioTextBoxSelecaoMultipla.GetSelecionadosConsiderandoFiliaisInativas().ToList();
			return incidencias;
		}

		private void funcionarioTextBoxSelecaoMultipla_RegistroChanged(object sender, EventArgs e)
		{
			// For example, selecting one employee makes habilitar false. The four id lists are
			// emptied, so a later GetIncidencia returns empty Filiais, Departamentos and
			// CentrosCusto lists and leaves Sindicatos unassigned.
			bool habilitar = !funcionarioTextBoxSelecaoMultipla.Selecionados.Any();
			if (!habilitar)
			{
				// The lists are emptied before the boxes are disabled, so a disabled box holds no
				// earlier ids that GetIncidencia would still read.
				departamentoTextBoxSelecaoMultipla.SetIdsSelecionados(new List<ushort>());
				centroCustoTextBoxSelecaoMultipla.SetIdsSelecionados(new List<ushort>());
				sindicatoTextBoxSelecaoMultipla.SetIdsSelecionados(new List<ushort>());
				filialTextBoxSelecaoMultipla.SetIdsSelecionados(new List<ushort>());
			}

			departamentoTextBoxSelecaoMultipla.Enabled = habilitar;
			departamentosLabel.Visible = habilitar;

			centroCustoTextBoxSelecaoMultipla.Enabled = habilitar;
			centrosCustoLabel.Visible = habilitar;

			sindicatoTextBoxSelecaoMultipla.Enabled = habilitar;
			sindicatoLabel.Visible = habilitar;

			filialTextBoxSelecaoMultipla.Enabled = habilitar;
			filialLabel.Visible = habilitar;
		}
	}
}
