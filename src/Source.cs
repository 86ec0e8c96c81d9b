using System;
using System.Windows.Forms;

namespace FOSDET
{
    /// <summary>
    /// A fiber optic source.
    /// </summary>
    [Serializable]
    public abstract class Source : IComponent
    {
        /// <summary>
        /// Name of the source.
        /// </summary>
        public abstract String Name
        {
            get;
            set;
        }

        /// <summary>
        /// A description of the source.
        /// </summary>
        public abstract String Description
        {
            get;
        }

        /// <summary>
        /// Sets the initial signal to have the proper wavelength, power, and spectral width to
        /// be passed to the next system component.
        /// </summary>
        /// <param name="signal"></param>
        public abstract void propagate(ref Signal signal);
        /// <summary>
        /// Default method implementation for components that don't require a special options pane.
        /// </summary>
        /// <returns>null</returns>
        /// <param name="associatedComponent">A reference to the specific component to be used to initialize any information on the options pane.</param>
        public virtual UserControl getOptionsPane(ref IComponent associatedComponent)
        {
            return null;
        }
    }
}
