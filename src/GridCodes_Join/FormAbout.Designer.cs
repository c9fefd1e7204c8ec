namespace EvnoMex
{
    partial class FormAbout
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label_Name = new System.Windows.Forms.Label();
            this.label_Description = new System.Windows.Forms.Label();
            this.label_State = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.Location = new System.Drawing.Point(12, 12);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(336, 20);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "label_Name";
            // 
            // label_Description
            // 
            this.label_Description.Location = new System.Drawing.Point(12, 38);
            this.label_Description.Name = "label_Description";
            this.label_Description.Size = new System.Drawing.Size(336, 32);
            this.label_Description.TabIndex = 1;
            this.label_Description.Text = "label_Description";
            // 
            // label_State
            // 
            this.label_State.Location = new System.Drawing.Point(12, 76);
            this.label_State.Name = "label_State";
            this.label_State.Size = new System.Drawing.Size(336, 32);
            this.label_State.TabIndex = 2;
            this.label_State.Text = "label_State";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(273, 118);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // FormAbout
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 153);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.label_Description);
            this.Controls.Add(this.label_State);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_Description;
        private System.Windows.Forms.Label label_State;
        private System.Windows.Forms.Button button_OK;
    }
}
