/*
 * A Windows Forms panel that edits a ModulatorCustom in place. InitializeComponent builds the
 * controls and wires their handlers, the constructor stores the component, and initialize copies
 * the component's values into the controls. After that, each text box writes its parsed number
 * back when it loses focus, and the NRZ button's handler sets the two pulse-format flags to
 * opposite values. Text that does not parse is refused with a message, and the box shows the
 * component's current value again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOSDET
{
public class ModulatorCustomOptionPane : UserControl
{
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components;
  /// <summary>
  /// Each numeric modulator setting has one text box and a label, and the two radio buttons choose
  /// between the NRZ and RZ flags.
  /// </summary>
  private RadioButton nrzRadioButton;
  private RadioButton rzRadioButton;
  private TextBox insertionLossTextBox;
  private Label insertionLossLabel;
  private TextBox berTextBox;
  private Label berLabel;
  private TextBox dataRateTextBox;
  private Label dataRateLabel;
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
    this.nrzRadioButton = new System.Windows.Forms.RadioButton();
    this.rzRadioButton = new System.Windows.Forms.RadioButton();
    this.insertionLossTextBox = new System.Windows.Forms.TextBox();
    this.insertionLossLabel = new System.Windows.Forms.Label();
    this.berTextBox = new System.Windows.Forms.TextBox();
    this.berLabel = new System.Windows.Forms.Label();
    this.dataRateTextBox = new System.Windows.Forms.TextBox();
    this.dataRateLabel = new System.Windows.Forms.Label();
    this.riseTimeTextBox = new System.Windows.Forms.TextBox();
    this.riseTimeLabel = new System.Windows.Forms.Label();
    this.costTextBox = new System.Windows.Forms.TextBox();
    this.costLabel = new System.Windows.Forms.Label();
    this.SuspendLayout();
    // 
    // nrzRadioButton
    // 
    this.nrzRadioButton.AutoSize = true;
    this.nrzRadioButton.Location = new System.Drawing.Point(179, 12);
    this.nrzRadioButton.Name = "nrzRadioButton";
    this.nrzRadioButton.Size = new System.Drawing.Size(48, 17);
    this.nrzRadioButton.TabIndex = 0;
    this.nrzRadioButton.Text = "NRZ";
    this.nrzRadioButton.CheckedChanged += new System.EventHandler(this.nrzRadioButton_CheckedChanged);
    // 
    // rzRadioButton
    // 
    this.rzRadioButton.AutoSize = true;
    this.rzRadioButton.Location = new System.Drawing.Point(233, 12);
    this.rzRadioButton.Name = "rzRadioButton";
    this.rzRadioButton.Size = new System.Drawing.Size(40, 17);
    this.rzRadioButton.TabIndex = 1;
    this.rzRadioButton.Text = "RZ";
    // 
    // insertionLossTextBox
    // 
    this.insertionLossTextBox.Location = new System.Drawing.Point(179, 47);
    this.insertionLossTextBox.Name = "insertionLossTextBox";
    this.insertionLossTextBox.Size = new System.Drawing.Size(100, 20);
    this.insertionLossTextBox.TabIndex = 2;
    this.insertionLossTextBox.Leave += new System.EventHandler(this.insertionLossTextBox_Leave);
    // 
    // insertionLossLabel
    // 
    this.insertionLossLabel.AutoSize = true;
    this.insertionLossLabel.Location = new System.Drawing.Point(67, 50);
    this.insertionLossLabel.Name = "insertionLossLabel";
    this.insertionLossLabel.Size = new System.Drawing.Size(106, 13);
    this.insertionLossLabel.TabIndex = 3;
    this.insertionLossLabel.Text = "Insertion Loss (dB)";
    // 
    // berTextBox
    // 
    this.berTextBox.Location = new System.Drawing.Point(179, 82);
    this.berTextBox.Name = "berTextBox";
    this.berTextBox.Size = new System.Drawing.Size(100, 20);
    this.berTextBox.TabIndex = 4;
    this.berTextBox.Leave += new System.EventHandler(this.berTextBox_Leave);
    // 
    // berLabel
    // 
    this.berLabel.AutoSize = true;
    this.berLabel.Location = new System.Drawing.Point(153, 85);
    this.berLabel.Name = "berLabel";
    this.berLabel.Size = new System.Drawing.Size(20, 13);
    this.berLabel.TabIndex = 5;
    this.berLabel.Text = "BER";
    // 
    // dataRateTextBox
    // 
    this.dataRateTextBox.Location = new System.Drawing.Point(179, 117);
    this.dataRateTextBox.Name = "dataRateTextBox";
    this.dataRateTextBox.Size = new System.Drawing.Size(100, 20);
    this.dataRateTextBox.TabIndex = 6;
    this.dataRateTextBox.Leave += new System.EventHandler(this.dataRateTextBox_Leave);
    // 
    // dataRateLabel
    // 
    this.dataRateLabel.AutoSize = true;
    this.dataRateLabel.Location = new System.Drawing.Point(88, 120);
    this.dataRateLabel.Name = "dataRateLabel";
    this.dataRateLabel.Size = new System.Drawing.Size(85, 13);
    this.dataRateLabel.TabIndex = 7;
    this.dataRateLabel.Text = "Data Rate (bps)";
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
    // ModulatorCustomOptionPane
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.nrzRadioButton);
    this.Controls.Add(this.rzRadioButton);
    this.Controls.Add(this.insertionLossLabel);
    this.Controls.Add(this.insertionLossTextBox);
    this.Controls.Add(this.berLabel);
    this.Controls.Add(this.berTextBox);
    this.Controls.Add(this.dataRateLabel);
    this.Controls.Add(this.dataRateTextBox);
    this.Controls.Add(this.riseTimeLabel);
    this.Controls.Add(this.riseTimeTextBox);
    this.Controls.Add(this.costLabel);
    this.Controls.Add(this.costTextBox);
    this.Name = "ModulatorCustomOptionPane";
    this.Size = new System.Drawing.Size(282, 222);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion
  ModulatorCustom associatedComponent;

  /**
   * Constructor.
   */
  public ModulatorCustomOptionPane(ref ModulatorCustom associatedComponent)
  {
    // InitializeComponent has to run first because it creates the controls and hooks their
    // handlers, and initialize then writes into those controls.
    InitializeComponent();
    this.associatedComponent = associatedComponent;
    initialize();
  }

  /**
   * Initialize values of text boxes.
   */
  private void initialize()
  {
    // Setting nrzRadioButton to true raises nrzRadioButton_CheckedChanged, which rewrites
    // ReturnToZero, so the next line reads the value that handler left; if both flags started
    // true, ReturnToZero ends false.
    nrzRadioButton.Checked = associatedComponent.NonReturnToZero;
    rzRadioButton.Checked = associatedComponent.ReturnToZero;
    insertionLossTextBox.Text = associatedComponent.InsertionLoss.ToString();
    berTextBox.Text = associatedComponent.BER.ToString();
    dataRateTextBox.Text = associatedComponent.DataRate.ToString();
    riseTimeTextBox.Text = associatedComponent.RiseTime.ToString();
    costTextBox.Text = associatedComponent.Cost.ToString();
  }

  /// <summary>
  /// Only this button has a handler. Checking RZ unchecks NRZ in the same container, which raises
  /// this event too, so both choices land here.
  /// </summary>
  private void nrzRadioButton_CheckedChanged(object sender, EventArgs e)
  {
    associatedComponent.NonReturnToZero = nrzRadioButton.Checked;
    associatedComponent.ReturnToZero = !nrzRadioButton.Checked;
  }

  private void insertionLossTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      // Empty or non-numeric text throws FormatException, and the catch shows a message and
      // restores the last accepted InsertionLoss, so the component keeps its old value. The other
      // Leave handlers follow the same pattern.
      associatedComponent.InsertionLoss = Double.Parse(insertionLossTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      insertionLossTextBox.Text = associatedComponent.InsertionLoss.ToString();
    }
  }

  private void berTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.BER = Double.Parse(berTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      berTextBox.Text = associatedComponent.BER.ToString();
    }
  }

  private void dataRateTextBox_Leave(object sender, EventArgs e)
  {
    try
    {
      associatedComponent.DataRate = Double.Parse(dataRateTextBox.Text);
    }
    catch(FormatException)
    {
      MessageBox.Show("Please enter a number.", "ERROR");
      dataRateTextBox.Text = associatedComponent.DataRate.ToString();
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
