namespace FOSDET
{
    [System.Serializable]
    public class EDFACustom : Amplifier
    {
        /// <summary>
        /// User input for polarization mode dispersion [s]
        /// </summary>
        private double dPMD;

        /// <summary>
        /// User input for gain [dB]
        /// </summary>
        private double gdb;

        /// <summary>
        /// User input for saturation power [dBm]
        /// </summary>
        private double pSatdBm;

        /// <summary>
        /// User input for noise figure [dB]
        /// </summary>
        private double nf;

        /// <summary>
        /// User input for rise time [s]
        /// </summary>
        private double riseTime;

        /// <summary>
        /// User input for cost in dollars
        /// </summary>
        private double cost;

        /// <summary>
        /// User controlled name of this instance of the EDFA
        /// </summary>
        private string name;

        /// <summary>
        /// Polarization mode dispersion [s]
        /// </summary>
        public double Dpmd
        {
            get { return dPMD; }
            set
            {
                /* No limits on this parameter. */
                dPMD = value;
            }
        }

        /// <summary>
        /// Gain of the amplifier in dB
        /// </summary>
        public double Gdb
        {
            get { return gdb; }
            set
            {
                /* No limits on this parameter. */
                gdb = value;
            }
        }

        /// <summary>
        /// Saturation power of the amplifier in dBm.
        /// </summary>
        public double PsatdBm
        {
            get { return pSatdBm; }
            set { pSatdBm = value; }
        }

        /// <summary>
        /// Noise figure of the amplifier in dB.
        /// </summary>
        public double NF
        {
            get { return nf; }
            set { nf = value; }
        }

        /// <summary>
        /// Amplifier rise time (s) of the amplifier.
        /// </summary>
        public double RiseTime
        {
            get { return riseTime; }
            set { riseTime = value; }
        }

        public double Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        public override string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Provides a brief description of this amplifier and its parameters.</summary>
        public override string Description
        {
            get { return
                    "A generic erbium-doped fiber amplifier.\r\n\r\n" +
                    "Dpmd (s) = " + dPMD + "\r\n" +
                    "Gain (dB) = " + gdb + "\r\n" +
                    "Saturation Power (dBm) = " + pSatdBm + "\r\n" +
                    "Noise Figure = " + nf + "\r\n" +
                    "Rise Time (s) = " + riseTime + "\r\n" +
                    "Cost ($) = " + cost;
            }
        }

        /// <summary>Default constructor, sets the amplifier name and default values for DPMD, gain, psat, nf, rise time and cost.</summary>
        public EDFACustom()
        {
            // With these defaults the gain is 1 (0 dB), which leaves power and noise unscaled. The
            // 0 dBm limit is -30 dBW, so any signal above that level is clipped.
            dPMD = 0;
            gdb = 0;
            pSatdBm = 0;
            nf = 0;
            riseTime = 0;
            cost = 0;
            name = "Custom EDFA";
        }

        /// <summary>Propagate the input signal through the generic EDFA.</summary>
        /// <param name="signal"></param>
        public override void propagate(ref Signal signal)
        {
            double R = signal.R;

            // Linear power gain from dB. For example, 10 dB gives 10 and 0 dB gives 1.
            double Gr = System.Math.Pow(10, gdb / 10);  // Gain of the amplifier.

            // PMD from each amplifier is simply added to the signal's running total.
            signal.pmDispersion += dPMD;
            // sigma2EDFA is a variance, so noise already on the signal scales with the square of
            // the linear gain. This must happen before sigma2EDFAdelta is added, or the new noise
            // would be amplified too.
            signal.sigma2EDFA *= System.Math.Pow(Gr, 2);
            signal.noise *= Gr;

            double neff = signal.neff;
            // A neff of zero makes this term infinite. That infinity then carries through into
            // sigma2EDFA.
            double scaledNF = nf / (2 * neff);
            // signal.power is in dBW, so 10^(power/10) turns it into watts. The constants are
            // Planck's constant and the speed of light, which give the photon energy
            // hc/wavelength.
            double sigma2EDFAdelta = 4 * System.Math.Pow(R, 2) * System.Math.Pow(Gr, 2) * System.Math.Pow(10, signal.power / 10)
                        * scaledNF * 6.626e-34 * 3e8 * signal.electricalBandwidth / signal.wavelength;

            signal.sigma2EDFA += sigma2EDFAdelta;

            double newPower = signal.power + gdb;  // Add the gain to the current signal level.

            // pSatdBm is converted to dBW so it can be compared with signal.power, which is
            // handled in dBW here. For example, 20 dBm gives 0.1 W, which is -10 dBW.
            double psat_W = System.Math.Pow(10, pSatdBm / 10) * 0.001;  // Saturation power limit in W.
            double psat_dBW = 10 * System.Math.Log10(psat_W);            // Saturation power limit in dBW.

            // A level exactly at the limit passes unchanged. Anything above it is clipped, and the
            // warning box appears on every propagation that saturates.
            if (newPower <= psat_dBW)     // Check if we run into saturation problems.
                signal.power = newPower;
            else
            {
                signal.power = psat_dBW;  // Trim signal power to the saturation limit.
                System.Windows.Forms.MessageBox.Show("The signal has been saturated by " + name + ".", "WARNING");
            }

            // The accumulator holds a sum of squared rise times, not the rise times themselves.
            signal.riseTimes += System.Math.Pow(riseTime, 2);

            signal.cost += cost;
        }

        public override System.Windows.Forms.UserControl getOptionsPane(ref IComponent associatedComponent)
        {
            // Throws InvalidCastException if the component is not an EDFACustom.
            EDFACustom amplifier = (EDFACustom)associatedComponent;
            return new EDFACustomOptionPane(ref amplifier);
        }
    }
}
