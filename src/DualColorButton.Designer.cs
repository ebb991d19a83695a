namespace ZenriVel.MotionEffectUI
{
	partial class DualColorButton
	{
		private System.ComponentModel.IContainer? components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (textureBrush != null)
			{
				textureBrush.Dispose();
				textureBrush = null;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			CheckBox1 = new CheckBox();
			SuspendLayout();
			// 
			// CheckBox1
			// 
			CheckBox1.AutoSize = true;
			CheckBox1.BackColor = Color.Transparent;
			CheckBox1.FlatAppearance.BorderSize = 0;
			CheckBox1.FlatStyle = FlatStyle.Flat;
			CheckBox1.Location = new Point(0, 0);
			CheckBox1.Margin = new Padding(0);
			CheckBox1.Name = "CheckBox1";
			CheckBox1.Size = new Size(12, 11);
			CheckBox1.TabIndex = 0;
			CheckBox1.UseVisualStyleBackColor = false;
			CheckBox1.CheckedChanged += CheckBox1_CheckedChanged;
			// 
			// DualColorButton
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackgroundImage = Properties.Resources.TransparentBackgroundTile;
			BorderStyle = BorderStyle.FixedSingle;
			Controls.Add(CheckBox1);
			Cursor = Cursors.Hand;
			DoubleBuffered = true;
			MinimumSize = new Size(32, 22);
			Name = "DualColorButton_Control";
			Size = new Size(30, 20);
			ResumeLayout(false);
			PerformLayout();
		}

		private CheckBox CheckBox1;
	}
}
