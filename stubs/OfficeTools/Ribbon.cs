// Stand-in for VSTO's ribbon classes (Microsoft.Office.Tools.Ribbon), which can't be had here: plain
// controls that keep their properties, and Perform methods through which the host raises their events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControl Control { get; internal set; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonMenu CreateRibbonMenu() => new RibbonMenu();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
    }

    public class RibbonControl
    {
        /// <summary>
        /// These properties are plain stored values that notify nothing when set; in VSTO, setting
        /// Label, Enabled, Visible and the like while the add-in runs updates the ribbon that
        /// Office shows.
        /// </summary>
        public string Name { get; set; }
        public string Label { get; set; }
        public string ScreenTip { get; set; }
        public bool ShowImage { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }

        protected void Raise(RibbonControlEventHandler handler)
        {
            handler?.Invoke(this, new RibbonControlEventArgs { Control = this });
        }
    }

    public class RibbonTab : RibbonControl
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonMenu : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
        public event RibbonControlEventHandler ItemsLoading;

        /// <summary>Raised as the menu opens.</summary>
        public void PerformItemsLoading() => Raise(ItemsLoading);
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        public void PerformClick() => Raise(Click);
    }

    public class RibbonBase : Component
    {
        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;

        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.ribbons.Add(this);
        }

        public void PerformLoad() => Load?.Invoke(this, new RibbonUIEventArgs());
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        public RibbonCollectionBase(RibbonFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>The ribbon of that type that was created with this factory.</summary>
        protected T GetRibbon<T>() where T : RibbonBase => factory.ribbons.OfType<T>().FirstOrDefault();
    }
}
