// Stands in for DevExpress (DevExpress.XtraBars): a bar manager that builds the form's main menu as a MenuStrip and
// its status bar as a StatusStrip, raising ItemClick; bar items follow later Caption, Visibility, colour and tip changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility { Always, Never }
	public enum BarStaticItemSize { None, Content, Spring }
	public enum BarDockStyle { None, Top, Bottom }
	[Flags] public enum BarCanDockStyle { None = 0, Left = 2, Top = 4, Bottom = 16 }

	public class ItemClickEventArgs : EventArgs
	{
		/// <summary>
		/// The item is dropped, so the arguments carry no Item, unlike DevExpress, where e.Item
		/// gives the clicked item.
		/// </summary>
		public ItemClickEventArgs(BarItem item) { }
	}
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarItemAppearances
	{
		public AppearanceObject Normal { get; } = new AppearanceObject();
		public AppearanceObject Hovered { get; } = new AppearanceObject();
		public AppearanceObject Pressed { get; } = new AppearanceObject();
		public AppearanceObject Disabled { get; } = new AppearanceObject();
	}

	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) { Item = item; }
		public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
		public BarItem Item { get; }
		public bool BeginGroup { get; }
	}

	public class LinksInfo : List<LinkPersistInfo> { }

	/// <summary>A menu or status item; every ToolStripItem built for it follows its Caption, Visibility, appearance and tip.</summary>
	public class BarItem : Component
	{
		string caption; BarItemVisibility visibility; SuperToolTip tip;
		readonly List<ToolStripItem> shown = new List<ToolStripItem>();
		public BarItem() { ItemAppearance.Normal.Changed += Update; }
		public string Caption { get => caption; set { caption = value; Update(); } }
		public BarItemVisibility Visibility { get => visibility; set { visibility = value; Update(); } }
		public SuperToolTip SuperTip { get => tip; set { tip = value; if (value != null) value.Items.Changed += Update; Update(); } }
		public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
		public AppearanceObject Appearance => ItemAppearance.Normal;
		public int Id { get; set; }
		public string Name { get; set; }
		public string AccessibleName { get; set; }
		public string AccessibleDescription { get; set; }
		public event ItemClickEventHandler ItemClick;
		public event ItemClickEventHandler ItemDoubleClick;

		internal virtual ToolStripItem Make(bool menu)
		{
			ToolStripItem t = menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripStatusLabel();
			t.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
			t.DoubleClickEnabled = true;
			t.DoubleClick += (s, e) => ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this));
			shown.Add(t);
			Apply(t);
			return t;
		}

		void Update() { foreach (var t in shown) Apply(t); }

		protected virtual void Apply(ToolStripItem t)
		{
			t.Text = caption;
			t.Visible = visibility != BarItemVisibility.Never;
			t.AccessibleName = AccessibleName;
			t.AccessibleDescription = AccessibleDescription;
			t.ToolTipText = tip?.ToString();
			// Only the Normal appearance is applied; Hovered, Pressed and Disabled are kept but
			// never shown, unlike DevExpress, which draws each state.
			var a = ItemAppearance.Normal;
			if (a.Options.UseForeColor) t.ForeColor = a.ForeColor;
			if (a.Options.UseBackColor) t.BackColor = a.BackColor;
			if (a.Options.UseFont && a.Font != null) t.Font = a.Font;
		}
	}

	public class BarSubItem : BarItem
	{
		public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
		internal override ToolStripItem Make(bool menu)
		{
			var t = (ToolStripMenuItem)base.Make(true);
			BarManager.Fill(t.DropDownItems, LinksPersistInfo, true);
			return t;
		}
	}

	public class BarStaticItem : BarItem
	{
		public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
		public int Width { get; set; }
		public Size Size { get; set; }
		public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
		protected override void Apply(ToolStripItem t)
		{
			base.Apply(t);
			if (!(t is ToolStripStatusLabel l)) return;
			l.Spring = AutoSize == BarStaticItemSize.Spring;
			l.AutoSize = AutoSize == BarStaticItemSize.Content;
			if (AutoSize == BarStaticItemSize.None && Width > 0) l.Width = Width;
			l.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
		}
	}

	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; }
		public bool DrawDragBorder { get; set; }
		public bool UseWholeRow { get; set; }
		public bool RotateWhenVertical { get; set; }
	}

	public class Bar
	{
		/// <summary>
		/// Only the links of the bars set as MainMenu and StatusBar are built; dock style, row,
		/// column and options are stored and ignored, and DevExpress places bars by them.
		/// </summary>
		public string BarName { get; set; }
		public string Text { get; set; }
		public BarCanDockStyle CanDockStyle { get; set; }
		public BarDockStyle DockStyle { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
		public BarOptions OptionsBar { get; } = new BarOptions();
	}

	/// <summary>The strip a bar is docked in: the MenuStrip or StatusStrip is placed inside it.</summary>
	public class BarDockControl : Panel
	{
		public BarManager Manager { get; set; }
	}

	public class ItemList : List<BarItem> { }

	/// <summary>Builds MainMenu into a MenuStrip and StatusBar into a StatusStrip on the form once initialised.</summary>
	public class BarManager : Component, ISupportInitialize
	{
		public BarManager(IContainer container) { container?.Add(this); }
		/// <summary>
		/// A bar listed here but neither MainMenu nor StatusBar is never shown, unlike DevExpress,
		/// which shows every bar in Bars.
		/// </summary>
		public List<Bar> Bars { get; } = new List<Bar>();
		public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
		public ItemList Items { get; } = new ItemList();
		public Control Form { get; set; }
		public Bar MainMenu { get; set; }
		public Bar StatusBar { get; set; }
		public int MaxItemId { get; set; }
		public bool AllowCustomization { get; set; }
		public bool AllowItemAnimatedHighlighting { get; set; }
		public bool AllowMoveBarOnToolbar { get; set; }
		public bool AllowQuickCustomization { get; set; }
		public bool AllowShowToolbarsPopup { get; set; }
		public bool ShowFullMenus { get; set; }
		public bool ShowFullMenusAfterDelay { get; set; }
		public bool ShowShortcutInScreenTips { get; set; }
		public void BeginInit() { }
		public void EndInit()
		{
			if (Form == null) return;
			if (MainMenu != null)
			{
				var m = new MenuStrip();
				Fill(m.Items, MainMenu.LinksPersistInfo, true);
				Place(m, DockStyle.Top);
				if (Form is Form f) f.MainMenuStrip = m;
			}
			if (StatusBar != null)
			{
				var s = new StatusStrip { SizingGrip = false, ShowItemToolTips = true };
				Fill(s.Items, StatusBar.LinksPersistInfo, false);
				Place(s, DockStyle.Bottom);
			}
		}

		void Place(ToolStrip strip, DockStyle dock)
		{
			var host = DockControls.Find(d => d.Dock == dock);
			strip.Dock = host != null ? DockStyle.Fill : dock;
			(host ?? Form).Controls.Add(strip);
		}

		internal static void Fill(ToolStripItemCollection into, LinksInfo links, bool menu)
		{
			foreach (var l in links)
			{
				if (l.BeginGroup && into.Count > 0) into.Add(menu ? new ToolStripSeparator() : (ToolStripItem)new ToolStripStatusLabel("|"));
				into.Add(l.Item.Make(menu));
			}
		}
	}

	/// <summary>A pop-up menu of bar items, shown at a screen point.</summary>
	public class PopupMenu : Component, ISupportInitialize
	{
		ContextMenuStrip strip;
		public PopupMenu(IContainer container) { container?.Add(this); }
		public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
		public BarManager Manager { get; set; }
		public string Name { get; set; }
		public void ShowPopup(Point screen)
		{
			// The menu is built on first show only, so links added afterwards never appear, unlike
			// DevExpress.
			if (strip == null) { strip = new ContextMenuStrip(); BarManager.Fill(strip.Items, LinksPersistInfo, true); }
			strip.Show(screen);
		}
		public void HidePopup() => strip?.Close();
		public void BeginInit() { }
		public void EndInit() { }
	}
}
