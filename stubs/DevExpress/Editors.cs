// Stands in for DevExpress (DevExpress.XtraEditors): the editors, labels, buttons, panels, forms and list boxes
// TheBetEngine uses, as thin classes over the matching System.Windows.Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
	public enum FormatCondition { None, Equal }

	/// <summary>A control with an Appearance (in DevExpress a base class; here an interface over several Windows Forms bases).</summary>
	public interface BaseStyleControl { AppearanceObject Appearance { get; } }

	internal static class Tips
	{
		static readonly ToolTip tip = new ToolTip();
		internal static void Set(Control c, string text) => tip.SetToolTip(c, text);
		internal static string Get(Control c) => tip.GetToolTip(c);
	}

	public class XtraForm : Form
	{
		// Closing a form validates the active control only, as on .NET (Mono's close validates every child,
		// disabled ones too, and starts FormClosing already cancelled when one of them refuses its value).
		public override bool ValidateChildren() { return Validate(); }
	}

	public class XtraUserControl : UserControl { }

	public class XtraScrollableControl : Panel, BaseStyleControl
	{
		public XtraScrollableControl() { AutoScroll = true; Appearance.BindTo(this, true); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	public class SplitContainerControl : SplitContainer, ISupportInitialize
	{
		int position = -1;
		/// <summary>Width of Panel1; kept until the control is large enough to take it.</summary>
		public int SplitterPosition
		{
			get => position < 0 ? SplitterDistance : position;
			set { position = value; Apply(); }
		}
		void Apply()
		{
			int room = (Orientation == Orientation.Vertical ? Width : Height) - Panel2MinSize - SplitterWidth;
			if (position >= Panel1MinSize && position <= room) SplitterDistance = position;
		}
		protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (position >= 0) Apply(); }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class LabelControl : Label, BaseStyleControl
	{
		LabelAutoSizeMode mode;
		public LabelControl() { AutoSize = true; Appearance.BindTo(this); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>
		/// Vertical turns AutoSize off in this stub, so the label keeps the size it is given; in
		/// DevExpress it keeps the width and grows the height to fit the wrapped text.
		/// </summary>
		public LabelAutoSizeMode AutoSizeMode { get => mode; set { mode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; } }
		/// <summary>Draws the text even when the line is taller than the label (Mono's Label then draws nothing).</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			int a = (int)TextAlign;
			using (var f = new StringFormat { FormatFlags = StringFormatFlags.NoClip | (Appearance.TextOptions.WordWrap == WordWrap.Wrap || mode == LabelAutoSizeMode.Vertical ? 0 : StringFormatFlags.NoWrap) })
			using (var b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
			{
				f.Alignment = (a & 0x444) != 0 ? StringAlignment.Far : (a & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Near;
				f.LineAlignment = a >= 0x100 ? StringAlignment.Far : a >= 0x10 ? StringAlignment.Center : StringAlignment.Near;
				e.Graphics.DrawString(Text, Font, b, ClientRectangle, f);
			}
		}
	}

	public class GroupControl : GroupBox, BaseStyleControl, ISupportInitialize
	{
		public GroupControl() { Appearance.BindTo(this, true); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class PanelControl : Panel, BaseStyleControl, ISupportInitialize
	{
		BorderStyles border;
		public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; Appearance.BindTo(this, true); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public new BorderStyles BorderStyle { get => border; set { border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class BaseButton : Button, BaseStyleControl
	{
		public BaseButton() { Appearance.BindTo(this); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public string ToolTip { get => Tips.Get(this); set => Tips.Set(this, value); }
	}

	public class SimpleButton : BaseButton { }

	public class BaseListBoxControl : ListBox, BaseStyleControl, ISupportInitialize
	{
		public BaseListBoxControl() { IntegralHeight = false; Appearance.BindTo(this); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public SortOrder SortOrder { get => Sorted ? SortOrder.Ascending : SortOrder.None; set => Sorted = value != SortOrder.None; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class ListBoxControl : BaseListBoxControl { }

	/// <summary>The text editor; Properties.Appearance colours and aligns it, EditValue is its text.</summary>
	public class TextEdit : TextBox, ISupportInitialize
	{
		public TextEdit() : this(new RepositoryItemTextEdit()) { }
		internal TextEdit(RepositoryItemTextEdit p) { Properties = p; p.Bind(this); }
		public RepositoryItemTextEdit Properties { get; }
		public virtual object EditValue { get => Text; set => Text = Properties.DisplayFormat.Format(value) ?? ""; }
		public event EventHandler EditValueChanged;
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); EditValueChanged?.Invoke(this, e); }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class ButtonEdit : TextEdit
	{
		public ButtonEdit() : base(new RepositoryItemButtonEdit()) { }
		public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
	}

	/// <summary>A check box; Properties.Caption is its text, and boxes of one parent sharing a RadioGroupIndex are exclusive.</summary>
	public class CheckEdit : CheckBox, ISupportInitialize
	{
		public CheckEdit() { AutoCheck = false; Properties = new RepositoryItemCheckEdit(); Properties.Bind(this); }
		public RepositoryItemCheckEdit Properties { get; }
		public object EditValue { get => Checked; set => Checked = value is bool b ? b : value != null && value != DBNull.Value && Convert.ToBoolean(value); }
		SuperToolTip tip;
		public SuperToolTip SuperTip { get => tip; set { tip = value; ToolTip = value?.ToString(); } }
		public event EventHandler EditValueChanged;
		public string ToolTip { get => Tips.Get(this); set => Tips.Set(this, value); }
		protected override void OnClick(EventArgs e)
		{
			if (!(Checked && Properties.RadioGroupIndex >= 0))
			{
				var a = new ChangingEventArgs();
				if (Properties.RaiseChanging(this, a)) CheckState = Checked ? CheckState.Unchecked : CheckState.Checked; // raises CheckStateChanged as well under Mono
			}
			base.OnClick(e);
		}
		protected override void OnCheckedChanged(EventArgs e)
		{
			if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
				foreach (var other in Parent.Controls.OfType<CheckEdit>())
					if (other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex) other.Checked = false;
			base.OnCheckedChanged(e);
			EditValueChanged?.Invoke(this, e);
		}
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A combo box over Properties.Items; DisableTextEditor makes it a drop-down list.</summary>
	public class ComboBoxEdit : ComboBox, ISupportInitialize
	{
		object pending;
		bool quiet;
		public ComboBoxEdit() { Properties = new RepositoryItemComboBox(); Properties.Bind(this); }
		public RepositoryItemComboBox Properties { get; }
		public object EditValue
		{
			get => SelectedIndex >= 0 ? SelectedItem : (object)Text;
			set { pending = value; if (value == null) SelectedIndex = -1; else ShowPending(false); }
		}
		/// <summary>Text naming an item that is no string (a plug-in) is a value, as EditValue is.</summary>
		public override string Text { get => base.Text; set { if (value != null && Items.IndexOf(value) < 0 && FindStringExact(value) >= 0) EditValue = value; else base.Text = value; } }
		/// <summary>
		/// Shows the value. In DevExpress the selected index is that of the item equal to the value, and it changes only with
		/// the value: an item found by its text alone, or put back when the items are added again, is shown without a change event.
		/// </summary>
		internal void ShowPending(bool added)
		{
			if (pending == null) return;
			int i = Items.IndexOf(pending);
			quiet = added || i < 0;
			if (i < 0) i = FindStringExact(pending.ToString());
			if (i >= 0) SelectedIndex = i;
			else if (DropDownStyle != ComboBoxStyle.DropDownList) base.Text = pending.ToString();
			quiet = false;
		}
		/// <summary>An index outside the items selects nothing (instead of throwing).</summary>
		public new int SelectedIndex { get => base.SelectedIndex; set => base.SelectedIndex = value >= 0 && value < Items.Count ? value : -1; }
		protected override void OnSelectedIndexChanged(EventArgs e) { if (clearing) return; pending = null; if (quiet) return; base.OnSelectedIndexChanged(e); }
		/// <summary>Clearing the items keeps the value shown, as DevExpress does: it is selected again when it is added back.</summary>
		bool clearing;
		internal void ClearKeepingValue()
		{
			object shown = SelectedIndex >= 0 ? SelectedItem : pending;
			clearing = true;
			Items.Clear();
			clearing = false;
			pending = shown;
		}
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A numeric editor; MinValue/MaxValue clamp (both 0 means no limit), Value is decimal.</summary>
	public class SpinEdit : NumericUpDown
	{
		public SpinEdit() { Minimum = -1000000000; Maximum = 1000000000; Properties = new RepositoryItemSpinEdit(); Properties.Bind(this); }
		public RepositoryItemSpinEdit Properties { get; }
		public new decimal Value
		{
			get => base.Value;
			set
			{
				int places = (decimal.GetBits(value)[3] >> 16) & 0xFF;
				while (places > 0 && value * (decimal)Math.Pow(10, places - 1) % 1 == 0) places--;
				if (places > DecimalPlaces) DecimalPlaces = Math.Min(places, 4);
				base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
			}
		}
		public object EditValue { get => Value; set => Value = value == null ? 0 : Convert.ToDecimal(value); }
		public event EventHandler EditValueChanged;
		protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, e); }
		internal void ApplyRange(decimal min, decimal max)
		{
			// Both limits 0 mean no limit, as in DevExpress; this stub uses ±1000000000 instead
			// because NumericUpDown needs bounds, so larger values are clamped.
			if (min == 0 && max == 0) { min = -1000000000; max = 1000000000; }
			if (max < min) return;
			Minimum = min; Maximum = max;
		}
	}

	/// <summary>A time editor showing "HH:mm".</summary>
	public class TimeEdit : DateTimePicker
	{
		public TimeEdit() { Format = DateTimePickerFormat.Custom; CustomFormat = "HH:mm"; ShowUpDown = true; Properties = new RepositoryItemTimeEdit(); Properties.Bind(this); }
		public RepositoryItemTimeEdit Properties { get; }
		DateTime last;
		public DateTime Time { get => Value; set { if (value >= MinDate && value <= MaxDate) Value = value; } }
		public object EditValue { get => Value; set { if (value is DateTime d) Time = d; else if (value is TimeSpan t) Time = DateTime.Today + t; else if (value is string s && DateTime.TryParse(s, out d)) Time = d; } }
		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		protected override void OnValueChanged(EventArgs e)
		{
			var a = new ChangingEventArgs();
			EditValueChanging?.Invoke(this, a);
			if (a.Cancel && last >= MinDate) { Value = last; return; }
			last = Value;
			base.OnValueChanged(e);
			EditValueChanged?.Invoke(this, e);
		}
	}

	public class DateEdit : DateTimePicker
	{
		public DateEdit() { Format = DateTimePickerFormat.Short; Properties = new RepositoryItemDateEdit(); Properties.Bind(this); }
		public RepositoryItemDateEdit Properties { get; }
		public DateTime DateTime { get => Value; set { if (value >= MinDate && value <= MaxDate) Value = value; } }
		public object EditValue { get => Value; set { if (value is DateTime d) DateTime = d; } }
		public event EventHandler EditValueChanged;
		protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, e); }
	}

	/// <summary>A panel of radio buttons built from Properties.Items, laid out in Properties.Columns columns.</summary>
	public class RadioGroup : Panel
	{
		int selected = -1;
		object pending;
		public RadioGroup() { Properties = new RepositoryItemRadioGroup(); Properties.Bind(this); }
		public RepositoryItemRadioGroup Properties { get; }
		public event EventHandler SelectedIndexChanged;
		public int SelectedIndex
		{
			get => selected;
			set
			{
				if (value < -1 || value >= Properties.Items.Count) value = -1;
				if (value == selected) return;
				selected = value;
				pending = null;
				for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
				SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		public object EditValue
		{
			get => selected >= 0 ? Properties.Items[selected].Value : null;
			set { SelectedIndex = Properties.Items.FindIndex(value); pending = selected < 0 ? value : null; }
		}
		internal void Rebuild()
		{
			SuspendLayout();
			Controls.Clear();
			foreach (var item in Properties.Items)
			{
				var b = new RadioButton { Text = item.Description, AutoCheck = false };
				b.Click += (s, e) => SelectedIndex = Controls.IndexOf((Control)s);
				Controls.Add(b);
			}
			if (pending != null) EditValue = pending;
			for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == selected;
			ResumeLayout(false);
			Arrange();
		}
		void Arrange()
		{
			int n = Controls.Count;
			if (n == 0) return;
			int cols = Properties.Columns > 0 ? Properties.Columns : (int)Math.Ceiling(n / (double)Math.Max(1, Math.Min(n, ClientSize.Height / 19)));
			int rows = (int)Math.Ceiling(n / (double)cols);
			int w = ClientSize.Width / cols, h = Math.Max(1, ClientSize.Height / rows);
			for (int i = 0; i < n; i++) Controls[i].SetBounds(2 + (i % cols) * w, (i / cols) * h + Math.Max(0, (h - 19) / 2), w - 2, Math.Min(h, 19));
		}
		protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); Arrange(); }
	}

	public class FormatConditionRuleValue
	{
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public FormatCondition Condition { get; set; }
		public object Value1 { get; set; }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple }
	public enum ButtonPredefines { Combo }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	public class EditorButton
	{
		public EditorButton() { }
		/// <summary>
		/// The kind is ignored in this stub; in DevExpress it sets the button's Kind, which picks
		/// the glyph drawn.
		/// </summary>
		public EditorButton(ButtonPredefines kind) { }
	}

	public class EditorButtonCollection : System.Collections.ObjectModel.Collection<EditorButton>
	{
		public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
	}

	public class ChangingEventArgs : CancelEventArgs { }

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	/// <summary>The items of a combo box editor, kept in step with the Windows Forms ComboBox showing them.</summary>
	public class ComboBoxItemCollection : System.Collections.ObjectModel.Collection<object>
	{
		internal ComboBoxEdit Owner;
		public void AddRange(object[] items) { foreach (var i in items) Add(i); }
		public void BeginUpdate() => Owner?.BeginUpdate();
		public void EndUpdate() => Owner?.EndUpdate();
		protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Owner?.Items.Insert(index, item); Owner?.ShowPending(true); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); Owner?.Items.RemoveAt(index); }
		protected override void SetItem(int index, object item) { base.SetItem(index, item); if (Owner != null) Owner.Items[index] = item; }
		protected override void ClearItems() { base.ClearItems(); Owner?.ClearKeepingValue(); }
	}

	public class RadioGroupItem
	{
		public RadioGroupItem(object value, string description) { Value = value; Description = description; }
		public object Value { get; set; }
		public string Description { get; set; }
	}

	public class RadioGroupItemCollection : System.Collections.ObjectModel.Collection<RadioGroupItem>
	{
		internal RadioGroup Owner;
		public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Items.Add(i); Owner?.Rebuild(); }
		public int FindIndex(object value)
		{
			for (int i = 0; i < Count; i++)
				if (Equals(this[i].Value, value) || (this[i].Value != null && value != null && this[i].Value.ToString() == value.ToString())) return i;
			return -1;
		}
		protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Owner?.Rebuild(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); Owner?.Rebuild(); }
		protected override void ClearItems() { base.ClearItems(); Owner?.Rebuild(); }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class MaskProperties
	{
		/// <summary>
		/// EditMask is only stored here and input is not restricted by it, unlike DevExpress, which
		/// enforces the mask while typing.
		/// </summary>
		public string EditMask { get; set; }
	}

	/// <summary>An editor's settings (DevExpress "Properties"); its appearance is applied to the editor it belongs to.</summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		protected Control Edit;
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
		/// <summary>
		/// Only stored in this stub; in DevExpress a true value makes the editor's height follow
		/// its font.
		/// </summary>
		public bool AutoHeight { get; set; } = true;
		public string Name { get; set; }
		BorderStyles border;
		public BorderStyles BorderStyle
		{
			get => border;
			set
			{
				border = value;
				var b = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
				if (Edit is TextBoxBase t) t.BorderStyle = b; else if (Edit is Panel p) p.BorderStyle = b;
			}
		}
		public event ChangingEventHandler EditValueChanging;
		internal bool RaiseChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); return !e.Cancel; }
		internal virtual void Bind(Control c) { Edit = c; Appearance.BindTo(c); }
		public void BeginInit() { }
		public virtual void EndInit() { }
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();
		public MaskProperties Mask { get; } = new MaskProperties();
		public int MaxLength { get => (Edit as TextBox)?.MaxLength ?? 0; set { if (Edit is TextBox t) t.MaxLength = value > 0 ? value : 32767; } }
		public char PasswordChar { get => (Edit as TextBox)?.PasswordChar ?? '\0'; set { if (Edit is TextBox t) t.PasswordChar = value; } }
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		/// <summary>
		/// Both are only stored and nothing here applies them, while the DevExpress memo editor
		/// scrolls and wraps by them.
		/// </summary>
		public ScrollBars ScrollBars { get; set; }
		public bool WordWrap { get; set; } = true;
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		/// <summary>
		/// The buttons are only kept in this list; no button is drawn or clicked in this stub,
		/// unlike DevExpress, which shows each one inside the editor.
		/// </summary>
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		TextEditStyles style;
		public TextEditStyles TextEditStyle
		{
			get => style;
			set { style = value; if (Edit is ComboBox c) c.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
		}
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
		internal override void Bind(Control c) { base.Bind(c); Items.Owner = (ComboBoxEdit)c; }
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		decimal min, max;
		public decimal MinValue { get => min; set { min = value; (Edit as SpinEdit)?.ApplyRange(min, max); } }
		public decimal MaxValue { get => max; set { max = value; (Edit as SpinEdit)?.ApplyRange(min, max); } }
	}

	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

	public class RepositoryItemDateEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		string caption;
		public string Caption { get => caption; set { caption = value; if (Edit != null) Edit.Text = value; } }
		public int RadioGroupIndex { get; set; } = -1;
		HorzAlignment glyph;
		/// <summary>
		/// Only Far is applied (box on the right); setting another value afterwards leaves the box
		/// where it is, while DevExpress would move it back.
		/// </summary>
		public HorzAlignment GlyphAlignment { get => glyph; set { glyph = value; if (Edit is CheckBox c && value == HorzAlignment.Far) c.CheckAlign = ContentAlignment.MiddleRight; } }
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		int columns;
		public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
		public int Columns { get => columns; set { columns = value; (Edit as RadioGroup)?.Rebuild(); } }
		internal override void Bind(Control c) { base.Bind(c); Items.Owner = (RadioGroup)c; }
	}
}
