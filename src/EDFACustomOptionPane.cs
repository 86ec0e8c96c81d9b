/*
 * Shows six numeric settings of one EDFACustom object in labelled text boxes and copies each edit
 * into that object when its box loses focus. The constructor creates the controls, stores the
 * object, and then fills each box from it. Every Leave handler parses with Double.Parse and stores
 * the result on success. On text that will not parse, it shows an error and restores the box from
 * the stored value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOSDET
{
/// <summary>
/// Pairs each field's TextBox with a Label; three labels give units of seconds, dB and dBm, and
/// this pane passes the typed numbers on without converting them.
/// </summary>
public class EDFACustomOptionPane : UserControl
{
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private TextBox dpmdTextBox;
  private Label dpmdLabel;
  private TextBox gdbTextBox;
  private Label gdbLabel;
  private TextBox psatdBmTextBox;
  private Label psatdBmLabel;
  private TextBox nfTextBox;
  private Label nfLabel;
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
    this.dpmdTextBox = new System.Windows.Forms.TextBox();
    this.dpmdLabel = new System.Windows.Forms.Label();
    this.gdbTextBox = new System.Windows.Forms.TextBox();
    this.gdbLabel = new System.Windows.Forms.Label();
    this.psatdBmTextBox = new System.Windows.Forms.TextBox();
    this.psatdBmLabel = new System.Windows.Forms.Label();
    this.nfTextBox = new System.Windows.Forms.TextBox();
    this.nfLabel = new System.Windows.Forms.Label();
    this.riseTimeTextBox = new System.Windows.Forms.TextBox();
    this.riseTimeLabel = new System.Windows.Forms.Label();
    this.costTextBox = new System.Windows.Forms.TextBox();
    this.costLabel = new System.Windows.Forms.Label();
    this.SuspendLayout();
    // 
    // dpmdTextBox
    // 
    this.dpmdTextBox.Location = new System.Drawing.Point(179, 12);
    this.dpmdTextBox.Name = "dpmdTextBox";
    this.dpmdTextBox.Size = new System.Drawing.Size(100, 20);
    this.dpmdTextBox.TabIndex = 0;
    this.dpmdTextBox.Leave += new System.EventHandler(this.dpmdTextBox_Leave);
    // 
    // dpmdLabel
    // 
    this.dpmdLabel.AutoSize = true;
    this.dpmdLabel.Location = new System.Drawing.Point(126, 15);
    this.dpmdLabel.Name = "dpmdLabel";
    this.dpmdLabel.Size = new System.Drawing.Size(47, 13);
    this.dpmdLabel.TabIndex = 1;
    this.dpmdLabel.Text = "Dpmd (s)";
    // 
    // gdbTextBox
    // 
    this.gdbTextBox.Location = new System.Drawing.Point(179, 47);
    this.gdbTextBox.Name = "gdbTextBox";
    this.gdbTextBox.Size = new System.Drawing.Size(100, 20);
    this.gdbTextBox.TabIndex = 2;
    this.gdbTextBox.Leave += new System.EventHandler(this.gdbTextBox_Leave);
    // 
    // gdbLabel
    // 
    this.gdbLabel.AutoSize = true;
    this.gdbLabel.Location = new System.Drawing.Point(121, 50);
    this.gdbLabel.Name = "gdbLabel";
    this.gdbLabel.Size = new System.Drawing.Size(52, 13);
    this.gdbLabel.TabIndex = 3;
    this.gdbLabel.Text = "Gain (dB)";
    // 
    // psatdBmTextBox
    // 
    this.psatdBmTextBox.Location = new System.Drawing.Point(179, 82);
    this.psatdBmTextBox.Name = "psatdBmTextBox";
    this.psatdBmTextBox.Size = new System.Drawing.Size(100, 20);
    this.psatdBmTextBox.TabIndex = 4;
    this.psatdBmTextBox.Leave += new System.EventHandler(this.psatdBmTextBox_Leave);
    // 
    // psatdBmLabel
    // 
    this.psatdBmLabel.AutoSize = true;
    this.psatdBmLabel.Location = new System.Drawing.Point(51, 85);
    this.psatdBmLabel.Name = "psatdBmLabel";
    this.psatdBmLabel.Size = new System.Drawing.Size(122, 13);
    this.psatdBmLabel.TabIndex = 5;
    this.psatdBmLabel.Text = "Saturation Power (dBm)";
    // 
    // nfTextBox
    // 
    this.nfTextBox.Location = new System.Drawing.Point(179, 117);
    this.nfTextBox.Name = "nfTextBox";
    this.nfTextBox.Size = new System.Drawing.Size(100, 20);
    this.nfTextBox.TabIndex = 6;
    this.nfTextBox.Leave += new System.EventHandler(this.nfTextBox_Leave);
    // 
    // nfLabel
    // 
    this.nfLabel.AutoSize = true;
    this.nfLabel.Location = new System.Drawing.Point(105, 120);
    this.nfLabel.Name = "nfLabel";
    this.nfLabel.Size = new System.Drawing.Size(68, 13);
    this.nfLabel.TabIndex = 7;
    this.nfLabel.Text = "Noise Figure";
    // 
    // riseTimeTextBox
    // 
    this.riseTimeTextBox.Location = new System.Drawing.Point(179, 152);
    this.riseTimeTextBox.Name = "riseTimeTextBox";
    this.riseTimeTextBox.Size = new System.Drawing.Size(100, 20);
    this.riseTimeTextBox.TabIndex = 8;
    this.riseTimeTextBox.Leave += new System.EventHandler(this.riseTimeTextBox_Leave);
    // 
    // riseTimeLabel
    // 
    this.riseTimeLabel.AutoSize = true;
    this.riseTimeLabel.Location = new System.Drawing.Point(99, 155);
    this.riseTimeLabel.Name = "riseTimeLabel";
    this.riseTimeLabel.Size = new System.Drawing.Size(74, 13);
    this.riseTimeLabel.TabIndex = 9;
    this.riseTimeLabel.Text = "Rise Time (s)";
    // 
    // costTextBox
    // 
    this.costTextBox.Location = new System.Drawing.Point(179, 187);
    this.costTextBox.Name = "costTextBox";
    this.costTextBox.Size = new System.Drawing.Size(100, 20);
    this.costTextBox.TabIndex = 10;
    this.costTextBox.Leave += new System.EventHandler(this.costTextBox_Leave);
    // 
    // costLabel
    // 
    this.costLabel.AutoSize = true;
    this.costLabel.Location = new System.Drawing.Point(126, 190);
    this.costLabel.Name = "costLabel";
    this.costLabel.Size = new System.Drawing.Size(47, 13);
    this.costLabel.TabIndex = 11;
    this.costLabel.Text = "Cost ($)";
    // 
    // EDFACustomOptionPane
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.dpmdLabel);
    this.Controls.Add(this.dpmdTextBox);
    this.Controls.Add(this.gdbLabel);
    this.Controls.Add(this.gdbTextBox);
    this.Controls.Add(this.psatdBmLabel);
    this.Controls.Add(this.psatdBmTextBox);
    this.Controls.Add(this.nfLabel);
    this.Controls.Add(this.nfTextBox);
    this.Controls.Add(this.riseTimeLabel);
    this.Controls.Add(this.riseTimeTextBox);
    this.Controls.Add(this.costLabel);
    this.Controls.Add(this.costTextBox);
    this.Name = "EDFACustomOptionPane";
    this.Size = new System.Drawing.Size(282, 222);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion
  /// <summary>
  /// Object every handler writes to; assigned once in the constructor.
  /// </summary>
  EDFACustom associatedComponent;

  /**
   * Constructor.
   */
  public EDFACustomOptionPane(ref EDFACustom associatedComponent)
  {
    // Creates the text boxes that initialize fills, so it must come first.
    InitializeComponent();
    this.associatedComponent = associatedComponent;
    initialize();
  }

  /**
   * Initialize values of text boxes.
   */
  private void initialize()
  {
    dpmdTextBox.Text = associatedComponent.Dpmd.ToString();
    gdbTextBox.Text = associatedComponent.Gdb.ToString();
    psatdBmTextBox.Text = associatedComponent.PsatdBm.ToString();
    nfTextBox.Text = associatedComponent.NF.ToString();
    riseTimeTextBox.Text = associatedComponent.RiseTime.ToString();
    costTextBox.Text = associatedComponent.Cost.ToString();
  }

  /// <summary>
  /// Accepts any number Double.Parse takes, including zero or negative values; no limits are
  /// checked here.
  /// </summary>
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

  private void gdbTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      // The parsed number is passed to Gdb as typed, for example "20" passes 20.0.
      associatedComponent.Gdb = Double.Parse(gdbTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      gdbTextBox.Text = associatedComponent.Gdb.ToString();
    }
  }

  private void psatdBmTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.PsatdBm = Double.Parse(psatdBmTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      psatdBmTextBox.Text = associatedComponent.PsatdBm.ToString();
    }
  }

  private void nfTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.NF = Double.Parse(nfTextBox.Text);
    }
    catch(FormatException)
    {
      // Empty or non-numeric text lands here and the box reverts, so NF keeps its previous value.
      MessageBox.Show("Please enter a number.", "ERROR");
      nfTextBox.Text = associatedComponent.NF.ToString();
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
  /// Last handler; like the others, it changes Cost only when the text parses.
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
