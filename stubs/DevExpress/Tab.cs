// Stands in for DevExpress (DevExpress.XtraTab): a tab control whose pages can be hidden (PageVisible) and disabled,
// over the Windows Forms TabControl, which shows only the pages that are visible.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
	public class PageAppearance
	{
		public AppearanceObject HeaderActive { get; } = new AppearanceObject();
		public AppearanceObject Header { get; } = new AppearanceObject();
		public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
		public AppearanceObject PageClient { get; } = new AppearanceObject();
	}

	public class XtraTabPage : TabPage
	{
		bool visible = true;
		internal XtraTabControl Owner;
		public XtraTabPage() { Appearance.PageClient.BindTo(this, true); }
		public PageAppearance Appearance { get; } = new PageAppearance();
		/// <summary>A hidden page is taken out of the tab strip and put back at its place when shown.</summary>
		public bool PageVisible { get => visible; set { visible = value; Owner?.Sync(); } }
		/// <summary>One setting with Enabled: a disabled page shows its header but its controls do not respond.</summary>
		public bool PageEnabled { get => Enabled; set => Enabled = value; }
	}

	public class XtraTabPageCollection
	{
		readonly XtraTabControl owner;
		internal readonly List<XtraTabPage> All = new List<XtraTabPage>();
		internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
		public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) Add(p); }
		public XtraTabPage Add(XtraTabPage page) { page.Owner = owner; All.Add(page); owner.Sync(); return page; }
	}

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		XtraTabPage wanted;
		public XtraTabControl() { TabPages = new XtraTabPageCollection(this); Appearance.BindTo(this, true); }
		public new XtraTabPageCollection TabPages { get; }
		public new AppearanceObject Appearance { get; } = new AppearanceObject();
		public PageAppearance AppearancePage { get; } = new PageAppearance();
		public XtraTabPage SelectedTabPage
		{
			get => SelectedTab as XtraTabPage;
			set { wanted = value; if (value != null && base.TabPages.Contains(value)) SelectedTab = value; }
		}

		/// <summary>Puts the visible pages, in their order, into the Windows Forms tab strip.</summary>
		internal void Sync()
		{
			var selected = SelectedTabPage ?? wanted;
			int i = 0;
			foreach (var p in TabPages.All)
			{
				bool shown = base.TabPages.Contains(p);
				if (p.PageVisible && !shown) base.TabPages.Insert(i, p);
				else if (!p.PageVisible && shown) base.TabPages.Remove(p);
				if (p.PageVisible) i++;
			}
			if (selected != null && base.TabPages.Contains(selected) && SelectedTab != selected) SelectedTab = selected;
		}
		public void BeginInit() { }
		public void EndInit() { if (wanted != null) SelectedTabPage = wanted; }
	}
}
