/*
 * Presents ten numeric settings of one APDCustom object as labelled text boxes, and writes each
 * edit back to that object as soon as its box loses focus. The constructor builds the controls,
 * keeps the object reference, and then copies every current value into its box. Each Leave handler
 * parses its box with Double.Parse. A value that parses is stored at once. Text that does not
 * parse brings up an error message and puts the object's stored value back in the box, so the box
 * and the object agree after every handler returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOSDET
{
/// <summary>
/// Each TextBox and Label pair below stands for one property of the associated component; the
/// property a box edits is fixed by its Leave handler, not by its name.
/// </summary>
public class APDCustomOptionPane : UserControl
{
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private TextBox minPowerTextBox;
  private Label minPowerLabel;
  private TextBox lambdaMinPowerTextBox;
  private Label lambdaMinPowerLabel;
  private TextBox specSheetBERTextBox;
  private Label specSheetBERLabel;
  private TextBox specSheetDataRateTextBox;
  private Label specSheetDataRateLabel;
  private TextBox neffTextBox;
  private Label neffLabel;
  private TextBox gainTextBox;
  private Label gainLabel;
  private TextBox darkITextBox;
  private Label darkILabel;
  private TextBox noiseFactorXTextBox;
  private Label noiseFactorXLabel;
  private TextBox riseTimeTextBox;
  private Label riseTimeLabel;
  private TextBox costTextBox;
  private Label costLabel;

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
      {
        components.Dispose();
      }
    base.Dispose(disposing);
  }

  #region Component Designer generated code

  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    this.minPowerTextBox = new System.Windows.Forms.TextBox();
    this.minPowerLabel = new System.Windows.Forms.Label();
    this.lambdaMinPowerTextBox = new System.Windows.Forms.TextBox();
    this.lambdaMinPowerLabel = new System.Windows.Forms.Label();
    this.specSheetBERTextBox = new System.Windows.Forms.TextBox();
    this.specSheetBERLabel = new System.Windows.Forms.Label();
    this.specSheetDataRateTextBox = new System.Windows.Forms.TextBox();
    this.specSheetDataRateLabel = new System.Windows.Forms.Label();
    this.neffTextBox = new System.Windows.Forms.TextBox();
    this.neffLabel = new System.Windows.Forms.Label();
    this.gainTextBox = new System.Windows.Forms.TextBox();
    this.gainLabel = new System.Windows.Forms.Label();
    this.darkITextBox = new System.Windows.Forms.TextBox();
    this.darkILabel = new System.Windows.Forms.Label();
    this.noiseFactorXTextBox = new System.Windows.Forms.TextBox();
    this.noiseFactorXLabel = new System.Windows.Forms.Label();
    this.riseTimeTextBox = new System.Windows.Forms.TextBox();
    this.riseTimeLabel = new System.Windows.Forms.Label();
    this.costTextBox = new System.Windows.Forms.TextBox();
    this.costLabel = new System.Windows.Forms.Label();
    this.SuspendLayout();
    // 
    // minPowerTextBox
    // 
    this.minPowerTextBox.Location = new System.Drawing.Point(215, 12);
    this.minPowerTextBox.Name = "minPowerTextBox";
    this.minPowerTextBox.Size = new System.Drawing.Size(100, 20);
    this.minPowerTextBox.TabIndex = 0;
    this.minPowerTextBox.Leave += new System.EventHandler(this.minPowerTextBox_Leave);
    // 
    // minPowerLabel
    // 
    this.minPowerLabel.AutoSize = true;
    this.minPowerLabel.Location = new System.Drawing.Point(54, 15);
    this.minPowerLabel.Name = "minPowerLabel";
    this.minPowerLabel.Size = new System.Drawing.Size(155, 13);
    this.minPowerLabel.TabIndex = 1;
    this.minPowerLabel.Text = "Minimum Detectable Power (W)";
    // 
    // lambdaMinPowerTextBox
    // 
    this.lambdaMinPowerTextBox.Location = new System.Drawing.Point(215, 47);
    this.lambdaMinPowerTextBox.Name = "lambdaMinPowerTextBox";
    this.lambdaMinPowerTextBox.Size = new System.Drawing.Size(100, 20);
    this.lambdaMinPowerTextBox.TabIndex = 2;
    this.lambdaMinPowerTextBox.Leave += new System.EventHandler(this.lambdaMinPowerTextBox_Leave);
    // 
    // lambdaMinPowerLabel
    // 
    this.lambdaMinPowerLabel.AutoSize = true;
    this.lambdaMinPowerLabel.Location = new System.Drawing.Point(16, 50);
    this.lambdaMinPowerLabel.Name = "lambdaMinPowerLabel";
    this.lambdaMinPowerLabel.Size = new System.Drawing.Size(193, 13);
    this.lambdaMinPowerLabel.TabIndex = 3;
    this.lambdaMinPowerLabel.Text = "Wavelength given with Min Power (m)";
    // 
    // specSheetBERTextBox
    // 
    this.specSheetBERTextBox.Location = new System.Drawing.Point(215, 82);
    this.specSheetBERTextBox.Name = "specSheetBERTextBox";
    this.specSheetBERTextBox.Size = new System.Drawing.Size(100, 20);
    this.specSheetBERTextBox.TabIndex = 4;
    this.specSheetBERTextBox.Leave += new System.EventHandler(this.specSheetBERTextBox_Leave);
    // 
    // specSheetBERLabel
    // 
    this.specSheetBERLabel.AutoSize = true;
    this.specSheetBERLabel.Location = new System.Drawing.Point(76, 85);
    this.specSheetBERLabel.Name = "specSheetBERLabel";
    this.specSheetBERLabel.Size = new System.Drawing.Size(133, 13);
    this.specSheetBERLabel.TabIndex = 5;
    this.specSheetBERLabel.Text = "BER given with Min Power";
    // 
    // specSheetDataRateTextBox
    // 
    this.specSheetDataRateTextBox.Location = new System.Drawing.Point(215, 117);
    this.specSheetDataRateTextBox.Name = "specSheetDataRateTextBox";
    this.specSheetDataRateTextBox.Size = new System.Drawing.Size(100, 20);
    this.specSheetDataRateTextBox.TabIndex = 6;
    this.specSheetDataRateTextBox.Leave += new System.EventHandler(this.specSheetDataRateTextBox_Leave);
    // 
    // specSheetDataRateLabel
    // 
    this.specSheetDataRateLabel.AutoSize = true;
    this.specSheetDataRateLabel.Location = new System.Drawing.Point(11, 120);
    this.specSheetDataRateLabel.Name = "specSheetDataRateLabel";
    this.specSheetDataRateLabel.Size = new System.Drawing.Size(198, 13);
    this.specSheetDataRateLabel.TabIndex = 7;
    this.specSheetDataRateLabel.Text = "Data Rate given with Min Power (bps)";
    // 
    // neffTextBox
    // 
    this.neffTextBox.Location = new System.Drawing.Point(215, 152);
    this.neffTextBox.Name = "neffTextBox";
    this.neffTextBox.Size = new System.Drawing.Size(100, 20);
    this.neffTextBox.TabIndex = 8;
    this.neffTextBox.Leave += new System.EventHandler(this.neffTextBox_Leave);
    // 
    // neffLabel
    // 
    this.neffLabel.AutoSize = true;
    this.neffLabel.Location = new System.Drawing.Point(108, 155);
    this.neffLabel.Name = "neffLabel";
    this.neffLabel.Size = new System.Drawing.Size(101, 13);
    this.neffLabel.TabIndex = 9;
    this.neffLabel.Text = "Quantum Efficiency";
    // 
    // gainTextBox
    // 
    this.gainTextBox.Location = new System.Drawing.Point(215, 187);
    this.gainTextBox.Name = "gainTextBox";
    this.gainTextBox.Size = new System.Drawing.Size(100, 20);
    this.gainTextBox.TabIndex = 10;
    this.gainTextBox.Leave += new System.EventHandler(this.gainTextBox_Leave);
    // 
    // gainLabel
    // 
    this.gainLabel.AutoSize = true;
    this.gainLabel.Location = new System.Drawing.Point(184, 190);
    this.gainLabel.Name = "gainLabel";
    this.gainLabel.Size = new System.Drawing.Size(25, 13);
    this.gainLabel.TabIndex = 11;
    this.gainLabel.Text = "Gain";
    // 
    // darkITextBox
    // 
    this.darkITextBox.Location = new System.Drawing.Point(215, 222);
    this.darkITextBox.Name = "darkITextBox";
    this.darkITextBox.Size = new System.Drawing.Size(100, 20);
    this.darkITextBox.TabIndex = 12;
    this.darkITextBox.Leave += new System.EventHandler(this.darkITextBox_Leave);
    // 
    // darkILabel
    // 
    this.darkILabel.AutoSize = true;
    this.darkILabel.Location = new System.Drawing.Point(119, 225);
    this.darkILabel.Name = "darkILabel";
    this.darkILabel.Size = new System.Drawing.Size(90, 13);
    this.darkILabel.TabIndex = 13;
    this.darkILabel.Text = "Dark Current (A)";
    // 
    // noiseFactorXTextBox
    // 
    this.noiseFactorXTextBox.Location = new System.Drawing.Point(215, 257);
    this.noiseFactorXTextBox.Name = "noiseFactorXTextBox";
    this.noiseFactorXTextBox.Size = new System.Drawing.Size(100, 20);
    this.noiseFactorXTextBox.TabIndex = 14;
    this.noiseFactorXTextBox.Leave += new System.EventHandler(this.noiseFactorXTextBox_Leave);
    // 
    // noiseFactorXLabel
    // 
    this.noiseFactorXLabel.AutoSize = true;
    this.noiseFactorXLabel.Location = new System.Drawing.Point(141, 260);
    this.noiseFactorXLabel.Name = "noiseFactorXLabel";
    this.noiseFactorXLabel.Size = new System.Drawing.Size(68, 13);
    this.noiseFactorXLabel.TabIndex = 15;
    this.noiseFactorXLabel.Text = "Noise Factor";
    // 
    // riseTimeTextBox
    // 
    this.riseTimeTextBox.Location = new System.Drawing.Point(215, 292);
    this.riseTimeTextBox.Name = "riseTimeTextBox";
    this.riseTimeTextBox.Size = new System.Drawing.Size(100, 20);
    this.riseTimeTextBox.TabIndex = 16;
    this.riseTimeTextBox.Leave += new System.EventHandler(this.riseTimeTextBox_Leave);
    // 
    // riseTimeLabel
    // 
    this.riseTimeLabel.AutoSize = true;
    this.riseTimeLabel.Location = new System.Drawing.Point(135, 295);
    this.riseTimeLabel.Name = "riseTimeLabel";
    this.riseTimeLabel.Size = new System.Drawing.Size(74, 13);
    this.riseTimeLabel.TabIndex = 17;
    this.riseTimeLabel.Text = "Rise Time (s)";
    // 
    // costTextBox
    // 
    this.costTextBox.Location = new System.Drawing.Point(215, 327);
    this.costTextBox.Name = "costTextBox";
    this.costTextBox.Size = new System.Drawing.Size(100, 20);
    this.costTextBox.TabIndex = 18;
    this.costTextBox.Leave += new System.EventHandler(this.costTextBox_Leave);
    // 
    // costLabel
    // 
    this.costLabel.AutoSize = true;
    this.costLabel.Location = new System.Drawing.Point(162, 330);
    this.costLabel.Name = "costLabel";
    this.costLabel.Size = new System.Drawing.Size(47, 13);
    this.costLabel.TabIndex = 19;
    this.costLabel.Text = "Cost ($)";
    // 
    // APDCustomOptionPane
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.minPowerLabel);
    this.Controls.Add(this.minPowerTextBox);
    this.Controls.Add(this.lambdaMinPowerLabel);
    this.Controls.Add(this.lambdaMinPowerTextBox);
    this.Controls.Add(this.specSheetBERLabel);
    this.Controls.Add(this.specSheetBERTextBox);
    this.Controls.Add(this.specSheetDataRateLabel);
    this.Controls.Add(this.specSheetDataRateTextBox);
    this.Controls.Add(this.neffLabel);
    this.Controls.Add(this.neffTextBox);
    this.Controls.Add(this.gainLabel);
    this.Controls.Add(this.gainTextBox);
    this.Controls.Add(this.darkILabel);
    this.Controls.Add(this.darkITextBox);
    this.Controls.Add(this.noiseFactorXLabel);
    this.Controls.Add(this.noiseFactorXTextBox);
    this.Controls.Add(this.riseTimeLabel);
    this.Controls.Add(this.riseTimeTextBox);
    this.Controls.Add(this.costLabel);
    this.Controls.Add(this.costTextBox);
    this.Name = "APDCustomOptionPane";
    this.Size = new System.Drawing.Size(318, 362);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion
  /// <summary>
  /// Target of every edit; set once in the constructor and read by initialize and all ten Leave
  /// handlers.
  /// </summary>
  APDCustom associatedComponent;

  /**
   * Constructor.
   */
  public APDCustomOptionPane(ref APDCustom associatedComponent)
  {
    // Must run first: the text boxes are null until InitializeComponent creates them, and
    // initialize writes into them.
    InitializeComponent();
    this.associatedComponent = associatedComponent;
    // Runs after the field is set because it reads every value from associatedComponent.
    initialize();
  }

  /**
   * Initialize values of text boxes.
   */
  private void initialize()
  {
    // ToString and Double.Parse both use the current culture, so the text shown here is in the
    // form the Leave handlers parse.
    minPowerTextBox.Text = associatedComponent.MinPower.ToString();
    lambdaMinPowerTextBox.Text = associatedComponent.LambdaMinPower.ToString();
    specSheetBERTextBox.Text = associatedComponent.SpecSheetBER.ToString();
    specSheetDataRateTextBox.Text = associatedComponent.SpecSheetDataRate.ToString();
    neffTextBox.Text = associatedComponent.Neff.ToString();
    gainTextBox.Text = associatedComponent.Gain.ToString();
    darkITextBox.Text = associatedComponent.DarkI.ToString();
    noiseFactorXTextBox.Text = associatedComponent.NoiseFactorX.ToString();
    riseTimeTextBox.Text = associatedComponent.RiseTime.ToString();
    costTextBox.Text = associatedComponent.Cost.ToString();
  }

  /// <summary>
  /// Fires when focus moves off the box, for example by Tab or a click elsewhere, not on each
  /// keystroke.
  /// </summary>
  private void minPowerTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      // There is no range check here: any parseable text, such as "-3" or "1e-9", is passed to the
      // property as typed.
      associatedComponent.MinPower = Double.Parse(minPowerTextBox.Text);
    }
    catch(FormatException)
    {
      // Reached for empty or non-numeric text such as "abc"; the box is then reset to the last
      // stored value, for example back to "1E-09" if that was MinPower.
      MessageBox.Show("Please enter a number.", "ERROR");
      minPowerTextBox.Text = associatedComponent.MinPower.ToString();
    }
  }

  private void lambdaMinPowerTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.LambdaMinPower = Double.Parse(lambdaMinPowerTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      lambdaMinPowerTextBox.Text = associatedComponent.LambdaMinPower.ToString();
    }
  }

  /// <summary>
  /// Same parse-or-revert pattern as minPowerTextBox_Leave, applied to SpecSheetBER.
  /// </summary>
  private void specSheetBERTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.SpecSheetBER = Double.Parse(specSheetBERTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      specSheetBERTextBox.Text = associatedComponent.SpecSheetBER.ToString();
    }
  }

  private void specSheetDataRateTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.SpecSheetDataRate = Double.Parse(specSheetDataRateTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      specSheetDataRateTextBox.Text = associatedComponent.SpecSheetDataRate.ToString();
    }
  }

  /// <summary>
  /// Same parse-or-revert pattern, applied to Neff; a rejected entry leaves Neff as it was.
  /// </summary>
  private void neffTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.Neff = Double.Parse(neffTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      neffTextBox.Text = associatedComponent.Neff.ToString();
    }
  }

  private void gainTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.Gain = Double.Parse(gainTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      gainTextBox.Text = associatedComponent.Gain.ToString();
    }
  }

  private void darkITextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.DarkI = Double.Parse(darkITextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      darkITextBox.Text = associatedComponent.DarkI.ToString();
    }
  }

  /// <summary>
  /// Same parse-or-revert pattern, applied to NoiseFactorX.
  /// </summary>
  private void noiseFactorXTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.NoiseFactorX = Double.Parse(noiseFactorXTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      noiseFactorXTextBox.Text = associatedComponent.NoiseFactorX.ToString();
    }
  }

  private void riseTimeTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.RiseTime = Double.Parse(riseTimeTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      riseTimeTextBox.Text = associatedComponent.RiseTime.ToString();
    }
  }

  /// <summary>
  /// Last of the ten handlers; like the rest, a rejected entry leaves Cost unchanged.
  /// </summary>
  private void costTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.Cost = Double.Parse(costTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      costTextBox.Text = associatedComponent.Cost.ToString();
    }
  }
}
}
