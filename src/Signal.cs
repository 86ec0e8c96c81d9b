using System;

namespace FOSDET
{
    /// <summary>
    /// The signal that is passed through and modified by each system component.
    /// </summary>
    [Serializable]
    public class Signal
    {
        public double sourceSpecWidth;          //Spectral width of the source, in meters
        public double wavelength;               //Wavelength, in meters
        public double ber;                      //Bit Error Rate
        public double dataRate;                 //Data Rate, in bits per second
        public bool nonReturnToZero;            //Non-Return to Zero
        public bool returnToZero;               //Return to Zero
        public double electricalBandwidth;      //Electrical Bandwidth, in Hz
        public double modOpticalBandwidth;      //Modulated Optical Bandwidth, in Hz
        public double modSpecWidth;             //Modulation Spectral Width, in meters
        public double specWidth;                //System Spectral Width, in meters
        /// <summary>
        /// Power is in dBW, so components add or subtract dB values to it rather than multiplying.
        /// </summary>
        public double power;                    //Power, in dBW
        public double sigma2EDFA;               //EDFA noise, in A^2
        public double noise;                    //Noise, in A^2
        public double interDispersion;          //Intermodal Dispersion, in seconds
        public double intraDispersion;          //Material Dispersion, in seconds
        public double pmDispersion;             //Polarization Dispersion, in seconds
        /// <summary>
        /// Kept squared so each component can add its own rise time squared; the square root is
        /// taken once, at the end of the run.
        /// </summary>
        public double riseTimes;                //Sum of squared rise times, in s^2
        public double cost;                     //Collective cost, in US dollars
        public bool saturatedEDFA;              //Whether an EDFA has been saturated
        public double neff;                     //Detector Quantum Efficiency
        public double R;                        //Detector Responsivity, in A/W
        public double sigma2Shot;               //Shot noise, in A^2
        public double sigma2Thermal;            //Thermal noise, in A^2
        public double snrMin;                   //Minimum SNR
        public double snrReal;                  //Actual system SNR
        public double deltaPulseWidthMax;       //Maximum pulse width increase, in seconds
        public double deltaPulseWidthActual;    //Actual pulse width increase, in seconds

        /// <summary>
        /// Sets all values to zero, and the signal to Non-Return to Zero.
        /// </summary>
        public Signal()
        {
            // All fields start at zero so that additive fields such as cost, riseTimes and noise
            // begin at nothing; propagate relies on this.
            this.sourceSpecWidth = 0;
            this.wavelength = 0;
            this.ber = 0;
            this.dataRate = 0;
            // NRZ is the default; the modulator later overwrites both flags.
            this.nonReturnToZero = true;
            this.returnToZero = false;
            this.electricalBandwidth = 0;
            this.modOpticalBandwidth = 0;
            this.modSpecWidth = 0;
            this.specWidth = 0;
            this.power = 0;
            this.sigma2EDFA = 0;
            this.noise = 0;
            this.interDispersion = 0;
            this.intraDispersion = 0;
            this.pmDispersion = 0;
            this.riseTimes = 0;
            this.neff = 0;
            this.R = 0;
            this.sigma2Shot = 0;
            this.sigma2Thermal = 0;
            this.snrMin = 0;
            this.snrReal = 0;
            this.deltaPulseWidthMax = 0;
            this.deltaPulseWidthActual = 0;
            this.cost = 0;
        }

        /// <summary>
        /// A report of the signal and the calculated system specs.
        /// </summary>
        /// <returns>The report text.</returns>
        public override string ToString()
        {
            // Labels give units; BER is labelled bps even though it is a ratio.
            return "**Signal Specs**\r\n\r\n" +
                "NRZ = " + this.nonReturnToZero +
                "\r\nRZ = " + this.returnToZero +
                "\r\nWavelength (m) = " + this.wavelength +
                "\r\nBER (bps) = " + this.ber +
                "\r\nData Rate (bps) = " + this.dataRate +
                "\r\nSource Spectral Width (m) = " + this.sourceSpecWidth +
                "\r\n\r\n**Calculated System Specs**\r\n\r\n" +
                "Electrical Bandwidth (Hz) = " + this.electricalBandwidth +
                "\r\nModulated Optical Bandwidth (Hz) = " + this.modOpticalBandwidth +
                "\r\nModulation Spectral Width (m) =" + this.modSpecWidth +
                "\r\nSystem Spectral Width (m) = " + this.specWidth +
                "\r\n\r\n**Dispersion Effects**\r\n\r\n" +
                "Intermodal Dispersion (s) = " + this.interDispersion +
                "\r\nMaterial Dispersion (s) = " + this.intraDispersion +
                "\r\nPolarization Dispersion (s) = " + this.pmDispersion +
                "\r\nRise Times (s^2) = " + this.riseTimes +
                "\r\nMaximum Pulse Width Increase (s) = " + this.deltaPulseWidthMax +
                "\r\nActual Pulse Width Increase (s) = " + this.deltaPulseWidthActual +
                "\r\n\r\n**SNR**\r\n\r\n" +
                "Detector Quantum Efficiency = " + this.neff +
                "\r\nDetector Responsivity (A/W) = " + this.R +
                "\r\nPin (dBW) = " + this.power +
                "\r\nEDFA Noise (A^2) = " + this.sigma2EDFA +
                "\r\nNoise (A^2) = " + this.noise +
                "\r\nMinimum SNR = " + this.snrMin +
                "\r\nActual System SNR = " + this.snrReal +
                "\r\n\r\nCost ($) = " + this.cost;
        }
    }
}
