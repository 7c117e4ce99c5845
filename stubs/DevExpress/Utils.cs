// Stands in for DevExpress (DevExpress.Utils, DevExpress.Utils.Menu): appearances, formats, tooltips and menu items,
// as thin classes over System.Windows.Forms with only the members TheBetEngine uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, Wrap, NoWrap }
	public enum DefaultBoolean { True, False }
	public enum FormatType { None, Numeric, DateTime }

	public class FormatInfo
	{
		public string FormatString { get; set; } = "";
		public FormatType FormatType { get; set; }
		public string Format(object v) => v is IFormattable f && FormatString != "" ? f.ToString(FormatString, null) : v?.ToString();
	}

	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
	}

	public class TextOptions
	{
		readonly AppearanceObject owner;
		HorzAlignment h; VertAlignment v; WordWrap w;
		internal TextOptions(AppearanceObject owner) { this.owner = owner; }
		public HorzAlignment HAlignment { get => h; set { h = value; owner.Raise(); } }
		public VertAlignment VAlignment { get => v; set { v = value; owner.Raise(); } }
		public WordWrap WordWrap { get => w; set { w = value; owner.Raise(); } }
	}

	/// <summary>Colours, font and alignment of an element; a change is applied to the control that owns it.</summary>
	public class AppearanceObject
	{
		Color back, fore; Font font;
		public AppearanceObject() { TextOptions = new TextOptions(this); }
		internal event Action Changed;
		internal void Raise() => Changed?.Invoke();
		public Color BackColor { get => back; set { back = value; Options.UseBackColor = true; Raise(); } }
		public Color ForeColor { get => fore; set { fore = value; Options.UseForeColor = true; Raise(); } }
		public Font Font { get => font; set { font = value; Options.UseFont = true; Raise(); } }
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; }

		/// <summary>Binds this appearance to a control: colours, font and horizontal alignment follow it (only the
		/// background for a container, whose font and fore colour would pass to every child).</summary>
		internal void BindTo(Control c, bool backOnly = false) { Changed += () => ApplyTo(c, backOnly); }

		void ApplyTo(Control c, bool backOnly)
		{
			try { if (Options.UseBackColor) c.BackColor = back; } catch (ArgumentException) { }
			if (backOnly) return;
			if (Options.UseForeColor) c.ForeColor = fore;
			if (Options.UseFont && font != null) c.Font = font;
			if (TextOptions.HAlignment == HorzAlignment.Default) return;
			var h = TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
			switch (c)
			{
				case Label l: l.TextAlign = ToContent(h, TextOptions.VAlignment); break;
				case ButtonBase b when !(b is CheckBox) && !(b is RadioButton): b.TextAlign = ToContent(h, VertAlignment.Center); break;
				case TextBox t: t.TextAlign = h; break;
				case UpDownBase u: u.TextAlign = h; break;
			}
		}

		internal static ContentAlignment ToContent(HorizontalAlignment h, VertAlignment v)
		{
			int col = h == HorizontalAlignment.Left ? 0 : h == HorizontalAlignment.Center ? 1 : 2;
			int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
			return (ContentAlignment)(1 << (row * 4 + col));
		}
	}

	public class ToolTipItem
	{
		public string Text { get; set; }
	}

	public class ToolTipItemCollection : Collection<ToolTipItem>
	{
		internal event Action Changed;
		public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; }
		protected override void InsertItem(int index, ToolTipItem item) { base.InsertItem(index, item); Changed?.Invoke(); }
		protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
	}

	public class SuperToolTip
	{
		public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
		public override string ToString() => string.Join(Environment.NewLine, System.Linq.Enumerable.Select(Items, i => i.Text));
	}

	public class ToolTipControlInfo
	{
		public ToolTipControlInfo(object obj, string text) { }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		public Control SelectedControl { get; }
		public Point ControlMousePosition { get; }
		public ToolTipControlInfo Info { get; set; }
	}

	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	/// <summary>Tooltips over a Windows Forms ToolTip; GetActiveObjectInfo is only declared (no control is given this controller).</summary>
	public class ToolTipController : Component
	{
		readonly ToolTip tip = new ToolTip();
		public ToolTipController(IContainer container) { container?.Add(this); }
		public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
		public int ReshowDelay { get => tip.ReshowDelay; set => tip.ReshowDelay = value; }
		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
		public void SetToolTip(Control control, string text) => tip.SetToolTip(control, text);

		protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
	}
}

namespace DevExpress.Utils.Menu
{
	public class DXMenuItem
	{
		public DXMenuItem(string caption, EventHandler click) { Caption = caption; if (click != null) Click += click; }
		public string Caption { get; set; }
		public object Tag { get; set; }
		public bool BeginGroup { get; set; }
		public event EventHandler Click;
		internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
	}

	public class DXMenuItemCollection : Collection<DXMenuItem> { }
}
