using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using MicrosoftResearch.Infer.Maths;

namespace FOSDET
{
    /// <summary>
    /// Handles the building, running, and storing of the fiber optic system being implemented.
    /// </summary>
    [Serializable]
    public class FOCSystem
    {
        private Signal signal;              //Signal that is manipulated by the system components.

        private Source source;              //The light source of the system
        private Modulator modulator;        //The system modulator
        private Detector detector;          //The system detector
        private List<OptionalComponent> optionalComponents;     //Other system components, such as fiber and amplifiers.

        /// <summary>
        /// System-defined Signal.
        /// </summary>
        public Signal Signal
        {
            get { return signal; }
            set { signal = value; }
        }
        
        /// <summary>
        /// Source of the system.
        /// </summary>
        public Source Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// Modulator of the system.
        /// </summary>
        public Modulator Modulator
        {
            get { return modulator; }
            set { modulator = value; }
        }

        /// <summary>
        /// Detector of the system
        /// </summary>
        public Detector Detector
        {
            get { return detector; }
            set { detector = value; }
        }

        /// <summary>
        /// List of OptionalComponents, such as fiber and amplifiers.
        /// </summary>
        public List<OptionalComponent> OptionalComponents
        {
            get { return optionalComponents; }
            set { optionalComponents = value; }
        }

        /// <summary>
        /// Initializes source to Laser 1, modulator to a custom modulator, detector to a custom APD,
        /// and optionalComponents to an empty list.
        /// </summary>
        public FOCSystem()
        {
            this.source = new Laser1();
            this.modulator = new ModulatorCustom();
            this.detector = new APDCustom();
            this.optionalComponents = new List<OptionalComponent>();
        }

        /// <summary>
        /// Sets the signal to a set of zeroes, and propagates the signal through all components.
        /// </summary>
        public void propagate()
        {
            // A fresh Signal each run keeps cost, rise times, noise and dispersion from piling up
            // across runs, since components add to these fields.
            this.signal = new Signal();

            // Order matters: the source sets wavelength and power, and the modulator needs the
            // wavelength to derive spectral width.
            source.propagate(ref this.signal);
            modulator.propagate(ref this.signal);
            // Responsivity and efficiency are set before the optional components because EDFA
            // noise reads signal.R and signal.neff.
            detector.calculateResponsivityAndNeff(ref this.signal);

            for (int i = 0; i < optionalComponents.Count; i++)
            {
                optionalComponents[i].propagate(ref this.signal);
            }

            // The detector runs last so its gain scales noise that the amplifiers have already
            // accumulated.
            detector.propagate(ref this.signal);

            // Power is stored in dBW, so 10^(power/10) turns it back into watts; e.g. -20 dBW
            // gives 0.01 W, and with R = 0.8 A/W the signal current squared is 6.4e-5 A^2.
            this.signal.snrReal = (Math.Pow((this.signal.R * Math.Pow(10, (this.signal.power / 10))), 2)) / (this.signal.sigma2Shot + this.signal.sigma2Thermal + this.signal.sigma2EDFA + this.signal.noise);
            try
            {
                // The minimum SNR comes from the target BER; ErfcInv throws for arguments outside
                // its range, and that is rethrown with a message the user can read.
                this.signal.snrMin = 8 * Math.Pow((MMath.ErfcInv(2 * this.signal.ber)), 2);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("signal.ber", "Current detector requires a BER between 0 and 1.");
            }
            // With electrical bandwidth 1e9 Hz the allowed broadening is 0.7 ns; a zero bandwidth
            // makes this infinite.
            this.signal.deltaPulseWidthMax = 0.7 / signal.electricalBandwidth;
            // Dispersion terms are in seconds, so they are squared here, while riseTimes is
            // already a sum of squares and is added as it is.
            this.signal.deltaPulseWidthActual = Math.Sqrt((Math.Pow(this.signal.interDispersion, 2)) + (Math.Pow(this.signal.intraDispersion, 2)) + (Math.Pow(this.signal.pmDispersion, 2)) +
                this.signal.riseTimes);
        }

        /// <summary>
        /// Moves a component up one spot in the system.
        /// </summary>
        /// <param name="index">The index of the component to move up by 1.</param>
        public void moveUp(int index)
        {
            // Index 0 is the first optional component, and the source and modulator are held
            // outside the list, so nothing can move ahead of them.
            if (index == 0)
            {
                MessageBox.Show("System components cannot be placed before 'Source' and 'Modulator'.", "Error");
            }
            else
            {
                OptionalComponent temp = optionalComponents[index - 1];
                optionalComponents[index - 1] = optionalComponents[index];
                optionalComponents[index] = temp;
            }
        }

        /// <summary>
        /// Moves a component down one spot in the system.
        /// </summary>
        /// <param name="index">The index of the component to move down by 1.</param>
        public void moveDown(int index)
        {
            // The last list entry is next to the detector, which is held apart from the list.
            if (index == optionalComponents.Count - 1)
            {
                MessageBox.Show("System components cannot be placed after 'Detector'.", "Error");
            }
            else
            {
                OptionalComponent temp = optionalComponents[index + 1];
                optionalComponents[index + 1] = optionalComponents[index];
                optionalComponents[index] = temp;
            }
        }

        /// <summary>
        /// Returns the OptionalComponent at the given index.
        /// </summary>
        /// <param name="index">The index of the desired OptionalComponent.</param>
        /// <returns>The OptionalComponent at the given index.</returns>
        public OptionalComponent getComponent(int index)
        {
            return optionalComponents[index];
        }

        /// <summary>
        /// Removes the OptionalComponent at the given index.
        /// </summary>
        /// <param name="index">The index of the OptionalComponent to remove.</param>
        public void removeComponent(int index)
        {
            optionalComponents.RemoveAt(index);
        }

        /// <summary>
        /// Adds an OptionalComponent at the given index.
        /// </summary>
        /// <param name="comp">The component to add to the system.</param>
        /// <param name="index">The index to insert the component.</param>
        public void addComponent(OptionalComponent comp, int index)
        {
            optionalComponents.Insert(index, comp);
        }

        /// <summary>
        /// Returns the name of the OptionalComponent at the given index.
        /// </summary>
        /// <param name="index">The index of the OptionalComponent whose name is desired.</param>
        /// <returns>The name of the OptionalComponent at the given index.</returns>
        public String getComponentName(int index)
        {
            return optionalComponents[index].Name;
        }

        /// <summary>
        /// Returns the description of the OptionalComponent at the given index.
        /// </summary>
        /// <param name="index">The index of the OptionalComponent whose description is desired.</param>
        /// <returns>The description of the OptionalComponent at the given index.</returns>
        public String getComponentDescription(int index)
        {
            return optionalComponents[index].Description;
        }
    }
    
}
