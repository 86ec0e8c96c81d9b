using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace FOSDET
{

/**
 * Dialog that lists the components of the given categories, shows the selected one's
 * description and options pane, and hands the chosen component back.
 */
public class AddComponentForm : Form
{
  private System.ComponentModel.IContainer components;
  private ListBox componentListBox;
  private TextBox descriptionTextBox;
  private Panel optionsPanel;
  private Button okButton;
  private Button cancelButton;
  private Label componentListBoxLabel;
  private Label descriptionLabel;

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

  #region Windows Form Designer generated code

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    this.componentListBox = new System.Windows.Forms.ListBox();
    this.descriptionTextBox = new System.Windows.Forms.TextBox();
    this.optionsPanel = new System.Windows.Forms.Panel();
    this.okButton = new System.Windows.Forms.Button();
    this.cancelButton = new System.Windows.Forms.Button();
    this.componentListBoxLabel = new System.Windows.Forms.Label();
    this.descriptionLabel = new System.Windows.Forms.Label();
    this.SuspendLayout();
    // 
    // componentListBox
    // 
    this.componentListBox.FormattingEnabled = true;
    this.componentListBox.Location = new System.Drawing.Point(12, 28);
    this.componentListBox.Name = "componentListBox";
    this.componentListBox.Size = new System.Drawing.Size(160, 511);
    this.componentListBox.TabIndex = 0;
    this.componentListBox.SelectedIndexChanged += new System.EventHandler(this.componentListBox_SelectedIndexChanged);
    // 
    // descriptionTextBox
    // 
    this.descriptionTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
    this.descriptionTextBox.Location = new System.Drawing.Point(185, 28);
    this.descriptionTextBox.Multiline = true;
    this.descriptionTextBox.Name = "descriptionTextBox";
    this.descriptionTextBox.ReadOnly = true;
    this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
    this.descriptionTextBox.Size = new System.Drawing.Size(343, 130);
    this.descriptionTextBox.TabIndex = 1;
    // 
    // optionsPanel
    // 
    this.optionsPanel.AutoScroll = true;
    this.optionsPanel.Location = new System.Drawing.Point(185, 165);
    this.optionsPanel.Name = "optionsPanel";
    this.optionsPanel.Size = new System.Drawing.Size(343, 375);
    this.optionsPanel.TabIndex = 2;
    // 
    // okButton
    // 
    this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
    this.okButton.Location = new System.Drawing.Point(372, 550);
    this.okButton.Name = "okButton";
    this.okButton.Size = new System.Drawing.Size(75, 23);
    this.okButton.TabIndex = 3;
    this.okButton.Text = "OK";
    this.okButton.UseVisualStyleBackColor = true;
    this.okButton.Click += new System.EventHandler(this.okButton_Click);
    // 
    // cancelButton
    // 
    this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.cancelButton.Location = new System.Drawing.Point(453, 550);
    this.cancelButton.Name = "cancelButton";
    this.cancelButton.Size = new System.Drawing.Size(75, 23);
    this.cancelButton.TabIndex = 4;
    this.cancelButton.Text = "Cancel";
    this.cancelButton.UseVisualStyleBackColor = true;
    // 
    // componentListBoxLabel
    // 
    this.componentListBoxLabel.AutoSize = true;
    this.componentListBoxLabel.Location = new System.Drawing.Point(12, 12);
    this.componentListBoxLabel.Name = "componentListBoxLabel";
    this.componentListBoxLabel.Size = new System.Drawing.Size(66, 13);
    this.componentListBoxLabel.TabIndex = 5;
    this.componentListBoxLabel.Text = "Components";
    // 
    // descriptionLabel
    // 
    this.descriptionLabel.AutoSize = true;
    this.descriptionLabel.Location = new System.Drawing.Point(185, 12);
    this.descriptionLabel.Name = "descriptionLabel";
    this.descriptionLabel.Size = new System.Drawing.Size(60, 13);
    this.descriptionLabel.TabIndex = 6;
    this.descriptionLabel.Text = "Description";
    // 
    // AddComponentForm
    // 
    this.AcceptButton = this.okButton;
    this.CancelButton = this.cancelButton;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(540, 585);
    this.Controls.Add(this.descriptionLabel);
    this.Controls.Add(this.componentListBoxLabel);
    this.Controls.Add(this.cancelButton);
    this.Controls.Add(this.okButton);
    this.Controls.Add(this.optionsPanel);
    this.Controls.Add(this.descriptionTextBox);
    this.Controls.Add(this.componentListBox);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "AddComponentForm";
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = "FOSDET -- Choose Component";
    this.ResumeLayout(false);
    this.PerformLayout();

  }
  #endregion
  private List<IComponent> items;     //One component of each listed class.
  private IComponent itemToAdd;       //The component chosen with OK, or null.

  /**
   * Constructor, for adding a component of one of the given categories.
   */
  public AddComponentForm(List<Type> types)
    : this(types, null) {}

  /**
   * Constructor, for changing the current component to one of the given categories.
   */
  public AddComponentForm(List<Type> types, IComponent current)
  {
    InitializeComponent();
    items = new List<IComponent>();

    //List each concrete class of a category, with the current component in its class's place.
    foreach(Type type in Assembly.GetExecutingAssembly().GetTypes())
      foreach(Type category in types)
        if(!type.IsAbstract && type.IsSubclassOf(category))
        {
          // The current component takes its class's place in the list, so its options pane edits
          // the existing object rather than a fresh copy.
          if(current != null && current.GetType() == type)
            items.Add(current);
          else
            items.Add((IComponent)Activator.CreateInstance(type));
          // List box rows stay index-aligned with items, so SelectedIndex indexes items directly.
          componentListBox.Items.Add(items[items.Count - 1].Name);
        }

    // Setting SelectedIndex raises SelectedIndexChanged, which shows the current component's pane.
    // If its class is not listed, IndexOf gives -1, which leaves nothing selected.
    if(current != null)
      componentListBox.SelectedIndex = items.IndexOf(current);
  }

  /**
   * The component chosen with OK, or null.
   */
  public IComponent getItemToAdd()
  {
    return itemToAdd;
  }

  /**
   * Show the description and options pane of the selected component.
   */
  private void componentListBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    // Any previous pane is removed before the new selection is shown. With no selection, the
    // description is simply blanked.
    optionsPanel.Controls.Clear();
    if(componentListBox.SelectedIndex < 0)
    {
      descriptionTextBox.Text = "";
      return;
    }

    IComponent selected = items[componentListBox.SelectedIndex];
    descriptionTextBox.Text = selected.Description;
    // The pane edits the listed instance, so values typed here stay with it if the user selects it
    // again.
    UserControl pane = selected.getOptionsPane(ref selected);
    if(pane != null)
      optionsPanel.Controls.Add(pane);
  }

  /**
   * OK button.
   */
  private void okButton_Click(object sender, EventArgs e)
  {
    // With no selection, itemToAdd stays null, yet the OK button's DialogResult still closes the
    // dialog.
    if(componentListBox.SelectedIndex >= 0)
      itemToAdd = items[componentListBox.SelectedIndex];
  }
}


}
