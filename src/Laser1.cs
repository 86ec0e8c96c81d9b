/*
 * Fixed 1.55 µm, 60 mW source that starts the chain by setting the signal's wavelength, spectral
 * width and power, and adding its cost.
 */
using System;

namespace FOSDET
{
    /// <summary>
    /// A GENERIC laser.
    /// </summary>
    [Serializable]
    internal class Laser1 : Source
    {
        const double lambda_ = 1.55e-6; //wavelength(m)
        const double level_ = 6.0e-2; //Watts
        const double dv_ = 1.0e6; //spectral width(Hz)
        const double cost_ = 2000;
        /// <summary>
        /// 10·log10(0.06) ≈ −12.2 dBW.
        /// </summary>
        static readonly double powerdB_ = 10 * Math.Log10(level_);
        /// <summary>
        /// Converts the frequency linewidth to wavelength width as λ²Δν/c, so (1.55e-6)² × 1e6 /
        /// 3e8 ≈ 8.0e-15 m.
        /// </summary>
        static readonly double dlambda_ = Math.Pow(lambda_, 2) * dv_ / 3.0e8;

        public override string Name
        {
            get { return "Laser 1"; }
            set { }
        }

        public override string Description
        {
            get
            {
                return "A generic laser.\r\n\r\n" +
                        "Wavelength (m) = " + lambda_ +
                        "\r\nPower (W) = " + level_ +
                        "\r\nSpectral Width (m) = " + dlambda_ +
                        "\r\nCost ($) = " + cost_;
            }
        }

        public override void propagate(ref Signal signal)
        {
            signal.wavelength = lambda_;
            signal.sourceSpecWidth = dlambda_;            
            // This overwrites rather than adds, and it contributes no rise time.
            signal.power = powerdB_;
            signal.cost += cost_;
        }
    }
}
