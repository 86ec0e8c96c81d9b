using System;

namespace FOSDET
{
    /// <summary>
    /// Creates a Source out of the parameters set by the user via SourceCustomOptionPane.
    /// </summary>
    [Serializable]
    public class SourceCustom : Source
    {
        double lambda = 0;              //Wavelength of the source, in meters
        /// <summary>
        /// Stored in watts and converted to dBW in propagate.
        /// </summary>
        double power = 0;               //Power of the source, in watts
        double dlambda = 0;             //Spectral Width of the source, in meters
        double riseTime = 0;            //Rise time of the source, in seconds
        double cost = 0;                //Cost of the source, in US dollars
        string name = "Custom Source";  //Name of the source

        /// <summary>
        /// Wavelength of the source, in meters
        /// </summary>
        public double Lambda
        {
            get { return lambda; }
            set { lambda = value; }
        }

        /// <summary>
        /// Power of the source, in watts
        /// </summary>
        public double Power
        {
            get { return power; }
            set { power = value; }
        }

        /// <summary>
        /// Spectral Width of the source, in meters
        /// </summary>
        public double Dlambda
        {
            get { return dlambda; }
            set { dlambda = value; }
        }

        /// <summary>
        /// Rise time of the source, in seconds
        /// </summary>
        public double RiseTime
        {
            get { return riseTime; }
            set { riseTime = value; }
        }

        /// <summary>
        /// Cost of the source, in US dollars
        /// </summary>
        public double Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        /// <summary>
        /// Name of the source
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
        /// A description of the source.
        /// </summary>
        public override string Description
        {
            get
            {
                return "A customizable source.\r\n\r\n" +
                    "Wavelength (m) = " + this.lambda +
                    "\r\nPower (W) = " + this.power +
                    "\r\nSpectral Width (m) = " + this.dlambda +
                    "\r\nRise Time (s) = " + this.riseTime +
                    "\r\nCost ($) = " + this.cost;
            }
        }

        /// <summary>
        /// Sets variables to 0, and name to Custom Source.
        /// </summary>
        public SourceCustom()
        {
            this.lambda = 0;
            this.power = 0;
            this.dlambda = 0;
            this.riseTime = 0;
            this.cost = 0;
            this.name = "Custom Source";
        }

        /// <summary>
        /// Sets the signal's Wavelength, Source Spectral Width, and Power equal to that
        /// of the user's parameters. Adds the source's cost to the collective system cost. Adds the sources 
        /// rise time squared to the signal's collective rise time squared.
        /// </summary>
        /// <param name="signal">The 'current' signal, as modified by all previous system components.</param>
        public override void propagate(ref Signal signal)
        {
            // Watts to dBW: 0.01 W gives -20 dBW; zero power gives negative infinity, and a
            // negative power gives NaN.
            double powerdB = 10 * Math.Log10(this.power);

            signal.wavelength = this.lambda;
            signal.sourceSpecWidth = this.dlambda;
            // Power is assigned rather than added, which resets whatever the Signal held before.
            signal.power = powerdB;
            signal.cost += this.cost;
            signal.riseTimes += Math.Pow(this.riseTime, 2);
        }

        /// <summary>
        /// Returns an options pane associated with the SourceCustom component, to be used when the user adds
        /// or edits a source.
        /// </summary>
        /// <param name="associatedComponent">A reference to the SourceCustom this SourceCustomOptionPane is associated with.</param>
        /// <returns>The associated SourceCustomOptionPane.</returns>
        public override System.Windows.Forms.UserControl getOptionsPane(ref IComponent associatedComponent)
        {
            // The cast throws if the passed component is not a SourceCustom.
            SourceCustom temp = (SourceCustom)associatedComponent;
            return new SourceCustomOptionPane(ref temp);
        }
    }
}
