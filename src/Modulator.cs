using System;
using System.Windows.Forms;

namespace FOSDET
{
    /// <summary>
    /// A fiber optic modulator. Implements IComponent.
    /// </summary>
    [Serializable]
    public abstract class Modulator : IComponent
    {
        /// <summary>
        /// Name of the modulator.
        /// </summary>
        public abstract String Name
        {
            get;
            set;
        }

        /// <summary>
        /// A description of the modulator.
        /// </summary>
        public abstract String Description
        {
            get;
        }

        /// <summary>
        /// Modifies the Signal properly to incorporate the effects of the modulator.
        /// </summary>
        /// <param name="signal">The current signal, as modified by the previous components of the system.</param>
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
