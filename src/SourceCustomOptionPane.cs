/*
 * A Windows Forms panel that edits a SourceCustom in place. InitializeComponent creates the
 * labelled text boxes and hooks their Leave handlers, the constructor stores the component, and
 * initialize fills each box from it. Each handler parses its box when focus leaves and writes the
 * number straight into the component. Text that does not parse is refused with a message, and the
 * box shows the stored value again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOSDET
{
public class SourceCustomOptionPane : UserControl
{
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components;
  /// <summary>
  /// Each text box pairs with the label after it, and the labels give the expected units, such as
  /// metres for both wavelength and spectral width.
  /// </summary>
  private TextBox lambdaTextBox;
  private Label lambdaLabel;
  private TextBox powerTextBox;
  private Label powerLabel;
  private TextBox dlambdaTextBox;
  private Label dlambdaLabel;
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
    this.lambdaTextBox = new System.Windows.Forms.TextBox();
    this.lambdaLabel = new System.Windows.Forms.Label();
    this.powerTextBox = new System.Windows.Forms.TextBox();
    this.powerLabel = new System.Windows.Forms.Label();
    this.dlambdaTextBox = new System.Windows.Forms.TextBox();
    this.dlambdaLabel = new System.Windows.Forms.Label();
    this.riseTimeTextBox = new System.Windows.Forms.TextBox();
    this.riseTimeLabel = new System.Windows.Forms.Label();
    this.costTextBox = new System.Windows.Forms.TextBox();
    this.costLabel = new System.Windows.Forms.Label();
    this.SuspendLayout();
    // 
    // lambdaTextBox
    // 
    this.lambdaTextBox.Location = new System.Drawing.Point(179, 12);
    this.lambdaTextBox.Name = "lambdaTextBox";
    this.lambdaTextBox.Size = new System.Drawing.Size(100, 20);
    this.lambdaTextBox.TabIndex = 0;
    this.lambdaTextBox.Leave += new System.EventHandler(this.lambdaTextBox_Leave);
    // 
    // lambdaLabel
    // 
    this.lambdaLabel.AutoSize = true;
    this.lambdaLabel.Location = new System.Drawing.Point(94, 15);
    this.lambdaLabel.Name = "lambdaLabel";
    this.lambdaLabel.Size = new System.Drawing.Size(79, 13);
    this.lambdaLabel.TabIndex = 1;
    this.lambdaLabel.Text = "Wavelength (m)";
    // 
    // powerTextBox
    // 
    this.powerTextBox.Location = new System.Drawing.Point(179, 47);
    this.powerTextBox.Name = "powerTextBox";
    this.powerTextBox.Size = new System.Drawing.Size(100, 20);
    this.powerTextBox.TabIndex = 2;
    this.powerTextBox.Leave += new System.EventHandler(this.powerTextBox_Leave);
    // 
    // powerLabel
    // 
    this.powerLabel.AutoSize = true;
    this.powerLabel.Location = new System.Drawing.Point(121, 50);
    this.powerLabel.Name = "powerLabel";
    this.powerLabel.Size = new System.Drawing.Size(52, 13);
    this.powerLabel.TabIndex = 3;
    this.powerLabel.Text = "Power (W)";
    // 
    // dlambdaTextBox
    // 
    this.dlambdaTextBox.Location = new System.Drawing.Point(179, 82);
    this.dlambdaTextBox.Name = "dlambdaTextBox";
    this.dlambdaTextBox.Size = new System.Drawing.Size(100, 20);
    this.dlambdaTextBox.TabIndex = 4;
    this.dlambdaTextBox.Leave += new System.EventHandler(this.dlambdaTextBox_Leave);
    // 
    // dlambdaLabel
    // 
    this.dlambdaLabel.AutoSize = true;
    this.dlambdaLabel.Location = new System.Drawing.Point(72, 85);
    this.dlambdaLabel.Name = "dlambdaLabel";
    this.dlambdaLabel.Size = new System.Drawing.Size(101, 13);
    this.dlambdaLabel.TabIndex = 5;
    this.dlambdaLabel.Text = "Spectral Width (m)";
    // 
    // riseTimeTextBox
    // 
    this.riseTimeTextBox.Location = new System.Drawing.Point(179, 117);
    this.riseTimeTextBox.Name = "riseTimeTextBox";
    this.riseTimeTextBox.Size = new System.Drawing.Size(100, 20);
    this.riseTimeTextBox.TabIndex = 6;
    this.riseTimeTextBox.Leave += new System.EventHandler(this.riseTimeTextBox_Leave);
    // 
    // riseTimeLabel
    // 
    this.riseTimeLabel.AutoSize = true;
    this.riseTimeLabel.Location = new System.Drawing.Point(99, 120);
    this.riseTimeLabel.Name = "riseTimeLabel";
    this.riseTimeLabel.Size = new System.Drawing.Size(74, 13);
    this.riseTimeLabel.TabIndex = 7;
    this.riseTimeLabel.Text = "Rise Time (s)";
    // 
    // costTextBox
    // 
    this.costTextBox.Location = new System.Drawing.Point(179, 152);
    this.costTextBox.Name = "costTextBox";
    this.costTextBox.Size = new System.Drawing.Size(100, 20);
    this.costTextBox.TabIndex = 8;
    this.costTextBox.Leave += new System.EventHandler(this.costTextBox_Leave);
    // 
    // costLabel
    // 
    this.costLabel.AutoSize = true;
    this.costLabel.Location = new System.Drawing.Point(126, 155);
    this.costLabel.Name = "costLabel";
    this.costLabel.Size = new System.Drawing.Size(47, 13);
    this.costLabel.TabIndex = 9;
    this.costLabel.Text = "Cost ($)";
    // 
    // SourceCustomOptionPane
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.lambdaLabel);
    this.Controls.Add(this.lambdaTextBox);
    this.Controls.Add(this.powerLabel);
    this.Controls.Add(this.powerTextBox);
    this.Controls.Add(this.dlambdaLabel);
    this.Controls.Add(this.dlambdaTextBox);
    this.Controls.Add(this.riseTimeLabel);
    this.Controls.Add(this.riseTimeTextBox);
    this.Controls.Add(this.costLabel);
    this.Controls.Add(this.costTextBox);
    this.Name = "SourceCustomOptionPane";
    this.Size = new System.Drawing.Size(282, 187);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion
  SourceCustom associatedComponent;

  /**
   * Constructor.
   */
  public SourceCustomOptionPane(ref SourceCustom associatedComponent)
  {
    // The controls must exist before initialize sets their Text, so InitializeComponent comes
    // first.
    InitializeComponent();
    this.associatedComponent = associatedComponent;
    initialize();
  }

  /**
   * Initialize values of text boxes.
   */
  private void initialize()
  {
    // Values are shown through ToString in the current culture, which is the same culture
    // Double.Parse uses when it reads them back.
    lambdaTextBox.Text = associatedComponent.Lambda.ToString();
    powerTextBox.Text = associatedComponent.Power.ToString();
    dlambdaTextBox.Text = associatedComponent.Dlambda.ToString();
    riseTimeTextBox.Text = associatedComponent.RiseTime.ToString();
    costTextBox.Text = associatedComponent.Cost.ToString();
  }

  private void lambdaTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      // A successful parse replaces Lambda at once. On FormatException, for example from an empty
      // box, Lambda stays as it was and the box is reset from it.
      associatedComponent.Lambda = Double.Parse(lambdaTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      lambdaTextBox.Text = associatedComponent.Lambda.ToString();
    }
  }

  private void powerTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.Power = Double.Parse(powerTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      powerTextBox.Text = associatedComponent.Power.ToString();
    }
  }

  private void dlambdaTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.Dlambda = Double.Parse(dlambdaTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      dlambdaTextBox.Text = associatedComponent.Dlambda.ToString();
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
