using System;
using System.Drawing;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
    //The call divert settings page.
    public sealed partial class SettingsDivertView
    {
        #region Private variables

        private System.ComponentModel.IContainer components;

        //Different divert forward option groups.
        private System.Windows.Forms.GroupBox groupBoxWhenToForwarCalls;
        private System.Windows.Forms.TextBox textBoxAlways;
        private System.Windows.Forms.CheckBox checkBoxAlways;
        private System.Windows.Forms.Button buttonRetrieve;

        //Call types.
        private System.Windows.Forms.RadioButton radioButtonData;
        private System.Windows.Forms.RadioButton radioButtonFax;
        private System.Windows.Forms.RadioButton radioButtonVoice;
        private System.Windows.Forms.TextBox textBoxNotReachable;
        private System.Windows.Forms.CheckBox checkBoxNotReachable;
        private System.Windows.Forms.TextBox textBoxNoReply;
        private System.Windows.Forms.CheckBox checkBoxNoReply;
        private System.Windows.Forms.CheckBox checkBoxWhenBusy;
        private System.Windows.Forms.TextBox textBoxWhenBusy;

        private System.Windows.Forms.Label labelRetrieve;
        
        //International check boxes
        private System.Windows.Forms.CheckBox checkBoxIntlNotReachable;
        private System.Windows.Forms.CheckBox checkBoxIntlNoReply;
        private System.Windows.Forms.CheckBox checkBoxIntlWhenBusy;
        private System.Windows.Forms.CheckBox checkBoxIntlAlways;

        #endregion


        #region dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion


        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxWhenToForwarCalls = new System.Windows.Forms.GroupBox();
            this.checkBoxIntlNotReachable = new System.Windows.Forms.CheckBox();
            this.checkBoxIntlNoReply = new System.Windows.Forms.CheckBox();
            this.checkBoxIntlWhenBusy = new System.Windows.Forms.CheckBox();
            this.checkBoxIntlAlways = new System.Windows.Forms.CheckBox();
            this.textBoxNotReachable = new System.Windows.Forms.TextBox();
            this.checkBoxNotReachable = new System.Windows.Forms.CheckBox();
            this.textBoxNoReply = new System.Windows.Forms.TextBox();
            this.checkBoxNoReply = new System.Windows.Forms.CheckBox();
            this.textBoxWhenBusy = new System.Windows.Forms.TextBox();
            this.checkBoxWhenBusy = new System.Windows.Forms.CheckBox();
            this.textBoxAlways = new System.Windows.Forms.TextBox();
            this.checkBoxAlways = new System.Windows.Forms.CheckBox();
            this.labelRetrieve = new System.Windows.Forms.Label();
            this.buttonRetrieve = new System.Windows.Forms.Button();
            this.radioButtonData = new System.Windows.Forms.RadioButton();
            this.radioButtonFax = new System.Windows.Forms.RadioButton();
            this.radioButtonVoice = new System.Windows.Forms.RadioButton();
            this.groupBoxWhenToForwarCalls.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxWhenToForwarCalls
            // 
            this.groupBoxWhenToForwarCalls.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxWhenToForwarCalls.Controls.Add(this.checkBoxIntlNotReachable);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.checkBoxIntlNoReply);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.checkBoxIntlWhenBusy);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.checkBoxIntlAlways);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.textBoxNotReachable);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.checkBoxNotReachable);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.textBoxNoReply);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.checkBoxNoReply);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.textBoxWhenBusy);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.checkBoxWhenBusy);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.textBoxAlways);
            this.groupBoxWhenToForwarCalls.Controls.Add(this.checkBoxAlways);
            this.groupBoxWhenToForwarCalls.Location = new System.Drawing.Point(12, 133);
            this.groupBoxWhenToForwarCalls.Name = "groupBoxWhenToForwarCalls";
            this.groupBoxWhenToForwarCalls.Size = new System.Drawing.Size(384, 131);
            this.groupBoxWhenToForwarCalls.TabIndex = 10;
            this.groupBoxWhenToForwarCalls.TabStop = false;
            this.groupBoxWhenToForwarCalls.Text = "When to Forward Calls";
            // 
            // checkBoxIntlNotReachable
            // 
            this.checkBoxIntlNotReachable.AutoSize = true;
            this.checkBoxIntlNotReachable.Location = new System.Drawing.Point(142, 101);
            this.checkBoxIntlNotReachable.Name = "checkBoxIntlNotReachable";
            this.checkBoxIntlNotReachable.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxIntlNotReachable.Size = new System.Drawing.Size(84, 17);
            this.checkBoxIntlNotReachable.TabIndex = 11;
            this.checkBoxIntlNotReachable.Text = "International";
            this.checkBoxIntlNotReachable.UseVisualStyleBackColor = true;
            this.checkBoxIntlNotReachable.CheckedChanged += new System.EventHandler(this.checkBoxIntlNotReachable_CheckedChanged);
            // 
            // checkBoxIntlNoReply
            // 
            this.checkBoxIntlNoReply.AutoSize = true;
            this.checkBoxIntlNoReply.Location = new System.Drawing.Point(142, 75);
            this.checkBoxIntlNoReply.Name = "checkBoxIntlNoReply";
            this.checkBoxIntlNoReply.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxIntlNoReply.Size = new System.Drawing.Size(84, 17);
            this.checkBoxIntlNoReply.TabIndex = 10;
            this.checkBoxIntlNoReply.Text = "International";
            this.checkBoxIntlNoReply.UseVisualStyleBackColor = true;
            this.checkBoxIntlNoReply.CheckedChanged += new System.EventHandler(this.checkBoxIntlNoReply_CheckedChanged);
            // 
            // checkBoxIntlWhenBusy
            // 
            this.checkBoxIntlWhenBusy.AutoSize = true;
            this.checkBoxIntlWhenBusy.Location = new System.Drawing.Point(142, 49);
            this.checkBoxIntlWhenBusy.Name = "checkBoxIntlWhenBusy";
            this.checkBoxIntlWhenBusy.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxIntlWhenBusy.Size = new System.Drawing.Size(84, 17);
            this.checkBoxIntlWhenBusy.TabIndex = 9;
            this.checkBoxIntlWhenBusy.Text = "International";
            this.checkBoxIntlWhenBusy.UseVisualStyleBackColor = true;
            this.checkBoxIntlWhenBusy.CheckedChanged += new System.EventHandler(this.checkBoxIntlWhenBusy_CheckedChanged);
            // 
            // checkBoxIntlAlways
            // 
            this.checkBoxIntlAlways.AutoSize = true;
            this.checkBoxIntlAlways.Location = new System.Drawing.Point(142, 23);
            this.checkBoxIntlAlways.Name = "checkBoxIntlAlways";
            this.checkBoxIntlAlways.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxIntlAlways.Size = new System.Drawing.Size(84, 17);
            this.checkBoxIntlAlways.TabIndex = 8;
            this.checkBoxIntlAlways.Text = "International";
            this.checkBoxIntlAlways.UseVisualStyleBackColor = true;
            this.checkBoxIntlAlways.CheckedChanged += new System.EventHandler(this.checkBoxIntlAlways_CheckedChanged);
            // 
            // textBoxNotReachable
            // 
            this.textBoxNotReachable.Location = new System.Drawing.Point(232, 99);
            this.textBoxNotReachable.MaxLength = 20;
            this.textBoxNotReachable.Name = "textBoxNotReachable";
            this.textBoxNotReachable.Size = new System.Drawing.Size(125, 20);
            this.textBoxNotReachable.TabIndex = 7;
            this.textBoxNotReachable.TextChanged += new System.EventHandler(this.textBoxNotReachable_TextChanged);
            // 
            // checkBoxNotReachable
            // 
            this.checkBoxNotReachable.AutoSize = true;
            this.checkBoxNotReachable.Location = new System.Drawing.Point(10, 100);
            this.checkBoxNotReachable.Name = "checkBoxNotReachable";
            this.checkBoxNotReachable.Size = new System.Drawing.Size(93, 17);
            this.checkBoxNotReachable.TabIndex = 6;
            this.checkBoxNotReachable.Text = "Not reachable";
            this.checkBoxNotReachable.UseVisualStyleBackColor = true;
            this.checkBoxNotReachable.CheckedChanged += new System.EventHandler(this.checkBoxNotReachable_CheckedChanged);
            // 
            // textBoxNoReply
            // 
            this.textBoxNoReply.Location = new System.Drawing.Point(232, 72);
            this.textBoxNoReply.MaxLength = 20;
            this.textBoxNoReply.Name = "textBoxNoReply";
            this.textBoxNoReply.Size = new System.Drawing.Size(125, 20);
            this.textBoxNoReply.TabIndex = 5;
            this.textBoxNoReply.TextChanged += new System.EventHandler(this.textBoxNoReply_TextChanged);
            // 
            // checkBoxNoReply
            // 
            this.checkBoxNoReply.AutoSize = true;
            this.checkBoxNoReply.Location = new System.Drawing.Point(10, 74);
            this.checkBoxNoReply.Name = "checkBoxNoReply";
            this.checkBoxNoReply.Size = new System.Drawing.Size(65, 17);
            this.checkBoxNoReply.TabIndex = 4;
            this.checkBoxNoReply.Text = "No reply";
            this.checkBoxNoReply.UseVisualStyleBackColor = true;
            this.checkBoxNoReply.CheckedChanged += new System.EventHandler(this.checkBoxNoReply_CheckedChanged);
            // 
            // textBoxWhenBusy
            // 
            this.textBoxWhenBusy.Location = new System.Drawing.Point(232, 46);
            this.textBoxWhenBusy.MaxLength = 20;
            this.textBoxWhenBusy.Name = "textBoxWhenBusy";
            this.textBoxWhenBusy.Size = new System.Drawing.Size(125, 20);
            this.textBoxWhenBusy.TabIndex = 3;
            this.textBoxWhenBusy.TextChanged += new System.EventHandler(this.textBoxWhenBusy_TextChanged);
            // 
            // checkBoxWhenBusy
            // 
            this.checkBoxWhenBusy.AutoSize = true;
            this.checkBoxWhenBusy.Location = new System.Drawing.Point(10, 48);
            this.checkBoxWhenBusy.Name = "checkBoxWhenBusy";
            this.checkBoxWhenBusy.Size = new System.Drawing.Size(80, 17);
            this.checkBoxWhenBusy.TabIndex = 2;
            this.checkBoxWhenBusy.Text = "When busy";
            this.checkBoxWhenBusy.UseVisualStyleBackColor = true;
            this.checkBoxWhenBusy.CheckedChanged += new System.EventHandler(this.checkBoxWhenBusy_CheckedChanged);
            // 
            // textBoxAlways
            // 
            this.textBoxAlways.Location = new System.Drawing.Point(232, 21);
            this.textBoxAlways.MaxLength = 20;
            this.textBoxAlways.Name = "textBoxAlways";
            this.textBoxAlways.Size = new System.Drawing.Size(125, 20);
            this.textBoxAlways.TabIndex = 1;
            this.textBoxAlways.TextChanged += new System.EventHandler(this.textChangedAlways);
            this.textBoxAlways.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // checkBoxAlways
            // 
            this.checkBoxAlways.AutoSize = true;
            this.checkBoxAlways.Location = new System.Drawing.Point(10, 22);
            this.checkBoxAlways.Name = "checkBoxAlways";
            this.checkBoxAlways.Size = new System.Drawing.Size(59, 17);
            this.checkBoxAlways.TabIndex = 0;
            this.checkBoxAlways.Text = "Always";
            this.checkBoxAlways.UseVisualStyleBackColor = true;
            this.checkBoxAlways.CheckedChanged += new System.EventHandler(this.CheckedChangedAlways);
            this.checkBoxAlways.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelRetrieve
            // 
            this.labelRetrieve.AutoSize = true;
            this.labelRetrieve.BackColor = System.Drawing.Color.Transparent;
            this.labelRetrieve.Location = new System.Drawing.Point(9, 35);
            this.labelRetrieve.Name = "labelRetrieve";
            this.labelRetrieve.Size = new System.Drawing.Size(249, 13);
            this.labelRetrieve.TabIndex = 16;
            this.labelRetrieve.Text = "Get my current forwarding settings from the network";
            // 
            // buttonRetrieve
            // 
            this.buttonRetrieve.Location = new System.Drawing.Point(12, 51);
            this.buttonRetrieve.Name = "buttonRetrieve";
            this.buttonRetrieve.Size = new System.Drawing.Size(75, 23);
            this.buttonRetrieve.TabIndex = 12;
            this.buttonRetrieve.Text = "Retrieve";
            this.buttonRetrieve.UseVisualStyleBackColor = true;
            this.buttonRetrieve.Click += new System.EventHandler(this.ClickButtonRetrieve);
            this.buttonRetrieve.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // radioButtonData
            // 
            this.radioButtonData.AutoSize = true;
            this.radioButtonData.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonData.Location = new System.Drawing.Point(118, 110);
            this.radioButtonData.Name = "radioButtonData";
            this.radioButtonData.Size = new System.Drawing.Size(48, 17);
            this.radioButtonData.TabIndex = 15;
            this.radioButtonData.TabStop = true;
            this.radioButtonData.Text = "Data";
            this.radioButtonData.UseVisualStyleBackColor = false;
            this.radioButtonData.CheckedChanged += new System.EventHandler(this.radioButtonData_CheckedChanged);
            // 
            // radioButtonFax
            // 
            this.radioButtonFax.AutoSize = true;
            this.radioButtonFax.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonFax.Location = new System.Drawing.Point(70, 110);
            this.radioButtonFax.Name = "radioButtonFax";
            this.radioButtonFax.Size = new System.Drawing.Size(42, 17);
            this.radioButtonFax.TabIndex = 14;
            this.radioButtonFax.TabStop = true;
            this.radioButtonFax.Text = "Fax";
            this.radioButtonFax.UseVisualStyleBackColor = false;
            this.radioButtonFax.CheckedChanged += new System.EventHandler(this.radioButtonFax_CheckedChanged);
            // 
            // radioButtonVoice
            // 
            this.radioButtonVoice.AutoSize = true;
            this.radioButtonVoice.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonVoice.Location = new System.Drawing.Point(12, 110);
            this.radioButtonVoice.Name = "radioButtonVoice";
            this.radioButtonVoice.Size = new System.Drawing.Size(52, 17);
            this.radioButtonVoice.TabIndex = 13;
            this.radioButtonVoice.TabStop = true;
            this.radioButtonVoice.Text = "Voice";
            this.radioButtonVoice.UseVisualStyleBackColor = false;
            this.radioButtonVoice.CheckedChanged += new System.EventHandler(this.radioButtonVoice_CheckedChanged);
            // 
            // SettingsDivertView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.buttonRetrieve);
            this.Controls.Add(this.groupBoxWhenToForwarCalls);
            this.Controls.Add(this.labelRetrieve);
            this.Controls.Add(this.radioButtonData);
            this.Controls.Add(this.radioButtonFax);
            this.Controls.Add(this.radioButtonVoice);
            this.Name = "SettingsDivertView";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.Load += new System.EventHandler(this.SettingsDivertView_Load);
            this.Controls.SetChildIndex(this.radioButtonVoice, 0);
            this.Controls.SetChildIndex(this.radioButtonFax, 0);
            this.Controls.SetChildIndex(this.radioButtonData, 0);
            this.Controls.SetChildIndex(this.labelRetrieve, 0);
            this.Controls.SetChildIndex(this.groupBoxWhenToForwarCalls, 0);
            this.Controls.SetChildIndex(this.buttonRetrieve, 0);
            this.groupBoxWhenToForwarCalls.ResumeLayout(false);
            this.groupBoxWhenToForwarCalls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
