// Stand-in for the Office add-in runtime (VSTO's Microsoft.Office.Tools), which can't be had here:
// the factory and the add-in base class that the host creates and calls, in the order
// constructor, Initialize, OnStartup, CreateRibbonObjects, and OnShutdown when it closes.
using System;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public class Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }

    public abstract class AddInBase
    {
        private readonly IServiceProvider serviceProvider;
        protected Factory Factory { get; }
        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider)
        {
            Factory = factory;
            this.serviceProvider = serviceProvider;
        }

        /// <summary>What the host hands the add-in: its Application, or its main window as an IWin32Window.</summary>
        protected T GetHostItem<T>()
        {
            return (T)serviceProvider.GetService(typeof(T));
        }

        public virtual void Initialize()
        {
        }

        public virtual void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        public virtual void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        public virtual RibbonBase[] CreateRibbonObjects()
        {
            return new RibbonBase[0];
        }
    }
}
