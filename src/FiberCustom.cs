using System;

namespace FOSDET
{
    /// <summary>
    /// Creates a Fiber out of the parameters set by the user via FiberCustomOptionPane.
    /// </summary>
    [Serializable]
    public class FiberCustom : Fiber
    {
        double length = 0;              //Length of the fiber, in meters
        double dinter = 0;              //Intermodal dispersion, in s/m
        double dintra = 0;              //Intramodal (material) dispersion, in s/m^2
        double dpmd = 0;                //Polarization dispersion, in s/sqrt(m)
        double alpha = 0;               //Attenuation constant, in dB/m
        double cost = 0;                //Cost of the fiber, in US dollars per meter
        string name = "Custom Fiber";   //Name of the fiber

        /// <summary>
        /// Length of the fiber, in meters
        /// </summary>
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// Intermodal dispersion, in s/m
        /// </summary>
        public double Dinter
        {
            get { return dinter; }
            set { dinter = value; }
        }

        /// <summary>
        /// Intramodal (material) dispersion, in s/m^2
        /// </summary>
        public double Dintra
        {
            get { return dintra; }
            set { dintra = value; }
        }

        /// <summary>
        /// Polarization dispersion, in s/sqrt(m)
        /// </summary>
        public double Dpmd
        {
            get { return dpmd; }
            set { dpmd = value; }
        }

        /// <summary>
        /// Attenuation constant, in dB/m
        /// </summary>
        public double Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }

        /// <summary>
        /// Cost of the fiber, in US dollars per meter
        /// </summary>
        public double Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        /// <summary>
        /// Name of the fiber
        /// </summary>
        public override string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// A description of the fiber.
        /// </summary>
        public override string Description
        {
            get
            {
                return "A customizable fiber.\r\n\r\n" +
                    "Length (m) = " + this.length +
                    "\r\nIntermodal Dispersion (s/m) = " + this.dinter +
                    "\r\nIntramodal Dispersion (s/m^2) = " + this.dintra +
                    "\r\nPolarization Dispersion (s/sqrt(m)) = " + this.dpmd +
                    "\r\nAttenuation Constant (dB/m) = " + this.alpha +
                    "\r\nCost ($/m) = " + this.cost;
            }
        }

        /// <summary>
        /// Adds the fiber's dispersion, attenuation and cost to the signal.
        /// </summary>
        /// <param name="signal">The 'current' signal, as modified by all previous system components.</param>
        public override void propagate(ref Signal signal)
        {
            double loss = this.alpha * this.length;     //Attenuation, in dB

            signal.interDispersion += this.dinter * this.length;
            signal.intraDispersion += this.dintra * this.length * signal.specWidth;
            signal.pmDispersion += this.dpmd * Math.Sqrt(this.length);
            signal.power -= loss;
            signal.sigma2EDFA *= Math.Pow(Math.Pow(10, -loss / 10), 2);
            signal.noise *= Math.Pow(10, -loss / 10);
            signal.cost += this.cost * this.length;
        }

        /// <summary>
        /// Returns an options pane associated with the FiberCustom component, to be used when the user adds
        /// or edits a fiber.
        /// </summary>
        /// <param name="associatedComponent">A reference to the FiberCustom this FiberCustomOptionPane is associated with.</param>
        /// <returns>The associated FiberCustomOptionPane.</returns>
        public override System.Windows.Forms.UserControl getOptionsPane(ref IComponent associatedComponent)
        {
            // The cast throws if the passed component is not a FiberCustom.
            FiberCustom temp = (FiberCustom)associatedComponent;
            return new FiberCustomOptionPane(ref temp);
        }
    }
}
