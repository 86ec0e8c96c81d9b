using System;

namespace FOSDET
{
    /// <summary>
    /// Creates a Modulator out of the parameters set by the user via ModulatorCustomOptionPane.
    /// </summary>
    [Serializable]
    public class ModulatorCustom : Modulator
    {
        bool returnToZero = false;       //Return to Zero of the modulator
        bool nonReturnToZero = true;     //Non-Return to Zero of the modulator
        double insertionLoss = 0;        //Insertion Loss of the modulator in dB
        double ber = 0;                  //Bit Error Rate of the modulator in bits per second
        double dataRate = 0;             //Data Rate of the modulator in bits per second
        double riseTime = 0;             //Rise Time of the modulator in seconds
        double cost = 0;                 //Cost of the modulator in US dollars
        string name = "Custom Modulator";//Name of the modulator

        /// <summary>
        /// Return to Zero of the modulator
        /// </summary>
        public bool ReturnToZero
        {
            get { return returnToZero; }
            set { returnToZero = value; }
        }

        /// <summary>
        /// Non-Return to Zero of the modulator
        /// </summary>
        public bool NonReturnToZero
        {
            get { return nonReturnToZero; }
            set { nonReturnToZero = value; }
        }

        /// <summary>
        /// Insertion Loss of the modulator in dB
        /// </summary>
        public double InsertionLoss
        {
            get { return insertionLoss; }
            set { insertionLoss = value; }
        }

        /// <summary>
        /// Bit Error Rate of the modulator in bits per second
        /// </summary>
        public double BER
        {
            get { return ber; }
            set { ber = value; }
        }

        /// <summary>
        /// Data Rate of the modulator in bits per second
        /// </summary>
        public double DataRate
        {
            get { return dataRate; }
            set { dataRate = value; }
        }

        /// <summary>
        /// Rise Time of the modulator in seconds
        /// </summary>
        public double RiseTime
        {
            get { return riseTime; }
            set { riseTime = value; }
        }

        /// <summary>
        /// Cost of the modulator in US dollars
        /// </summary>
        public double Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        /// <summary>
        /// Name of the modulator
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
        /// A description of the modulator.
        /// </summary>
        public override string Description
        {
            get
            {
                return "A generic modulator.\r\n\r\n" +
                    "NRZ = " + this.nonReturnToZero +
                    "\r\nRZ = " + this.returnToZero +
                    "\r\nInsertion Loss (dB) = " + this.insertionLoss +
                    "\r\nBER (bps) = " + this.ber +
                    "\r\nData Rate (bps) = " + this.dataRate +
                    "\r\nRise Time (s) = " + this.riseTime +
                    "\r\nCost ($) = " + this.cost;
            }
        }

        /// <summary>
        /// Sets initial variables to 0, and the name to Custom Modulator.
        /// </summary>
        public ModulatorCustom()
        {
            this.nonReturnToZero = true;
            this.returnToZero = false;
            this.insertionLoss = 0;
            this.ber = 0;
            this.dataRate = 0;
            this.riseTime = 0;
            this.cost = 0;
            this.name = "Custom Modulator";
        }

        /// <summary>
        /// Sets the signal's Return to Zero and Non-Return to Zero variables to that of the users parameters.
        /// Sets the signal's BER and Data Rate equal to that of the users parameters.
        /// Calculates the signal's Electrical Bandwidth.
        /// Calculates the signal's Modulated Optical Bandwidth.
        /// Calculates the signal's Modulation Spectral Width.
        /// Calculates the signal's Spectral Width.
        /// Adds this modulators cost to the signal's cost.
        /// Adds this modulators rise time squared to the signal's collective rise time squared.
        /// </summary>
        /// <param name="signal">The "current" signal, modified by all previous system components.</param>
        public override void propagate(ref Signal signal)
        {
            signal.returnToZero = this.returnToZero;
            signal.nonReturnToZero = this.nonReturnToZero;
            signal.ber = this.ber;
            signal.dataRate = this.dataRate;
            // Insertion loss is in dB, so it is subtracted from dBW power; 3 dB of loss halves the
            // power.
            signal.power = signal.power - this.insertionLoss;
            // RZ doubles the electrical bandwidth: a 1e9 bps rate gives 2e9 Hz with RZ and 1e9 Hz
            // with NRZ.
            if (this.returnToZero)
            {
                signal.electricalBandwidth = 2 * signal.dataRate;
            }
            else
            {
                signal.electricalBandwidth = signal.dataRate;
            }
            // The optical bandwidth is twice the electrical one, from the two sidebands.
            signal.modOpticalBandwidth = 2 * signal.electricalBandwidth;
            // This converts bandwidth to spectral width using c = 3e8 m/s: 1550 nm with 2e9 Hz
            // gives about 1.6e-11 m.
            signal.modSpecWidth = Math.Pow(signal.wavelength, 2) * signal.modOpticalBandwidth / 3.0e8;
            // The wider of the source width and the modulation width becomes the system spectral
            // width.
            if (signal.sourceSpecWidth >= signal.modSpecWidth)
            {
                signal.specWidth = signal.sourceSpecWidth;
            }
            else
            {
                signal.specWidth = signal.modSpecWidth;
            }
            signal.cost += this.cost;
            // The rise time is squared so that it adds in quadrature with the other components.
            signal.riseTimes += Math.Pow(this.riseTime, 2);
        }

        /// <summary>
        /// Returns an options pane associated with the ModulatorCustom component, to be used when the user adds
        /// or edits a modulator.
        /// </summary>
        /// <param name="associatedComponent">A reference to the ModulatorCustom this ModulatorCustomOptionPane is associated with.</param>
        /// <returns>The associated ModulatorCustomOptionPane.</returns>
        public override System.Windows.Forms.UserControl getOptionsPane(ref IComponent associatedComponent)
        {
            // The cast throws if the passed component is not a ModulatorCustom.
            ModulatorCustom temp = (ModulatorCustom)associatedComponent;
            return new ModulatorCustomOptionPane(ref temp);
        }
    }
}
