namespace ZenriVel.MotionEffectUI
{
	partial class DualColorGroup
	{
		private System.ComponentModel.IContainer? components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DualColorGroup));
			tableLayoutPanel1 = new TableLayoutPanel();
			dualColorButton1 = new DualColorButton();
			dualColorButton2 = new DualColorButton();
			dualColorButton3 = new DualColorButton();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanel1.Controls.Add(dualColorButton1, 0, 0);
			tableLayoutPanel1.Controls.Add(dualColorButton2, 1, 0);
			tableLayoutPanel1.Controls.Add(dualColorButton3, 2, 0);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 1;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanel1.Size = new Size(198, 32);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// dualColorButton1
			// 
			dualColorButton1.BackgroundImage = (Image)resources.GetObject("dualColorButton1.BackgroundImage");
			dualColorButton1.BorderStyle = BorderStyle.FixedSingle;
			dualColorButton1.Dock = DockStyle.Fill;
			dualColorButton1.IsChecked = false;
			dualColorButton1.Location = new Point(4, 3);
			dualColorButton1.Margin = new Padding(4, 3, 4, 3);
			dualColorButton1.MinimumSize = new Size(37, 25);
			dualColorButton1.Name = "dualColorButton1";
			dualColorButton1.Size = new Size(58, 26);
			dualColorButton1.TabIndex = 0;
			dualColorButton1.ColorChanged += ColorButton_ColorChanged;
			// 
			// dualColorButton2
			// 
			dualColorButton2.BackgroundImage = (Image)resources.GetObject("dualColorButton2.BackgroundImage");
			dualColorButton2.BorderStyle = BorderStyle.FixedSingle;
			dualColorButton2.Dock = DockStyle.Fill;
			dualColorButton2.IsChecked = false;
			dualColorButton2.Location = new Point(70, 3);
			dualColorButton2.Margin = new Padding(4, 3, 4, 3);
			dualColorButton2.MinimumSize = new Size(37, 25);
			dualColorButton2.Name = "dualColorButton2";
			dualColorButton2.Size = new Size(58, 26);
			dualColorButton2.TabIndex = 1;
			dualColorButton2.ColorChanged += ColorButton_ColorChanged;
			// 
			// dualColorButton3
			// 
			dualColorButton3.BackgroundImage = (Image)resources.GetObject("dualColorButton3.BackgroundImage");
			dualColorButton3.BorderStyle = BorderStyle.FixedSingle;
			dualColorButton3.Dock = DockStyle.Fill;
			dualColorButton3.IsChecked = false;
			dualColorButton3.Location = new Point(136, 3);
			dualColorButton3.Margin = new Padding(4, 3, 4, 3);
			dualColorButton3.MinimumSize = new Size(37, 25);
			dualColorButton3.Name = "dualColorButton3";
			dualColorButton3.Size = new Size(58, 26);
			dualColorButton3.TabIndex = 2;
			dualColorButton3.ColorChanged += ColorButton_ColorChanged;
			// 
			// DualColorGroup
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel1);
			MinimumSize = new Size(60, 32);
			Name = "DualColorGroup";
			Size = new Size(198, 32);
			tableLayoutPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}

		private TableLayoutPanel tableLayoutPanel1;
		private DualColorButton dualColorButton1;
		private DualColorButton dualColorButton2;
		private DualColorButton dualColorButton3;
	}
}
