using System;
using System.Windows.Forms;

namespace FOSDET
{
    /// <summary>
    /// A component of the fiber optic system: source, modulator, detector or optional component.
    /// </summary>
    public interface IComponent
    {
        /// <summary>
        /// Name of the component.
        /// </summary>
        String Name
        {
            get;
            set;
        }

        /// <summary>
        /// A description of the component.
        /// </summary>
        String Description
        {
            get;
        }

        /// <summary>
        /// Modifies the Signal properly to incorporate the effects of the component.
        /// </summary>
        /// <param name="signal">The current signal, as modified by the previous components of the system.</param>
        void propagate(ref Signal signal);

        /// <summary>
        /// Returns the options pane of the component, or null where it has none.
        /// </summary>
        /// <param name="associatedComponent">A reference to the specific component to be used to initialize any information on the options pane.</param>
        UserControl getOptionsPane(ref IComponent associatedComponent);
    }
}
