using System;
using System.Windows.Forms;

namespace FOSDET
{
    /// <summary>
    /// A fiber optic detector. Implements IComponent.
    /// </summary>
    [Serializable]
    public abstract class Detector : IComponent
    {
        /// <summary>
        /// Copied into the Signal by calculateResponsivityAndNeff before the optional components
        /// run.
        /// </summary>
        protected double neff;                   //Quantum efficiency of the detector, calculated differently per detector.
                                                 //Made public in some detectors.

        /// <summary>
        /// Name of the detector.
        /// </summary>
        public abstract String Name
        {
            get;
            set;
        }

        /// <summary>
        /// A description of the detector.
        /// </summary>
        public abstract String Description
        {
            get;
        }

        /// <summary>
        /// Modifies the Signal properly to incorporate the effects of the detector.
        /// </summary>
        /// <param name="signal">The current signal, as modified by the previous components of the system.</param>
        public abstract void propagate(ref Signal signal);

        /// <summary>
        /// Calculates the signal's Quantum efficiency and Responsivity.
        /// </summary>
        /// <param name="signal">The current signal, as modified by the previous components of the system.</param>
        public virtual void calculateResponsivityAndNeff(ref Signal signal)
        {
            signal.neff = this.neff;
            // R = neff * wavelength / 1.24e-6 A/W; at 1.55e-6 m with neff 0.8 this gives R = 1.0
            // A/W.
            signal.R = neff * signal.wavelength / 1.24e-6;
        }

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
