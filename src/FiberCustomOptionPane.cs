/*
 * User control that edits one FiberCustom's length, dispersion, attenuation and cost values. The
 * constructor stores the component and copies each property into its text box. Each box's Leave
 * handler then parses the text and writes it straight back to the component, so a change takes
 * effect when focus leaves the box, with no separate apply step. When the text is not a number,
 * the handler shows a message and puts the component's current value back into the box, so box and
 * component match again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOSDET
{
public class FiberCustomOptionPane : UserControl
{
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private TextBox dpmdTextBox;
  private TextBox dintraTextBox;
  private TextBox lengthTextBox;
  private TextBox dinterTextBox;
  private TextBox alphaTextBox;
  private Label lengthLabel;
  private Label dinterLabel;
  private Label dintraLabel;
  private Label dpmdLabel;
  private Label alphaLabel;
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
    this.dpmdTextBox = new System.Windows.Forms.TextBox();
    this.dintraTextBox = new System.Windows.Forms.TextBox();
    this.lengthTextBox = new System.Windows.Forms.TextBox();
    this.dinterTextBox = new System.Windows.Forms.TextBox();
    this.alphaTextBox = new System.Windows.Forms.TextBox();
    this.lengthLabel = new System.Windows.Forms.Label();
    this.dinterLabel = new System.Windows.Forms.Label();
    this.dintraLabel = new System.Windows.Forms.Label();
    this.dpmdLabel = new System.Windows.Forms.Label();
    this.alphaLabel = new System.Windows.Forms.Label();
    this.costTextBox = new System.Windows.Forms.TextBox();
    this.costLabel = new System.Windows.Forms.Label();
    this.SuspendLayout();
    // 
    // dpmdTextBox
    // 
    this.dpmdTextBox.Location = new System.Drawing.Point(179, 117);
    this.dpmdTextBox.Name = "dpmdTextBox";
    this.dpmdTextBox.Size = new System.Drawing.Size(100, 20);
    this.dpmdTextBox.TabIndex = 0;
    this.dpmdTextBox.Leave += new System.EventHandler(this.dpmdTextBox_Leave);
    // 
    // dintraTextBox
    // 
    this.dintraTextBox.Location = new System.Drawing.Point(179, 82);
    this.dintraTextBox.Name = "dintraTextBox";
    this.dintraTextBox.Size = new System.Drawing.Size(100, 20);
    this.dintraTextBox.TabIndex = 1;
    this.dintraTextBox.Leave += new System.EventHandler(this.dintraTextBox_Leave);
    // 
    // lengthTextBox
    // 
    this.lengthTextBox.Location = new System.Drawing.Point(179, 12);
    this.lengthTextBox.Name = "lengthTextBox";
    this.lengthTextBox.Size = new System.Drawing.Size(100, 20);
    this.lengthTextBox.TabIndex = 2;
    this.lengthTextBox.Leave += new System.EventHandler(this.lengthTextBox_Leave);
    // 
    // dinterTextBox
    // 
    this.dinterTextBox.Location = new System.Drawing.Point(179, 48);
    this.dinterTextBox.Name = "dinterTextBox";
    this.dinterTextBox.Size = new System.Drawing.Size(100, 20);
    this.dinterTextBox.TabIndex = 3;
    this.dinterTextBox.Leave += new System.EventHandler(this.dinterTextBox_Leave);
    // 
    // alphaTextBox
    // 
    this.alphaTextBox.Location = new System.Drawing.Point(179, 152);
    this.alphaTextBox.Name = "alphaTextBox";
    this.alphaTextBox.Size = new System.Drawing.Size(100, 20);
    this.alphaTextBox.TabIndex = 4;
    this.alphaTextBox.Leave += new System.EventHandler(this.alphaTextBox_Leave);
    // 
    // lengthLabel
    // 
    this.lengthLabel.AutoSize = true;
    this.lengthLabel.Location = new System.Drawing.Point(116, 15);
    this.lengthLabel.Name = "lengthLabel";
    this.lengthLabel.Size = new System.Drawing.Size(57, 13);
    this.lengthLabel.TabIndex = 5;
    this.lengthLabel.Text = "Length (m)";
    // 
    // dinterLabel
    // 
    this.dinterLabel.AutoSize = true;
    this.dinterLabel.Location = new System.Drawing.Point(38, 51);
    this.dinterLabel.Name = "dinterLabel";
    this.dinterLabel.Size = new System.Drawing.Size(135, 13);
    this.dinterLabel.TabIndex = 6;
    this.dinterLabel.Text = "Intermodal Dispersion (s/m)";
    // 
    // dintraLabel
    // 
    this.dintraLabel.AutoSize = true;
    this.dintraLabel.Location = new System.Drawing.Point(26, 85);
    this.dintraLabel.Name = "dintraLabel";
    this.dintraLabel.Size = new System.Drawing.Size(147, 13);
    this.dintraLabel.TabIndex = 7;
    this.dintraLabel.Text = "Intramodal Dispersion (s/m^2)";
    // 
    // dpmdLabel
    // 
    this.dpmdLabel.AutoSize = true;
    this.dpmdLabel.Location = new System.Drawing.Point(10, 120);
    this.dpmdLabel.Name = "dpmdLabel";
    this.dpmdLabel.Size = new System.Drawing.Size(163, 13);
    this.dpmdLabel.TabIndex = 8;
    this.dpmdLabel.Text = "Polarization Dispersion (s/sqrt(m))";
    // 
    // alphaLabel
    // 
    this.alphaLabel.AutoSize = true;
    this.alphaLabel.Location = new System.Drawing.Point(32, 155);
    this.alphaLabel.Name = "alphaLabel";
    this.alphaLabel.Size = new System.Drawing.Size(141, 13);
    this.alphaLabel.TabIndex = 9;
    this.alphaLabel.Text = "Attenuation Constant (dB/m)";
    // 
    // costTextBox
    // 
    this.costTextBox.Location = new System.Drawing.Point(179, 188);
    this.costTextBox.Name = "costTextBox";
    this.costTextBox.Size = new System.Drawing.Size(100, 20);
    this.costTextBox.TabIndex = 10;
    this.costTextBox.Leave += new System.EventHandler(this.costTextBox_Leave);
    // 
    // costLabel
    // 
    this.costLabel.AutoSize = true;
    this.costLabel.Location = new System.Drawing.Point(117, 191);
    this.costLabel.Name = "costLabel";
    this.costLabel.Size = new System.Drawing.Size(56, 13);
    this.costLabel.TabIndex = 11;
    this.costLabel.Text = "Cost ($/m)";
    // 
    // FiberCustomOptionPane
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.costLabel);
    this.Controls.Add(this.costTextBox);
    this.Controls.Add(this.alphaLabel);
    this.Controls.Add(this.dpmdLabel);
    this.Controls.Add(this.dintraLabel);
    this.Controls.Add(this.dinterLabel);
    this.Controls.Add(this.lengthLabel);
    this.Controls.Add(this.alphaTextBox);
    this.Controls.Add(this.dinterTextBox);
    this.Controls.Add(this.lengthTextBox);
    this.Controls.Add(this.dintraTextBox);
    this.Controls.Add(this.dpmdTextBox);
    this.Name = "FiberCustomOptionPane";
    this.Size = new System.Drawing.Size(282, 220);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion
  /// <summary>
  /// Set once in the constructor. The handlers change this object's properties but never replace
  /// the object itself.
  /// </summary>
  FiberCustom associatedComponent;

  /**
   * Constructor.
   */
  public FiberCustomOptionPane(ref FiberCustom associatedComponent)
  {
    // The order matters: initialize needs both the text boxes created by InitializeComponent and
    // the stored component.
    InitializeComponent();
    this.associatedComponent = associatedComponent;
    initialize();
  }

  /**
   * Initialize values of text boxes.
   */
  private void initialize()
  {
    lengthTextBox.Text = associatedComponent.Length.ToString();
    dinterTextBox.Text = associatedComponent.Dinter.ToString();
    dintraTextBox.Text = associatedComponent.Dintra.ToString();
    dpmdTextBox.Text = associatedComponent.Dpmd.ToString();
    alphaTextBox.Text = associatedComponent.Alpha.ToString();
    costTextBox.Text = associatedComponent.Cost.ToString();
  }

  private void lengthTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      // Double.Parse follows the current culture, so whether "1.5" or "1,5" is accepted depends on
      // the user's locale. Only FormatException is handled. An empty box or "abc" restores the
      // previous length, while any other exception, such as one from the property setter, is not
      // caught here.
      associatedComponent.Length = Double.Parse(lengthTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      lengthTextBox.Text = associatedComponent.Length.ToString();
    }
  }

  private void dinterTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      // Same pattern as the length box: parse, store, or restore the old value on bad input.
      associatedComponent.Dinter = Double.Parse(dinterTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      dinterTextBox.Text = associatedComponent.Dinter.ToString();
    }
  }

    private void dintraTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.Dintra = Double.Parse(dintraTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      dintraTextBox.Text = associatedComponent.Dintra.ToString();
    }
  }

    private void dpmdTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.Dpmd = Double.Parse(dpmdTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      dpmdTextBox.Text = associatedComponent.Dpmd.ToString();
    }
  }

    private void alphaTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.Alpha = Double.Parse(alphaTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      alphaTextBox.Text = associatedComponent.Alpha.ToString();
    }
  }

  private void costTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      // Cost is read as a per-metre figure, like the other values in this pane, and uses the same
      // restore-on-error behaviour.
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
