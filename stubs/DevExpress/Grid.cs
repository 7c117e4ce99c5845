// Stands in for DevExpress (DevExpress.XtraGrid): a grid control hosting a Windows Forms DataGridView that shows a
// List<T> through columns bound by FieldName, with row handles, CustomRowFilter, cell editing events, hit tests and
// row colours from format conditions; only the members TheBetEngine uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public enum FormatConditionEnum { None, Equal, Greater, Expression }

	public class StyleFormatCondition
	{
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public bool ApplyToRow { get; set; }
		public GridColumn Column { get; set; }
		public FormatConditionEnum Condition { get; set; }
		public object Value1 { get; set; }
		public string Expression { get; set; }
	}

	public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
	{
		public void AddRange(StyleFormatCondition[] items) { foreach (var i in items) Add(i); }
	}

	public class GridFormatRule
	{
		public bool ApplyToRow { get; set; }
		public GridColumn Column { get; set; }
		public string Name { get; set; }
		public FormatConditionRuleValue Rule { get; set; }
	}

	public class GridControl : UserControl, ISupportInitialize
	{
		internal readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill };
		BaseView main;
		object source;
		public GridControl() { Controls.Add(Grid); }
		public BaseView MainView { get => main; set { main = value; if (value != null) value.GridControl = this; } }
		public BaseView FocusedView => main;
		public List<BaseView> ViewCollection { get; } = new List<BaseView>();
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		/// <summary>A list (or list source) shown by the main view; set again or call RefreshDataSource after the list changes.</summary>
		public object DataSource { get => source; set { source = value; main?.Reload(); } }
		public void RefreshDataSource() => main?.Reload();
		/// <summary>
		/// Always the main view in this stub, wherever the point is; DevExpress returns the view
		/// under the point, or null when there is none.
		/// </summary>
		public BaseView GetViewAt(Point p) => main;
		public void BeginInit() { }
		public void EndInit() { main?.Reload(); }
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public enum FixedStyle { None, Left }

	public class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool AllowFocus { get; set; } = true;
		public bool ReadOnly { get; set; }
		public DefaultBoolean AllowGroup { get; set; }
		public DefaultBoolean AllowMerge { get; set; }
		public DefaultBoolean AllowSort { get; set; }
		public bool AllowIncrementalSearch { get; set; }
		public bool AllowMove { get; set; }
		public bool AllowShowHide { get; set; }
		public bool AllowSize { get; set; }
		public bool FixedWidth { get; set; }
		public bool ShowInCustomizationForm { get; set; }
		public bool TabStop { get; set; }
	}

	/// <summary>A grid column showing the property named by FieldName; changing FieldName or Visible redraws the grid.</summary>
	public class GridColumn
	{
		string field; bool visible;
		internal ColumnView View;
		public string Name { get; set; }
		public string Caption { get; set; }
		public string FieldName { get => field; set { field = value; View?.Reload(); } }
		public bool Visible { get => visible; set { visible = value; if (value && index < 0) index = int.MaxValue; View?.Reload(); } }
		int index = -1;
		public int VisibleIndex { get => index; set { index = value; View?.Reload(); } }
		public int Width { get; set; } = 75;
		public FixedStyle Fixed { get; set; }
		/// <summary>
		/// Only check and memo items change the column here, and no other editor is used to edit a
		/// cell, unlike DevExpress, which edits the cell with the assigned repository item.
		/// </summary>
		public RepositoryItem ColumnEdit { get; set; }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
	}

	public class GridColumnCollection : Collection<GridColumn>
	{
		readonly ColumnView view;
		internal GridColumnCollection(ColumnView view) { this.view = view; }
		public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
		/// <summary>The column bound to the given field (or, failing that, of that name).</summary>
		public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
		protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); item.View = view; view.Reload(); }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(GridColumn column, object value) { Column = column; Value = value; }
		public GridColumn Column { get; }
		public object Value { get; }
	}
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int focused) { FocusedRowHandle = focused; }
		public int FocusedRowHandle { get; }
	}
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class RowFilterEventArgs : EventArgs
	{
		public RowFilterEventArgs(int listSourceRow) { ListSourceRow = listSourceRow; }
		public int ListSourceRow { get; }
		public bool Visible { get; set; } = true;
		public bool Handled { get; set; }
	}
	public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

	public class CustomColumnSortEventArgs : EventArgs
	{
		public GridColumn Column { get; set; }
		public object RowObject1 { get; set; }
		public object RowObject2 { get; set; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}

	public abstract class BaseView : Component, ISupportInitialize
	{
		GridControl grid;
		protected bool Initializing;
		public string Name { get; set; }
		public GridControl GridControl { get => grid; set { if (grid == value) return; grid = value; if (value != null) Attach(value.Grid); } }
		internal abstract void Attach(DataGridView g);
		internal abstract void Reload();
		public void BeginInit() { Initializing = true; }
		public void EndInit() { Initializing = false; Reload(); }
	}

	/// <summary>
	/// Rows of the grid's list; a row handle is the position of a shown row, mapped back to the list by
	/// GetDataSourceRowIndex. RefreshData re-runs CustomRowFilter and re-reads the list.
	/// </summary>
	public abstract class ColumnView : BaseView
	{
		public const int InvalidRowHandle = int.MinValue;
		protected DataGridView G;
		protected readonly List<int> Rows = new List<int>();
		protected List<GridColumn> Shown = new List<GridColumn>();
		string shape;
		protected bool Building;
		int focused = InvalidRowHandle;
		protected ColumnView() { Columns = new GridColumnCollection(this); }
		public GridColumnCollection Columns { get; }
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event CellValueChangedEventHandler CellValueChanging;
		public event RowFilterEventHandler CustomRowFilter;
		public event MouseEventHandler MouseDown;
		public event EventHandler Click;

		internal IList List
		{
			get
			{
				object s = GridControl?.DataSource;
				return s is IListSource ls ? ls.GetList() : s as IList;
			}
		}
		public int GetDataSourceRowIndex(int rowHandle) => rowHandle >= 0 && rowHandle < Rows.Count ? Rows[rowHandle] : -1;
		public int GetFocusedDataSourceRowIndex() => GetDataSourceRowIndex(focused);
		public object GetRow(int rowHandle) { int i = GetDataSourceRowIndex(rowHandle); return i >= 0 && i < List.Count ? List[i] : null; }
		public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : Field.Get(GetRow(rowHandle), column.FieldName);
		public int FocusedRowHandle { get => focused; set => Focus(value); }
		public void RefreshData() => Reload();

		protected void Focus(int handle)
		{
			handle = Rows.Count == 0 ? InvalidRowHandle : Math.Max(0, Math.Min(handle, Rows.Count - 1));
			if (G != null && handle >= 0 && G.ColumnCount > 0 && G.RowCount > handle && (G.CurrentCell == null || G.CurrentCell.RowIndex != handle))
			{
				bool b = Building; Building = true;
				try { G.CurrentCell = G.Rows[handle].Cells[G.CurrentCell?.ColumnIndex ?? FirstFocusable()]; } catch (InvalidOperationException) { }
				Building = b;
			}
			if (handle == focused) return;
			focused = handle;
			FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(handle));
		}
		int FirstFocusable() { for (int i = 0; i < G.ColumnCount; i++) if (G.Columns[i].Visible) return i; return 0; }

		protected bool PostValue(int handle, GridColumn column, object value)
		{
			object row = GetRow(handle);
			if (row == null) return false;
			CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(column, value));
			Field.Set(row, column.FieldName, value);
			return true;
		}

		internal override void Attach(DataGridView g)
		{
			G = g;
			g.CurrentCellChanged += (s, e) => { if (!Building && g.CurrentCell != null) Focus(g.CurrentCell.RowIndex); };
			g.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
			g.Click += (s, e) => Click?.Invoke(this, e);
			Reload();
		}

		/// <summary>Filters the list into rows, rebuilds the columns when they changed and re-reads every cell.</summary>
		internal override void Reload()
		{
			if (G == null || Initializing) return;
			Building = true;
			try
			{
				Rows.Clear();
				var list = List;
				if (list != null)
					for (int i = 0; i < list.Count; i++)
					{
						var a = new RowFilterEventArgs(i);
						CustomRowFilter?.Invoke(this, a);
						if (!a.Handled || a.Visible) Rows.Add(i);
					}
				var shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
				string now = string.Join("|", shown.Select(c => c.Name + "=" + c.FieldName)) + (list != null && list.Count > 0);
				if (now != shape)
				{
					G.Rows.Clear();
					G.Columns.Clear();
					Shown = shown;
					shape = now;
					foreach (var c in shown) G.Columns.Add(MakeColumn(c, list));
				}
				Style();
				if (G.RowCount > Rows.Count) { if (Rows.Count == 0) G.Rows.Clear(); else while (G.RowCount > Rows.Count) G.Rows.RemoveAt(G.RowCount - 1); }
				if (G.RowCount < Rows.Count && G.ColumnCount > 0) G.Rows.Add(Rows.Count - G.RowCount);
				for (int r = 0; r < Rows.Count && G.ColumnCount > 0; r++)
					for (int c = 0; c < Shown.Count; c++)
						G.Rows[r].Cells[c].Value = Field.Get(list[Rows[r]], Shown[c].FieldName);
			}
			finally { Building = false; }
			Focus(focused == InvalidRowHandle ? 0 : focused);
			G.Invalidate();
		}

		protected virtual void Style() { }

		DataGridViewColumn MakeColumn(GridColumn c, IList list)
		{
			Type t = list != null && list.Count > 0 ? Field.TypeOf(list[0], c.FieldName) : null;
			bool check = c.ColumnEdit is RepositoryItemCheckEdit || t == typeof(bool);
			DataGridViewColumn col = check ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
			col.Tag = c.FieldName;
			col.Name = c.Name;
			col.HeaderText = c.Caption ?? c.FieldName;
			col.Width = Math.Max(c.Width, 5);
			// Columns never sort here, whatever OptionsColumn.AllowSort says; in DevExpress a
			// header click sorts a column unless sorting is turned off.
			col.SortMode = DataGridViewColumnSortMode.NotSortable;
			col.ReadOnly = check || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
			if (t != null && !check) col.ValueType = Nullable.GetUnderlyingType(t) ?? t;
			if (c.DisplayFormat.FormatString != "") col.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
			col.DefaultCellStyle.Alignment = Align(c.AppearanceCell.TextOptions);
			col.HeaderCell.Style.Alignment = Align(c.AppearanceHeader.TextOptions);
			if (c.ColumnEdit is RepositoryItemMemoEdit) col.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			if (c.Fixed == FixedStyle.Left) col.Frozen = true;
			return col;
		}

		internal static DataGridViewContentAlignment Align(TextOptions o)
		{
			if (o.HAlignment == HorzAlignment.Default && o.VAlignment == VertAlignment.Default) return DataGridViewContentAlignment.NotSet;
			var h = o.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : o.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
			return (DataGridViewContentAlignment)AppearanceObject.ToContent(h, o.VAlignment);
		}
	}

	/// <summary>Reads and writes a row object's property (or public field) by name.</summary>
	internal static class Field
	{
		internal static object Get(object row, string name)
		{
			if (row == null || string.IsNullOrEmpty(name)) return null;
			var p = TypeDescriptor.GetProperties(row)[name];
			if (p != null) return p.GetValue(row);
			return row.GetType().GetField(name)?.GetValue(row);
		}
		internal static Type TypeOf(object row, string name)
		{
			if (row == null || string.IsNullOrEmpty(name)) return null;
			return TypeDescriptor.GetProperties(row)[name]?.PropertyType ?? row.GetType().GetField(name)?.FieldType;
		}
		internal static void Set(object row, string name, object value)
		{
			var t = TypeOf(row, name);
			if (t == null) return;
			t = Nullable.GetUnderlyingType(t) ?? t;
			if (value != null && !t.IsInstanceOfType(value)) value = t.IsEnum ? Enum.ToObject(t, value) : Convert.ChangeType(value, t);
			var p = TypeDescriptor.GetProperties(row)[name];
			if (p != null) { if (!p.IsReadOnly) p.SetValue(row, value); }
			else row.GetType().GetField(name).SetValue(row, value);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridViewAppearances
	{
		public AppearanceObject Row { get; } = new AppearanceObject();
	}
	/// <summary>
	/// These option classes only hold values; of them only ShowIndicator, ColumnAutoWidth,
	/// RowAutoHeight and EnableAppearanceFocusedRow change the grid in this stub, while DevExpress
	/// honours each of them.
	/// </summary>
	public class OptionsBehavior { public DefaultBoolean AllowAddRows { get; set; } public DefaultBoolean AllowDeleteRows { get; set; } }
	public class OptionsCustomization { public bool AllowColumnMoving { get; set; } public bool AllowFilter { get; set; } public bool AllowGroup { get; set; } public bool AllowQuickHideColumns { get; set; } }
	public class OptionsDetail { public bool AllowZoomDetail { get; set; } public bool EnableMasterViewMode { get; set; } public bool ShowDetailTabs { get; set; } public bool SmartDetailExpand { get; set; } }
	public class OptionsFilter { public bool AllowColumnMRUFilterList { get; set; } public bool AllowFilterEditor { get; set; } public bool AllowMRUFilterList { get; set; } }
	public class OptionsFind { public bool AllowFindPanel { get; set; } }
	public class OptionsLayoutColumns { public bool AddNewColumns { get; set; } public bool RemoveOldColumns { get; set; } }
	public class OptionsLayout { public OptionsLayoutColumns Columns { get; } = new OptionsLayoutColumns(); }
	public class OptionsMenu { public bool EnableColumnMenu { get; set; } public bool EnableFooterMenu { get; set; } public bool EnableGroupPanelMenu { get; set; } public bool ShowAutoFilterRowItem { get; set; } public bool ShowDateTimeGroupIntervalItems { get; set; } public bool ShowGroupSortSummaryItems { get; set; } }
	public class OptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool EnableAppearanceFocusedRow { get; set; } = true; public bool EnableAppearanceHideSelection { get; set; } = true; public bool UseIndicatorForSelection { get; set; } = true; }
	public class OptionsView { public bool ColumnAutoWidth { get; set; } = true; public bool RowAutoHeight { get; set; } public bool ShowDetailButtons { get; set; } = true; public bool ShowGroupExpandCollapseButtons { get; set; } = true; public bool ShowGroupPanel { get; set; } = true; public bool ShowIndicator { get; set; } = true; }

	/// <summary>The table view: colours rows by its format conditions, edits check and text cells in place and answers hit tests.</summary>
	public class GridView : ColumnView
	{
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
		public List<GridFormatRule> FormatRules { get; } = new List<GridFormatRule>();
		public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
		public OptionsCustomization OptionsCustomization { get; } = new OptionsCustomization();
		public OptionsDetail OptionsDetail { get; } = new OptionsDetail();
		public OptionsFilter OptionsFilter { get; } = new OptionsFilter();
		public OptionsFind OptionsFind { get; } = new OptionsFind();
		public OptionsLayout OptionsLayout { get; } = new OptionsLayout();
		public OptionsMenu OptionsMenu { get; } = new OptionsMenu();
		public OptionsSelection OptionsSelection { get; } = new OptionsSelection();
		public OptionsView OptionsView { get; } = new OptionsView();

		public GridView() { Appearance.Row.Changed += () => G?.Invalidate(); }

		public ViewInfo.GridHitInfo CalcHitInfo(Point p)
		{
			var h = new ViewInfo.GridHitInfo { HitPoint = p };
			if (G == null) return h;
			var t = G.HitTest(p.X, p.Y);
			if (t.ColumnIndex >= 0 && t.ColumnIndex < Shown.Count) h.Column = Shown[t.ColumnIndex];
			if (t.Type == DataGridViewHitTestType.ColumnHeader) h.HitTest = ViewInfo.GridHitTest.Column;
			else if (t.Type == DataGridViewHitTestType.Cell) { h.HitTest = ViewInfo.GridHitTest.RowCell; h.RowHandle = t.RowIndex; }
			return h;
		}

		internal override void Attach(DataGridView g)
		{
			g.AllowUserToAddRows = g.AllowUserToDeleteRows = g.AllowUserToResizeRows = g.MultiSelect = false;
			g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			g.BackgroundColor = SystemColors.Window;
			g.EditMode = DataGridViewEditMode.EditOnEnter;
			g.CellFormatting += Format;
			g.CellMouseClick += (s, e) => { if (e.Button == MouseButtons.Left) ToggleCheck(e.RowIndex, e.ColumnIndex); };
			g.CellEndEdit += (s, e) =>
			{
				object v = g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
				if (e.RowIndex < Rows.Count && !Equals(v, GetRowCellValue(e.RowIndex, Shown[e.ColumnIndex]))) PostValue(e.RowIndex, Shown[e.ColumnIndex], v);
			};
			g.DataError += (s, e) => e.ThrowException = false;
			base.Attach(g);
		}

		protected override void Style()
		{
			G.RowHeadersVisible = OptionsView.ShowIndicator;
			G.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			G.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			G.DefaultCellStyle.WrapMode = Appearance.Row.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
			G.DefaultCellStyle.Alignment = Align(Appearance.Row.TextOptions);
			G.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
		}

		/// <summary>A click on an editable check cell: the check editor's EditValueChanging (may cancel), then CellValueChanging, then the value is posted.</summary>
		void ToggleCheck(int r, int c)
		{
			if (r < 0 || c < 0 || c >= Shown.Count || r >= Rows.Count || !(G.Columns[c] is DataGridViewCheckBoxColumn)) return;
			var col = Shown[c];
			if (!col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly || G.ReadOnly) return;
			Focus(r);
			bool old = Convert.ToBoolean(GetRowCellValue(r, col) ?? false);
			var a = new ChangingEventArgs();
			if (col.ColumnEdit is RepositoryItemCheckEdit ri)
			{
				var editor = new CheckEdit { Checked = old };
				if (!ri.RaiseChanging(editor, a)) return;
			}
			if (PostValue(r, col, !old)) G.Rows[r].Cells[c].Value = GetRowCellValue(r, col);
		}

		void Format(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= Rows.Count || e.ColumnIndex >= Shown.Count) return;
			object row = GetRow(e.RowIndex);
			var col = Shown[e.ColumnIndex];
			var s = e.CellStyle;
			Put(s, Appearance.Row);
			for (int i = FormatRules.Count - 1; i >= 0; i--)
			{
				var f = FormatRules[i];
				if (f.Rule != null && (f.ApplyToRow || f.Column == col) && Rule.Match((FormatConditionEnum)f.Rule.Condition, Field.Get(row, f.Column?.FieldName), f.Rule.Value1, null, row))
					Put(s, f.Rule.Appearance);
			}
			for (int i = FormatConditions.Count - 1; i >= 0; i--)
			{
				var f = FormatConditions[i];
				bool applies = f.ApplyToRow || f.Column == col || (f.Column == null && f.Condition != FormatConditionEnum.Expression);
				if (applies && Rule.Match(f.Condition, Field.Get(row, f.Column?.FieldName), f.Value1, f.Expression, row)) Put(s, f.Appearance);
			}
			if (!OptionsSelection.EnableAppearanceFocusedRow) { s.SelectionBackColor = s.BackColor; s.SelectionForeColor = s.ForeColor; }
		}

		static void Put(DataGridViewCellStyle s, AppearanceObject a)
		{
			if (a.Options.UseBackColor && !a.BackColor.IsEmpty) s.BackColor = a.BackColor;
			if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) s.ForeColor = a.ForeColor;
			if (a.Options.UseFont && a.Font != null) s.Font = a.Font;
		}
	}

	/// <summary>Evaluates format conditions: Equal/Greater/... on a value, or an expression of [Field] comparisons joined by And.</summary>
	internal static class Rule
	{
		/// <summary>
		/// Only [Field] comparisons with a literal, joined by And, are understood; DevExpress
		/// criteria also take Or, Not, functions and field-to-field comparisons. A term not
		/// matching this pattern is false.
		/// </summary>
		static readonly Regex term = new Regex(@"^\s*\[(\w+)\]\s*(==|=|!=|<>|<=|>=|<|>)\s*(.+?)\s*$");

		internal static bool Match(FormatConditionEnum c, object v, object v1, string expr, object row)
		{
			switch (c)
			{
				case FormatConditionEnum.Equal: return Compare(v, v1) == 0;
				case FormatConditionEnum.Greater: return Compare(v, v1) > 0;
				case FormatConditionEnum.Expression: return !string.IsNullOrEmpty(expr) && Regex.Split(expr, @"\s+and\s+", RegexOptions.IgnoreCase).All(t => Term(t, row));
				default: return false;
			}
		}

		static bool Term(string t, object row)
		{
			var m = term.Match(t);
			if (!m.Success) return false;
			string lit = m.Groups[3].Value;
			object b = bool.TryParse(lit, out bool flag) ? flag : decimal.TryParse(lit, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal d) ? d : (object)lit.Trim('\'');
			int r = Compare(Field.Get(row, m.Groups[1].Value), b);
			switch (m.Groups[2].Value)
			{
				case "<": return r < 0;
				case ">": return r > 0;
				case "<=": return r <= 0;
				case ">=": return r >= 0;
				case "!=": case "<>": return r != 0;
				default: return r == 0;
			}
		}

		static bool Number(object o) => o is IConvertible && !(o is string) && !(o is bool) && !(o is DateTime) && !(o is char);

		internal static int Compare(object a, object b)
		{
			if (a == null || b == null) return a == null && b == null ? 0 : a == null ? -1 : 1;
			if (a is bool x && b is bool y) return x.CompareTo(y);
			if (Number(a) && Number(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
			return string.Compare(a.ToString(), b.ToString(), StringComparison.Ordinal);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public enum GridHitTest { None, Column, RowCell }

	public class GridHitInfo
	{
		public GridHitTest HitTest { get; set; }
		public GridColumn Column { get; set; }
		public int RowHandle { get; set; } = ColumnView.InvalidRowHandle;
		public Point HitPoint { get; set; }
		public bool InColumn => HitTest == GridHitTest.Column;
		public bool InRowCell => HitTest == GridHitTest.RowCell;
	}
}

namespace DevExpress.XtraGrid.Menu
{
	/// <summary>A view's pop-up menu, shown as a ContextMenuStrip over the grid.</summary>
	public class ViewMenu
	{
		readonly GridView view;
		public ViewMenu(GridView view) { this.view = view; }
		public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
		public void Show(Point p)
		{
			var strip = new ContextMenuStrip();
			foreach (var i in Items)
			{
				if (i.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
				var item = i;
				strip.Items.Add(new ToolStripMenuItem(i.Caption, null, (s, e) => item.PerformClick()));
			}
			strip.Show(view.GridControl, p);
		}
	}
}
