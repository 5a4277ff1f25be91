// Stand-in for the third-party Silver.UI ToolBox control (not served by any registry): a small working
// replacement with the members this program calls. Tabs are stacked headers; the selected tab shows its
// items (image + caption); dragging an item starts DoDragDrop with the ToolBoxItem itself as data.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Silver.UI
{
	public enum ViewMode
	{
		Small,
		Large
	}

	/// <summary>One entry of a tab; it is the data object of the drag it starts.</summary>
	public class ToolBoxItem
	{
		public ToolBoxItem(string caption, int smallImageIndex, int largeImageIndex, bool allowDrag, int tag)
		{
			Caption = caption;
			SmallImageIndex = smallImageIndex;
			LargeImageIndex = largeImageIndex;
			AllowDrag = allowDrag;
			Tag = tag;
		}

		public string Caption { get; set; }
		public int SmallImageIndex { get; set; }
		public int LargeImageIndex { get; set; }
		public bool AllowDrag { get; set; }
		/// <summary>The caller's id for the item (a library control id, or a negative datatype marker).</summary>
		public int Tag { get; set; }

		public override string ToString()
		{
			return Caption;
		}
	}

	public class ToolBoxTab
	{
		internal ToolBox m_Owner;
		private bool m_Selected;

		public ToolBoxTab(string caption, int imageIndex)
		{
			Caption = caption;
			ImageIndex = imageIndex;
			Items = new List<ToolBoxItem>();
			View = ViewMode.Small;
		}

		public string Caption { get; set; }
		public int ImageIndex { get; set; }
		/// <summary>Whether the tab header itself may be dragged (tab reordering, not done here).</summary>
		public bool AllowDrag { get; set; }
		public ViewMode View { get; set; }
		public List<ToolBoxItem> Items { get; private set; }

		public bool Selected
		{
			get { return m_Selected; }
			set
			{
				if (m_Owner != null && value)
					m_Owner.SelectedTabIndex = m_Owner.IndexOf(this);
				else
					m_Selected = value;
			}
		}

		internal void SetSelected(bool value)
		{
			m_Selected = value;
		}

		public ToolBoxItem AddItem(string caption, int smallImageIndex, int largeImageIndex, bool allowDrag, int tag)
		{
			ToolBoxItem item = new ToolBoxItem(caption, smallImageIndex, largeImageIndex, allowDrag, tag);
			Items.Add(item);
			if (m_Owner != null)
				m_Owner.Invalidate();
			return item;
		}
	}

	public class ToolBox : Control
	{
		private readonly List<ToolBoxTab> m_Tabs = new List<ToolBoxTab>();
		private int m_SelectedTabIndex = -1;
		private ToolBoxItem m_SelectedItem;
		private ToolBoxItem m_HoverItem;
		private int m_HoverTab = -1;
		private int m_ScrollOffset;
		private ToolBoxItem m_DragItem;
		private Point m_DragStart;

		public ToolBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
			         | ControlStyles.ResizeRedraw, true);
			TabHeight = 18;
			TabSpacing = 1;
			ItemHeight = 20;
			ItemSpacing = 2;
			LargeItemSize = new Size(64, 64);
			SmallItemSize = new Size(32, 32);
			TabNormalTextColor = TabHoverTextColor = TabSelectedTextColor = SystemColors.ControlText;
			ItemNormalColor = ItemHoverColor = SystemColors.Control;
			ItemNormalTextColor = ItemHoverTextColor = ItemSelectedTextColor = SystemColors.ControlText;
			ItemSelectedColor = Color.White;
		}

		public bool AllowSwappingByDragDrop { get; set; }
		public int InitialScrollDelay { get; set; }
		public int ScrollDelay { get; set; }
		public int LayoutDelay { get; set; }
		public bool SelectAllTextWhileRenaming { get; set; }
		public bool UseItemColorInRename { get; set; }
		public bool ShowOnlyOneItemPerRow { get; set; }
		public int TabHeight { get; set; }
		public int TabSpacing { get; set; }
		public Color TabNormalTextColor { get; set; }
		public Color TabHoverTextColor { get; set; }
		public Color TabSelectedTextColor { get; set; }
		public int ItemHeight { get; set; }
		public int ItemSpacing { get; set; }
		public Size LargeItemSize { get; set; }
		public Size SmallItemSize { get; set; }
		public Color ItemBackgroundColor { get; set; }
		public Color ItemBorderColor { get; set; }
		public Color ItemNormalColor { get; set; }
		public Color ItemNormalTextColor { get; set; }
		public Color ItemHoverColor { get; set; }
		public Color ItemHoverTextColor { get; set; }
		public Color ItemSelectedColor { get; set; }
		public Color ItemSelectedTextColor { get; set; }
		public ImageList SmallImageList { get; set; }
		public ImageList LargeImageList { get; set; }

		public ToolBoxTab this[int index]
		{
			get { return m_Tabs[index]; }
		}

		public int TabCount
		{
			get { return m_Tabs.Count; }
		}

		public ToolBoxItem SelectedItem
		{
			get { return m_SelectedItem; }
		}

		public int SelectedTabIndex
		{
			get { return m_SelectedTabIndex; }
			set
			{
				m_SelectedTabIndex = (value >= 0 && value < m_Tabs.Count) ? value : -1;
				for (int i = 0; i < m_Tabs.Count; i++)
					m_Tabs[i].SetSelected(i == m_SelectedTabIndex);
				m_ScrollOffset = 0;
				Invalidate();
			}
		}

		internal int IndexOf(ToolBoxTab tab)
		{
			return m_Tabs.IndexOf(tab);
		}

		public void AddTab(ToolBoxTab tab)
		{
			tab.m_Owner = this;
			m_Tabs.Add(tab);
			if (m_SelectedTabIndex < 0 || tab.Selected)
				SelectedTabIndex = m_Tabs.Count - 1;
			Invalidate();
		}

		/// <summary>Removes every tab; redraw = true repaints at once.</summary>
		public void DeleteAllTabs(bool redraw)
		{
			foreach (ToolBoxTab tab in m_Tabs)
				tab.m_Owner = null;
			m_Tabs.Clear();
			m_SelectedTabIndex = -1;
			m_SelectedItem = m_HoverItem = null;
			m_ScrollOffset = 0;
			if (redraw)
				Refresh();
		}

		public void RefreshTabs()
		{
			Invalidate();
		}

		#region Layout
		private Rectangle TabRect(int index)
		{
			int step = TabHeight + TabSpacing;
			if (m_SelectedTabIndex < 0 || index <= m_SelectedTabIndex)
				return new Rectangle(0, index * step, Width, TabHeight);
			// tabs after the selected one sit at the bottom
			return new Rectangle(0, Height - (m_Tabs.Count - index) * step + TabSpacing, Width, TabHeight);
		}

		private Rectangle ItemsArea()
		{
			if (m_SelectedTabIndex < 0)
				return Rectangle.Empty;
			int top = TabRect(m_SelectedTabIndex).Bottom + TabSpacing;
			int bottom = Height - (m_Tabs.Count - 1 - m_SelectedTabIndex) * (TabHeight + TabSpacing);
			return new Rectangle(0, top, Width, Math.Max(0, bottom - top));
		}

		private Size CellSize(ToolBoxTab tab)
		{
			return tab.View == ViewMode.Large ? LargeItemSize : new Size(Width - 2 * ItemSpacing, Math.Max(ItemHeight, 1));
		}

		private Rectangle ItemRect(ToolBoxTab tab, int index)
		{
			Rectangle area = ItemsArea();
			Size cell = CellSize(tab);
			int columns = (tab.View == ViewMode.Small || ShowOnlyOneItemPerRow) ? 1
				: Math.Max(1, (area.Width - ItemSpacing) / (cell.Width + ItemSpacing));
			int x = ItemSpacing + (index % columns) * (cell.Width + ItemSpacing);
			int y = area.Top + ItemSpacing + (index / columns) * (cell.Height + ItemSpacing) - m_ScrollOffset;
			return new Rectangle(x, y, cell.Width, cell.Height);
		}

		private int TabAt(Point p)
		{
			for (int i = 0; i < m_Tabs.Count; i++)
				if (TabRect(i).Contains(p))
					return i;
			return -1;
		}

		private ToolBoxItem ItemAt(Point p)
		{
			if (m_SelectedTabIndex < 0 || !ItemsArea().Contains(p))
				return null;
			ToolBoxTab tab = m_Tabs[m_SelectedTabIndex];
			for (int i = 0; i < tab.Items.Count; i++)
				if (ItemRect(tab, i).Contains(p))
					return tab.Items[i];
			return null;
		}
		#endregion Layout

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			for (int i = 0; i < m_Tabs.Count; i++)
			{
				Rectangle r = TabRect(i);
				ControlPaint.DrawButton(g, r, ButtonState.Normal);
				int textX = r.X + 4;
				if (m_Tabs[i].ImageIndex >= 0 && SmallImageList != null && m_Tabs[i].ImageIndex < SmallImageList.Images.Count)
				{
					g.DrawImage(SmallImageList.Images[m_Tabs[i].ImageIndex], r.X + 2, r.Y + 1, r.Height - 2, r.Height - 2);
					textX += r.Height;
				}
				Color textColor = i == m_SelectedTabIndex ? TabSelectedTextColor : (i == m_HoverTab ? TabHoverTextColor : TabNormalTextColor);
				TextRenderer.DrawText(g, m_Tabs[i].Caption, Font, new Rectangle(textX, r.Y, r.Right - textX, r.Height), textColor,
				                      TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
			if (m_SelectedTabIndex < 0)
				return;

			Rectangle area = ItemsArea();
			g.SetClip(area);
			ToolBoxTab tab = m_Tabs[m_SelectedTabIndex];
			for (int i = 0; i < tab.Items.Count; i++)
				PaintItem(g, tab, tab.Items[i], ItemRect(tab, i));
			g.ResetClip();
		}

		private void PaintItem(Graphics g, ToolBoxTab tab, ToolBoxItem item, Rectangle r)
		{
			bool large = tab.View == ViewMode.Large;
			Color back = item == m_SelectedItem ? ItemSelectedColor : (item == m_HoverItem ? ItemHoverColor
				: (ItemBackgroundColor.IsEmpty ? ItemNormalColor : ItemBackgroundColor));
			Color fore = item == m_SelectedItem ? ItemSelectedTextColor : (item == m_HoverItem ? ItemHoverTextColor : ItemNormalTextColor);
			using (SolidBrush brush = new SolidBrush(back))
				g.FillRectangle(brush, r);
			if (!ItemBorderColor.IsEmpty)
				using (Pen pen = new Pen(ItemBorderColor))
					g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);

			ImageList list = large ? LargeImageList : SmallImageList;
			int imageIndex = large ? item.LargeImageIndex : item.SmallImageIndex;
			Rectangle textRect;
			if (large)
			{
				int textHeight = Font.Height;
				int side = Math.Max(1, Math.Min(r.Width, r.Height - textHeight) - 4);
				if (list != null && imageIndex >= 0 && imageIndex < list.Images.Count)
					g.DrawImage(list.Images[imageIndex], r.X + (r.Width - side) / 2, r.Y + 2, side, side);
				textRect = new Rectangle(r.X, r.Bottom - textHeight, r.Width, textHeight);
			}
			else
			{
				int side = r.Height - 2;
				if (list != null && imageIndex >= 0 && imageIndex < list.Images.Count)
					g.DrawImage(list.Images[imageIndex], r.X + 1, r.Y + 1, side, side);
				textRect = new Rectangle(r.X + side + 4, r.Y, r.Width - side - 4, r.Height);
			}
			TextRenderer.DrawText(g, item.Caption, Font, textRect, fore, (large ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left)
			                      | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
		}
		#endregion Painting

		#region Mouse
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int tab = TabAt(e.Location);
			if (tab >= 0)
			{
				if (tab != m_SelectedTabIndex)
					SelectedTabIndex = tab;
				return;
			}
			m_SelectedItem = ItemAt(e.Location);
			m_DragItem = (e.Button == MouseButtons.Left) ? m_SelectedItem : null;
			m_DragStart = e.Location;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_DragItem != null && e.Button == MouseButtons.Left)
			{
				Size drag = SystemInformation.DragSize;
				if (Math.Abs(e.X - m_DragStart.X) > drag.Width / 2 || Math.Abs(e.Y - m_DragStart.Y) > drag.Height / 2)
				{
					ToolBoxItem item = m_DragItem;
					m_DragItem = null;
					if (item.AllowDrag)
						DoDragDrop(new DataObject(typeof(ToolBoxItem).FullName, item), DragDropEffects.Copy | DragDropEffects.Move);
				}
				return;
			}
			int hoverTab = TabAt(e.Location);
			ToolBoxItem hoverItem = ItemAt(e.Location);
			if (hoverTab != m_HoverTab || hoverItem != m_HoverItem)
			{
				m_HoverTab = hoverTab;
				m_HoverItem = hoverItem;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			m_DragItem = null;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			m_HoverTab = -1;
			m_HoverItem = null;
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (m_SelectedTabIndex < 0 || m_Tabs[m_SelectedTabIndex].Items.Count == 0)
				return;
			ToolBoxTab tab = m_Tabs[m_SelectedTabIndex];
			int contentBottom = ItemRect(tab, tab.Items.Count - 1).Bottom + m_ScrollOffset + ItemSpacing;
			int max = Math.Max(0, contentBottom - ItemsArea().Bottom);
			m_ScrollOffset = Math.Max(0, Math.Min(max, m_ScrollOffset - e.Delta / 4));
			Invalidate();
		}
		#endregion Mouse
	}
}
