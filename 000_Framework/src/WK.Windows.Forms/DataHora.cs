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
			toolTip.SetToolTip(this, Text);
		}
	}

	/// <summary>A date typed as dd/MM/yyyy; Data is DateTime.MinValue when empty or invalid.</summary>
	public class DataTextBox : WKTextBox, IDataBindControl
	{
		public DataTextBox() { MaxLength = 10; }
		public DataTextBox(IContainer container) : this() { container?.Add(this); }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime Data
		{
			get
			{
				return DateTime.TryParseExact(Text.Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime data)
					? data : DateTime.MinValue;
			}
			set { Text = value == DateTime.MinValue ? "" : value.ToString("dd/MM/yyyy"); }
		}

		object IDataBindControl.BindValue
		{
			get { return Data; }
			set { Data = (DateTime)value; }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != '/' && !char.IsControl(e.KeyChar))
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}

	/// <summary>A time typed as HH:mm (hours may pass 23).</summary>
	public class HoraTextBox : WKTextBox, IDataBindControl
	{
		public HoraTextBox() { MaxLength = 6; }

		public string Mask { get; set; }
		public char PromptChar { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Hora HoraValue
		{
			get
			{
				string[] partes = Text.Trim().Split(':');
				int.TryParse(partes[0], out int horas);
				int minutos = 0;
				if (partes.Length > 1)
					int.TryParse(partes[1], out minutos);
				return new Hora(horas, minutos, 0);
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
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != ':' && !char.IsControl(e.KeyChar))
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}
}
