// Stand-in for the DotNetBar control suite (DevComponents): SuperTabControl, a tab control whose
// pages (SuperTabControlPanel) follow the order and the Text of its Tabs (SuperTabItem).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public class BaseItem : Component
    {
        public string Name { get; set; }

        public virtual string Text { get; set; }

        public bool Visible { get; set; } = true;

        public List<BaseItem> SubItems { get; } = new List<BaseItem>();
    }

    public class SuperTabControlBox : BaseItem
    {
        public BaseItem MenuBox { get; } = new BaseItem();

        public BaseItem CloseBox { get; } = new BaseItem();
    }

    public class SuperTabItem : BaseItem
    {
        private string text;

        public Control AttachedControl { get; set; }

        public bool GlobalItem { get; set; }

        public ItemColorTable TabColor { get; } = new ItemColorTable();

        public override string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (AttachedControl is TabPage page) page.Text = value;
            }
        }

        public class ItemColorTable
        {
            public StateColors Default { get; } = new StateColors();
        }

        public class StateColors
        {
            public StateColorTable Normal { get; } = new StateColorTable();
            public StateColorTable Selected { get; } = new StateColorTable();
            public StateColorTable MouseOver { get; } = new StateColorTable();
        }

        public class StateColorTable
        {
            public SuperTabLinearGradientColorTable Background { get; } = new SuperTabLinearGradientColorTable();
        }
    }

    public class SuperTabControlPanel : TabPage
    {
        public SuperTabItem TabItem { get; set; }
    }

    public class SuperTabControl : TabControl, ISupportInitialize
    {
        private bool initializing;
        private int selectedTabIndex;

        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();

        public List<BaseItem> Tabs { get; } = new List<BaseItem>();

        public bool ReorderTabsEnabled { get; set; }

        public Font TabFont { get; set; }

        public Font SelectedTabFont { get; set; }

        public SuperTabColorTable TabStripColor { get; set; } = new SuperTabColorTable();

        public int SelectedTabIndex
        {
            get { return initializing ? selectedTabIndex : SelectedIndex; }
            set
            {
                selectedTabIndex = value;
                if (!initializing && value < TabCount) SelectedIndex = value;
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        /// <summary>Lays the pages out in the order of Tabs, each titled with its item's Text.</summary>
        public void EndInit()
        {
            initializing = false;
            var pages = new List<TabPage>();
            foreach (BaseItem item in Tabs)
            {
                var tab = item as SuperTabItem;
                if (tab?.AttachedControl is TabPage page)
                {
                    page.Text = tab.Text;
                    pages.Add(page);
                }
            }
            foreach (TabPage page in TabPages)
                if (!pages.Contains(page)) pages.Add(page);
            SuspendLayout();
            TabPages.Clear();
            TabPages.AddRange(pages.ToArray());
            ResumeLayout();
            if (selectedTabIndex >= 0 && selectedTabIndex < TabCount) SelectedIndex = selectedTabIndex;
        }
    }
}
