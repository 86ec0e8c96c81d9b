using System;
using MicrosoftResearch.Infer;
using MicrosoftResearch.Infer.Maths;

namespace FOSDET
{
    /// <summary>
    /// Creates a Detector out of the parameters set by the user via APDCustomOptionPane.
    /// </summary>
    [Serializable]
    public class APDCustom : Detector
    {
        private double minPower;               //Minimum detectable power, in watts
        private double lambdaMinPower;         //Wavelength the minimum power is observed at, in meters
        private double specSheetBER;           //Bit Error Rate the minimum power is observed at, in bits per second
        private double specSheetDataRate;      //Data Rate the minimum power is observed at, in bits per second
        private double gain;                   //Gain of the detector
        private double darkI;                  //Dark Current of the detector, in Amps
        private double noiseFactorX;           //Noise Factor of the detector, unitless
        private double riseTime;               //Rise Time of the detector, in seconds
        private double cost;                   //Cost of the detector, in US dollars
        private String name;                   //Name of the detector

        /// <summary>
        /// Minimum detectable power, in watts.
        /// </summary>
        public double MinPower
        {
            get { return minPower; }
            set { minPower = value; }
        }

        /// <summary>
        /// Wavelength the minimum power is observed at, in meters
        /// </summary>
        public double LambdaMinPower
        {
            get { return lambdaMinPower; }
            set { lambdaMinPower = value; }
        }

        /// <summary>
        /// Bit Error Rate the minimum power is observed at, in bits per second
        /// </summary>
        public double SpecSheetBER
        {
            get { return specSheetBER; }
            set { specSheetBER = value; }
        }

        /// <summary>
        /// Data Rate the minimum power is observed at, in bits per second
        /// </summary>
        public double SpecSheetDataRate
        {
            get { return specSheetDataRate; }
            set { specSheetDataRate = value; }
        }

        /// <summary>
        /// Quantum Efficiency of the detector, unitless
        /// </summary>
        public double Neff
        {
            get { return neff; }
            set { neff = value; }
        }

        /// <summary>
        /// Gain of the detector
        /// </summary>
        public double Gain
        {
            get { return gain; }
            set { gain = value; }
        }

        /// <summary>
        /// Noise Factor of the detector, unitless
        /// </summary>
        public double NoiseFactorX
        {
            get { return noiseFactorX; }
            set { noiseFactorX = value; }
        }

        /// <summary>
        /// Dark Current of the detector, in Amps
        /// </summary>
        public double DarkI
        {
            get { return darkI; }
            set { darkI = value; }
        }

        /// <summary>
        /// Rise Time of the detector, in seconds
        /// </summary>
        public double RiseTime
        {
            get { return riseTime; }
            set { riseTime = value; }
        }

        /// <summary>
        /// Cost of the detector, in US dollars
        /// </summary>
        public double Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        /// <summary>
        /// Name of the detector.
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
        /// A description of the detector.
        /// </summary>
        public override string Description
        {
            get
            {
                return "A customizable avalanche photodiode.\r\n\r\n" +
                    "Minimum Detectable Power (W) = " + this.minPower +
                    "\r\nWavelength given with Min Power (m) = " + this.lambdaMinPower +
                    "\r\nBER given with Min Power (bps) = " + this.specSheetBER +
                    "\r\nData Rate given with Min Power (bps) = " + this.specSheetDataRate +
                    "\r\nQuantum Efficiency = " + this.neff +
                    "\r\nGain = " + this.gain +
                    "\r\nDark Current (A) = " + this.darkI +
                    "\r\nNoise Factor = " + this.noiseFactorX +
                    "\r\nRise Time (s) = " + this.riseTime +
                    "\r\nCost ($) = " + this.cost;
            }
        }

        /// <summary>
        /// Sets variables to 0, gain to 1, and name to Custom APD.
        /// </summary>
        public APDCustom()
        {
            this.minPower = 0;
            this.lambdaMinPower = 0;
            this.specSheetBER = 0;
            this.specSheetDataRate = 0;
            this.neff = 0;
            // The gain defaults to 1, so that by default the detector neither amplifies nor scales
            // noise.
            this.gain = 1;
            this.darkI = 0;
            this.noiseFactorX = 0;
            this.riseTime = 0;
            this.cost = 0;
            this.name = "Custom APD";
        }

        /// <summary>
        /// Computes the noise, riseTime, and optical power lost through gain, and adjusts the Signal accordingly. This includes
        /// adding the cost.
        /// </summary>
        /// <param name="signal">The 'current' signal, as modified by all previous system components.</param>
        public override void propagate(ref Signal signal)
        {
            // The excess-noise factor is gain^x; with gain 10 and x 0.5 it is about 3.16.
            double gainFactor = Math.Pow(this.gain, noiseFactorX);
            double R = signal.R;
            double powerWatts = Math.Pow(10, signal.power / 10);

            double snrMindelta = 0;
            try
            {
                // This uses the spec-sheet BER rather than the signal's BER, and a value outside
                // the valid range is reported to the user.
                snrMindelta = 8 * Math.Pow((MMath.ErfcInv(2 * specSheetBER)), 2);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("signal.ber", "Current detector requires a BER between 0 and 1.");
            }

            // Responsivity at the spec-sheet wavelength is neff*q*lambda/(h*c), with h*c =
            // 1.9878e-25 J m.
            double Rspec = (this.neff * 1.60e-19 * this.lambdaMinPower) / 1.9878e-25;
            // Thermal noise is worked back from the spec-sheet minimum power: the noise that
            // yields the minimum SNR, less the shot noise at that power.
            double sigma2TherDeltaNum = Math.Pow((Rspec * this.gain * this.minPower), 2) / (snrMindelta * this.specSheetDataRate)
                                        - 3.2e-19 * (Rspec * this.minPower + this.darkI) * Math.Pow(this.gain, 2) * gainFactor;

            // This reads signal.R, so calculateResponsivityAndNeff must run earlier in the same
            // propagation.
            signal.sigma2Shot = 3.2e-19 * (R * powerWatts + this.darkI) * this.specSheetDataRate * Math.Pow(this.gain, 2) * gainFactor;
            signal.sigma2Thermal = sigma2TherDeltaNum * this.specSheetDataRate;
            // Detector gain in dBW: a gain of 10 adds 10 dB.
            signal.power = 10 * Math.Log10(this.gain * powerWatts);
            // Noise carried in from earlier stages is scaled by the detector gain, in the same way
            // as at an EDFA.
            signal.sigma2EDFA =  signal.sigma2EDFA * Math.Pow(this.gain, 2);
            signal.noise = signal.noise * this.gain;
            signal.riseTimes += Math.Pow(this.riseTime, 2);
            signal.cost += this.cost;
        }

        /// <summary>
        /// Returns an options pane associated with the APDCustom component, to be used when the user adds
        /// or edits a detector.
        /// </summary>
        /// <param name="associatedComponent">A reference to the APDCustom this APDCustomOptionPane is associated with.</param>
        /// <returns>The associated APDCustomOptionPane.</returns>
        public override System.Windows.Forms.UserControl getOptionsPane(ref IComponent associatedComponent)
        {
            // The cast throws if the passed component is not an APDCustom.
            APDCustom temp = (APDCustom)associatedComponent;
            return new APDCustomOptionPane(ref temp);
        }
    }
}
