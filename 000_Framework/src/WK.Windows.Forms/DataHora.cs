/*
 * Text boxes that keep only their Text and convert it on each read of a value property, using the
 * invariant culture and falling back to an empty value (MinValue, a new Hora or null) when the
 * text does not parse. Where a value can be written, it is formatted back into Text. DataTextBox
 * and HoraTextBox filter keystrokes and give their value to data binding through BindValue, chosen
 * by Tipo.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace WK.Windows.Forms
{
	/// <summary>A label that shows its whole text as a tool tip.</summary>
	public class WKToolTipLabel : Label
	{
		private readonly ToolTip toolTip = new ToolTip();

		public WKToolTipLabel() { }
		public WKToolTipLabel(IContainer container) { container?.Add(this); }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			// Setting the tip on every text change keeps it equal to the current Text.
			toolTip.SetToolTip(this, Text);
		}
	}

	public enum TipoDataTextBox
	{
		Data,
		MesAno,
	}

	/// <summary>
	/// A date typed as dd/MM/yyyy, or a month as MM/yyyy (Tipo MesAno); Data is DateTime.MinValue
	/// and MesAno is MesAno.MinValue when empty or invalid.
	/// </summary>
	public class DataTextBox : WKTextBox, IDataBindControl
	{
		private TipoDataTextBox tipo;

		public DataTextBox() { MaxLength = 10; }
		public DataTextBox(IContainer container) : this() { container?.Add(this); }

		public TipoDataTextBox Tipo
		{
			get { return tipo; }
			set
			{
				tipo = value;
				// The lengths match the formats: "MM/yyyy" has 7 characters and "dd/MM/yyyy" has
				// 10.
				MaxLength = tipo == TipoDataTextBox.MesAno ? 7 : 10;
			}
		}

		/// <summary>The month typed (a Competencia), MesAno.MinValue when none.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MesAno MesAno
		{
			get
			{
				// Only the exact two-digit month and four-digit year parse after trimming, so a
				// one-digit month or a partly typed text reads as MinValue.
				return DateTime.TryParseExact(Text.Trim(), "MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime data)
					? new Competencia(data) : new Competencia(MesAno.MinValue);
			}
			set { Text = value == null || value == MesAno.MinValue ? "" : value.ToString(); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime Data
		{
			get
			{
				return DateTime.TryParseExact(Text.Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime data)
					? data : DateTime.MinValue;
			}
			// MinValue clears the box, so an empty box round-trips: reading it gives MinValue
			// back.
			set { Text = value == DateTime.MinValue ? "" : value.ToString("dd/MM/yyyy"); }
		}

		object IDataBindControl.BindValue
		{
			// A binding must supply a MesAno or a DateTime to match Tipo, since a value of the
			// other type makes the setter's cast throw.
			get { return Tipo == TipoDataTextBox.MesAno ? (object)MesAno : Data; }
			set
			{
				if (Tipo == TipoDataTextBox.MesAno)
					MesAno = (MesAno)value;
				else
					Data = (DateTime)value;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Marking the key Handled drops the character; control keys such as Backspace pass so
			// editing still works.
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != '/' && !char.IsControl(e.KeyChar))
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}

	public enum TipoHoraTextBox
	{
		HHMM,
		CurtoHHMMNegativo,
	}

	/// <summary>A time typed as HH:mm (hours may pass 23; with CurtoHHMMNegativo, a leading "-").</summary>
	public class HoraTextBox : WKTextBox, IDataBindControl
	{
		public HoraTextBox() { MaxLength = 7; }

		public string Mask { get; set; }
		public char PromptChar { get; set; }
		public TipoHoraTextBox Tipo { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Hora HoraValue
		{
			get
			{
				try
				{
					// A blank box is parsed as "0" instead of failing; any other text is passed
					// untrimmed.
					return Conversao.ParaHora(Text.Trim() == "" ? "0" : Text);
				}
				catch (FormatException)
				{
					return new Hora();
				}
			}
			set { Text = value == null ? "" : value.ToStringHorasMinutos(); }
		}

		object IDataBindControl.BindValue
		{
			get { return HoraValue; }
			set { HoraValue = (Hora)value; }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// The '-' is allowed only for CurtoHHMMNegativo, and its place in the text is not
			// checked here.
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != ':' && !char.IsControl(e.KeyChar) && !(e.KeyChar == '-' && Tipo == TipoHoraTextBox.CurtoHHMMNegativo))
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}

	/// <summary>A month typed as MM/yyyy.</summary>
	public class CompetenciaTextBox : DataTextBox
	{
		public CompetenciaTextBox() { Tipo = TipoDataTextBox.MesAno; }
	}

	/// <summary>A number of type T; Valor is null when empty or not a number.</summary>
	public class NumericTextBox<T> : WKTextBox where T : struct
	{
		public NumericTextBox() { Numerico = true; }

		public T? Valor
		{
			get
			{
				try
				{
					// An out-of-range number raises OverflowException and reads as null like bad
					// text; other exceptions from ChangeType are not caught.
					return Text.Trim() == "" ? (T?)null : (T)Convert.ChangeType(Text.Trim(), typeof(T), CultureInfo.InvariantCulture);
				}
				catch (Exception e) when (e is FormatException || e is OverflowException)
				{
					return null;
				}
			}
		}
	}

	public class WKButton : Button
	{
	}
}
