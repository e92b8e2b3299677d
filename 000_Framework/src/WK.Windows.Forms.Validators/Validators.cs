using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace WK.Windows.Forms.Validators
{
	/// <summary>One check of a control's value, with the message shown when it fails.</summary>
	public abstract class BaseValidator : Component
	{
		protected BaseValidator() { Enabled = true; }

		public Control ControlToValidate { get; set; }
		public bool CustomMessage { get; set; }
		public bool Enabled { get; set; }
		public string ErrorMessage { get; set; }

		/// <summary>Runs the check; a failing check may set ErrorMessage.</summary>
		public abstract bool Validate();

		protected string Texto
		{
			get { return ControlToValidate is IDataBindControl ligado ? Convert.ToString(ligado.BindValue) : ControlToValidate.Text; }
		}
	}

	/// <summary>Fails when the control is empty (for a lookup box: nothing chosen).</summary>
	public class RequiredFieldValidator : BaseValidator
	{
		public override bool Validate()
		{
			if (!(ControlToValidate is IDataBindControl ligado))
				return !string.IsNullOrWhiteSpace(ControlToValidate.Text);
			switch (ligado.BindValue)
			{
				case null: return false;
				case DateTime data: return data != DateTime.MinValue;
				case MesAno mesAno: return mesAno != MesAno.MinValue;
				case System.Collections.ICollection itens: return itens.Count > 0;
				case IConvertible numero when !(numero is string) && !(numero is Enum): return Convert.ToDecimal(numero) != 0;
				default: return !string.IsNullOrWhiteSpace(Texto);
			}
		}
	}

	public enum NumericDataType
	{
		Int32,
	}

	/// <summary>Fails when the text is not a number of its type within MinValue..MaxValue; empty passes.</summary>
	public class NumericValidator : BaseValidator
	{
		public string MinValue { get; set; }
		public string MaxValue { get; set; }
		public NumericDataType NumericDataType { get; set; }

		public override bool Validate()
		{
			string texto = Texto.Trim();
			if (texto == "")
				return true;
			if (!decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal valor))
				return false;
			if (NumericDataType == NumericDataType.Int32 && (valor != decimal.Truncate(valor) || valor < int.MinValue || valor > int.MaxValue))
				return false;
			if (!string.IsNullOrEmpty(MinValue) && valor < decimal.Parse(MinValue, CultureInfo.InvariantCulture))
				return false;
			if (!string.IsNullOrEmpty(MaxValue) && valor > decimal.Parse(MaxValue, CultureInfo.InvariantCulture))
				return false;
			return true;
		}
	}

	public class CustomValidationEventArgs : EventArgs
	{
		public CustomValidationEventArgs(string errorMessage)
		{
			IsValid = true;
			ErrorMessage = errorMessage;
		}

		public bool IsValid { get; set; }
		public string ErrorMessage { get; set; }
	}

	public delegate void CustomValidationEventHandler(object sender, CustomValidationEventArgs e);

	/// <summary>The check is the form's CustomValidation handler.</summary>
	public class CustomValidator : BaseValidator
	{
		public event CustomValidationEventHandler CustomValidation;

		public override bool Validate()
		{
			var args = new CustomValidationEventArgs(ErrorMessage);
			CustomValidation?.Invoke(this, args);
			ErrorMessage = args.ErrorMessage;
			return args.IsValid;
		}
	}

	/// <summary>Fails when the control's text equals ValorComparacao.</summary>
	public class CompareValidator : BaseValidator
	{
		public string ValorComparacao { get; set; }

		public override bool Validate()
		{
			return ControlToValidate.Text != ValorComparacao;
		}
	}

	public class BaseValidatorCollection : Collection<BaseValidator>
	{
		public void AddRange(BaseValidator[] validators)
		{
			foreach (BaseValidator validator in validators)
				Add(validator);
		}
	}

	/// <summary>Runs the form's validators in order; the first that fails is shown and its control focused.</summary>
	public class FormValidator : Component
	{
		public FormValidator() { Validators = new BaseValidatorCollection(); }

		public BaseValidatorCollection Validators { get; }

		/// <summary>The module whose forms the validator serves.</summary>
		public WK.Radar.Modulo Modulo { get; set; }

		/// <summary>The first enabled validator that fails, else null.</summary>
		public BaseValidator Valida()
		{
			foreach (BaseValidator validator in Validators)
				if (validator.Enabled && !validator.Validate())
					return validator;
			return null;
		}

		public bool IsValid
		{
			get
			{
				BaseValidator falhou = Valida();
				if (falhou == null)
					return true;
				Form form = falhou.ControlToValidate?.FindForm();
				string titulo = WinApp.Current != null ? WinApp.Current.Titulo : "";
				MessageBox.Show(form, falhou.ErrorMessage, titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				if (falhou.ControlToValidate != null && falhou.ControlToValidate.CanFocus)
					falhou.ControlToValidate.Focus();
				return false;
			}
		}
	}
}
