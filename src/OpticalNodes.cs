/*
 * Optional chain components: two abstract groupings under OptionalComponent and one concrete
 * member of each, DCM1 and Coupler1. Each concrete class has a fixed name, a description built
 * from its constants, and a propagate method that updates the shared Signal in place. That method
 * subtracts the component's loss in dB from power, scales noise and sigma2EDFA by the matching
 * linear factor, and adds the component's cost.
 */
using System;
using System.Windows.Forms;

namespace FOSDET
{
  /**
    * A generic dispersion compensator module.
    * 
    * Optional Component
    */
  [Serializable()]
  public abstract class DispersionCompensator : OptionalComponent
  {
    //------------------------------------------------------------------------
    protected DispersionCompensator()
      : base() {}
  }

  /**
    * A generic coupler.
    * 
    * Optional Component
    */
  [Serializable()]
  public abstract class Coupler : OptionalComponent
  {
    //------------------------------------------------------------------------
    protected Coupler()
      : base() {}
  }

  /**
   * Generic dispersion compensating module.
   */
  [Serializable()]
  class DCM1 : DispersionCompensator
  {
    //data
    const double dDCM = 0.5;			//Dispersion of DCM in s/m.
    const double insertionLoss = 7.5;		//Insertion loss of DCM in dB.
    const double dPMD = 3E-13;			//Polarization-mode dispersion in s.
    const double cost = 1500;		//Cost of DCM in dollars.

    /// <summary>
    /// The setter discards its value, so the name is always "DCM 1".
    /// </summary>
    public override string Name
    {
      get
      {
        return "DCM 1";
      }
      set
      {
      }
    }
    /**
     * Get string with description.
     */
    public override string Description
    {
      get
      {
        // The description is built from the class constants, so changing a constant changes both
        // the behaviour and the text shown.
        return "A generic dispersion compensator module.\r\n\r\n" +
          "Ddcm (s/m) = " + dDCM.ToString() + "\r\n" +
          "Insertion Loss (dB) = " + insertionLoss.ToString() + "\r\n" +
          "Dpmd (s) = " + dPMD.ToString() + "\r\n" +
          "Cost ($) = " + cost.ToString();
      }
    }

    /**
     * Propagation function.
     */
    public override void propagate(ref Signal signal)
    {
      // The dispersion removed scales with spectral width: for example, a width of 2 lowers
      // intraDispersion by 0.5 × 2 = 1. The 7.5 dB loss is subtracted from power directly. Noise
      // is multiplied by the linear factor 10^(-0.75) ≈ 0.178, and sigma2EDFA by its square, about
      // 0.0316.
      signal.intraDispersion -= dDCM * signal.specWidth;
      signal.power -= insertionLoss;
      signal.sigma2EDFA *= Math.Pow(Math.Pow(10,-insertionLoss / 10), 2);
      signal.noise *= Math.Pow(10,-insertionLoss / 10);
      signal.pmDispersion += dPMD;
      signal.cost += cost;
    }
  }

  /**
   * Generic coupler.
   */
  [Serializable()]
  class Coupler1 : Coupler
  {
    const double couplingLoss = 0.5;  //Coupling loss in dB.
    const double cost = 30;

    /// <summary>
    /// Like DCM1, the setter ignores its value, so the name is always "Coupler 1".
    /// </summary>
    public override string Name
    {
      get
      {
        return "Coupler 1";
      }
      set
      {
      }
    }
    public override string Description
    {
      get
      {
        return "A generic coupler.\r\n\r\n" +
          "Coupling Loss (dB) = " + couplingLoss.ToString() + "\r\n" +
          "Cost ($) = " + cost.ToString();
      }
    }
    
    /**
     * Constructor.
     */
    public Coupler1()
      : base() {}

    /**
     * Propagation function.
     */
    public override void propagate(ref Signal signal)
    {
      // The 0.5 dB loss gives the linear factor 10^(-0.05) ≈ 0.891, which is applied to noise. Its
      // square, about 0.794, is applied to sigma2EDFA. Power drops by 0.5 in its dB terms.
      signal.power -= couplingLoss;
      signal.sigma2EDFA *= Math.Pow(Math.Pow(10,-couplingLoss / 10), 2);
      signal.noise *= Math.Pow(10,-couplingLoss / 10);
      signal.cost += cost;
    }
  }
}
