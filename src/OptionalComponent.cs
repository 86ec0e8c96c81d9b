using System;
using System.Windows.Forms;

namespace FOSDET
{
    /// <summary>
    /// A component placed between the modulator and the detector, such as fiber and amplifiers.
    /// Implements IComponent.
    /// </summary>
    [Serializable]
    public abstract class OptionalComponent : IComponent
    {
        /// <summary>
        /// Name of the component.
        /// </summary>
        public abstract String Name
        {
            get;
            set;
        }

        /// <summary>
        /// A description of the component.
        /// </summary>
        public abstract String Description
        {
            get;
        }

        /// <summary>
        /// Modifies the Signal properly to incorporate the effects of the component.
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
