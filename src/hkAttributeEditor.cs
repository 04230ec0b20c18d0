/*
 * Shows one spinner for editing an hkAttribute's default value. The constructor builds the
 * controls and passes Populate to the base Init in both callback slots; Populate loads the value
 * into the spinner. Spinner changes go through OnSpinnerValueChanged to ChangeAttributeValue,
 * which writes the value back inside an undo group. The shared m_initializing flag stops
 * Populate's own spinner update from being written back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LanroRen
{
    /// <summary>
    /// UI for editing hkAttributes
    /// </summary>
    public class hkAttributeEditor : hkScratchPadBase
    {
        private System.ComponentModel.IContainer components;
        private LanroRen.hkScratchPadBar scratchPadBar;
        private System.Windows.Forms.Label label1;
        private CustomControls.hkSpinnerControl spinner;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.scratchPadBar = new LanroRen.hkScratchPadBar();
            this.spinner = new CustomControls.hkSpinnerControl();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.spinner)).BeginInit();
            this.SuspendLayout();
            // 
            // scratchPadBar
            // 
            this.scratchPadBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.scratchPadBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.scratchPadBar.Location = new System.Drawing.Point(0, 0);
            this.scratchPadBar.Name = "scratchPadBar";
            this.scratchPadBar.Size = new System.Drawing.Size(744, 45);
            this.scratchPadBar.TabIndex = 118;
            this.scratchPadBar.TitleString = "Attribute Editor";
            // 
            // spinner
            // 
            this.spinner.CurrentMax = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinner.CurrentMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinner.DefaultMax = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinner.DefaultMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinner.Location = new System.Drawing.Point(84, 55);
            this.spinner.Name = "spinner";
            this.spinner.Sensitivity = new decimal(new int[] {
            350,
            0,
            0,
            0});
            this.spinner.SensitivityIsRelativeToRange = true;
            this.spinner.ShowGraph = true;
            this.spinner.Size = new System.Drawing.Size(100, 20);
            this.spinner.Slop = 3;
            this.spinner.TabIndex = 119;
            this.spinner.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinner.ValueChanged += new System.EventHandler(this.OnSpinnerValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 120;
            this.label1.Text = "Default Value:";
            // 
            // hkAttributeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.Controls.Add(this.label1);
            this.Controls.Add(this.spinner);
            this.Controls.Add(this.scratchPadBar);
            this.Name = "hkAttributeEditor";
            this.Size = new System.Drawing.Size(744, 171);
            ((System.ComponentModel.ISupportInitialize)(this.spinner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Returns the hkAttribute we're editing
        /// </summary>
        /// <returns></returns>
        protected hkAttribute GetAttribute()
        {
            return m_nodeRef.QuickDeref(0) as hkAttribute;
        }

        public hkAttributeEditor()
        {
            InitializeComponent();

            Init(typeof(hkAttribute), scratchPadBar, Populate, Populate);
        }

        protected void Populate()
        {
            // Set before spinner.Init, so any ValueChanged raised while loading returns early
            // instead of recording the loaded value as an undoable edit.
            m_initializing = true;

            hkAttribute attribute = GetAttribute();
            spinner.Init(attribute.DefaultValue, 2, -500, 500);

            m_initializing = false;
        }

        private void ChangeAttributeValue(object sender)
        {
            if (m_initializing)
            {
                return;
            }

            CustomControls.hkSpinnerControl spinnerControl = sender as CustomControls.hkSpinnerControl;

            hkAttribute attribute = GetAttribute();
            // Only a real change opens an undo group, so setting the same value again adds no undo
            // entry.
            if (attribute.DefaultValue != (float)spinnerControl.Value)
            {
                // Undo/Redo
                hkUndoSystem.BeginGroup("Attribute Default Value Changed");
                attribute.DefaultValue = (float)spinnerControl.Value;
                hkUndoSystem.EndGroup("Attribute Default Value Changed");
            }
        }

        void OnSpinnerValueChanged(object sender, EventArgs e)
        {
            // While the left button is held, the edit is skipped, so a drag does not push one undo
            // group per intermediate value.
            bool dragging = MouseButtons.Left == Control.MouseButtons;
            if (!dragging)
            {
                ChangeAttributeValue(sender);
            }
        }
    }
}
