/*
 * Models a fixed-spec erbium amplifier stage placed among the optional components. Its propagate
 * adds a fixed polarization-dispersion term and scales the noise terms the signal already carries.
 * It then adds its own amplified-noise variance, computed from the input power, responsivity and
 * quantum efficiency that the detector wrote earlier. It raises power by the dB gain, capped at
 * the saturation level, and adds its cost.
 */
using System;
using System.Windows.Forms;

namespace FOSDET
{
    /// <summary>
    /// A generic EDFA.
    /// </summary>
    [Serializable]
    class EDFA1 : Amplifier
    {
        const double dPMD = 5.0e-13;        //PMD
        /// <summary>
        /// The linear gain is built from the const gdB, so the order of declaration does not
        /// matter: 23 dB gives g = 10^2.3 ≈ 199.5.
        /// </summary>
        static readonly double g = Math.Pow(10.0, gdB / 10.0);       //coversion dB to ratio
        const double gdB = 23.0;
        const double pSatdBm = 17.0;
        const double nF = 4.0;          //noise figure after 4dB or less line loss
        const double cost = 1500;

        public override string Name
        {
            get { return "EDFA 1"; }
            set { }
        }

        public override string Description
        {
            get
            {
                return "A generic erbium-doped fiber amplifier.\r\n\r\n" +
                    "Dpmd (s) = " + dPMD +
                    "\r\nGain (dB) = " + gdB +
                    "\r\nSaturation Power (dBm) = " + pSatdBm +
                    "\r\nNoise Figure = " + nF +
                    "\r\nCost ($) = " + cost;
            }
        }

        public override void propagate(ref Signal signal)
        {
            double R = signal.R;
            
            signal.pmDispersion = signal.pmDispersion + dPMD;

            // Variance is in A^2, so amplitude gain g enters squared.
            signal.sigma2EDFA = signal.sigma2EDFA * Math.Pow(g, 2);        
            signal.noise = signal.noise * g;
            
            double neff = signal.neff;
            // neff comes from the signal, so a zero quantum efficiency makes NF infinite.
            double NF = nF / (2 * neff);
            // This uses the input power, because signal.power is only raised further down.
            double sigma2EDFAdelta = 4 * Math.Pow((R), 2) * Math.Pow(g, 2) * (Math.Pow(10, ((signal.power) / 10)))
                * NF * (6.626e-34) * (3e8) * (signal.electricalBandwidth) / (signal.wavelength);
            signal.sigma2EDFA = signal.sigma2EDFA + sigma2EDFAdelta;

            double newPower = signal.power + gdB;
            // Turns 17 dBm into 10^1.7 × 0.001 ≈ 0.0501 W, which is ≈ −13 dBW, the same unit as
            // signal.power.
            double pSatW = Math.Pow(10, pSatdBm / 10) * 0.001;
            double pSatCutoff = 10 * Math.Log10(pSatW);
            // For example, −30 dBW in + 23 dB = −7 dBW, which exceeds −13 dBW, so the power is
            // clamped and a blocking warning box is shown.
            if (newPower <= pSatCutoff)
            {
                signal.power = newPower;
            }
            else
            {
                signal.power = pSatCutoff;
                MessageBox.Show("The signal has been saturated by EDFA1.", "WARNING");
            }

            signal.cost += cost;
        }
    }
}
