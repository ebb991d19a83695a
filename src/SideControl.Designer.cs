namespace ZenriVel.MotionEffectUI;

public sealed partial class SideControl
{
    private System.ComponentModel.IContainer? components;
    private TableLayoutPanel TableLayoutPanel1 = null!;
    private CheckBox CheckBoxTop = null!;
    private CheckBox CheckBoxBottom = null!;
    private CheckBox CheckBoxLeft = null!;
    private CheckBox CheckBoxRight = null!;

    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        TableLayoutPanel1 = new TableLayoutPanel();
        CheckBoxTop = new CheckBox();
        CheckBoxBottom = new CheckBox();
        CheckBoxLeft = new CheckBox();
        CheckBoxRight = new CheckBox();
        TableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        //
        // TableLayoutPanel1
        //
        TableLayoutPanel1.ColumnCount = 3;
        TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        TableLayoutPanel1.Controls.Add(CheckBoxTop, 1, 0);
        TableLayoutPanel1.Controls.Add(CheckBoxBottom, 1, 2);
        TableLayoutPanel1.Controls.Add(CheckBoxLeft, 0, 1);
        TableLayoutPanel1.Controls.Add(CheckBoxRight, 2, 1);
        TableLayoutPanel1.Dock = DockStyle.Fill;
        TableLayoutPanel1.Location = new Point(0, 0);
        TableLayoutPanel1.Name = "TableLayoutPanel1";
        TableLayoutPanel1.RowCount = 3;
        TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
        TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
        TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
        TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        TableLayoutPanel1.Size = new Size(120, 90);
        TableLayoutPanel1.TabIndex = 0;
        //
        // CheckBoxTop
        //
        CheckBoxTop.AutoSize = true;
        TableLayoutPanel1.SetColumnSpan(CheckBoxTop, 2);
        CheckBoxTop.Location = new Point(43, 3);
        CheckBoxTop.Name = "CheckBoxTop";
        CheckBoxTop.Size = new Size(45, 17);
        CheckBoxTop.TabIndex = 0;
        CheckBoxTop.Text = "Top";
        CheckBoxTop.UseVisualStyleBackColor = true;
        CheckBoxTop.CheckedChanged += CheckBoxTop_CheckedChanged;
        //
        // CheckBoxBottom
        //
        CheckBoxBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        CheckBoxBottom.AutoSize = true;
        TableLayoutPanel1.SetColumnSpan(CheckBoxBottom, 2);
        CheckBoxBottom.Location = new Point(43, 70);
        CheckBoxBottom.Name = "CheckBoxBottom";
        CheckBoxBottom.Size = new Size(59, 17);
        CheckBoxBottom.TabIndex = 1;
        CheckBoxBottom.Text = "Bottom";
        CheckBoxBottom.UseVisualStyleBackColor = true;
        CheckBoxBottom.CheckedChanged += CheckBoxBottom_CheckedChanged;
        //
        // CheckBoxLeft
        //
        CheckBoxLeft.Anchor = AnchorStyles.Left;
        CheckBoxLeft.AutoSize = true;
        TableLayoutPanel1.SetColumnSpan(CheckBoxLeft, 2);
        CheckBoxLeft.Location = new Point(5, 36);
        CheckBoxLeft.Margin = new Padding(5);
        CheckBoxLeft.Name = "CheckBoxLeft";
        CheckBoxLeft.Size = new Size(32, 17);
        CheckBoxLeft.TabIndex = 2;
        CheckBoxLeft.Text = "L";
        CheckBoxLeft.UseVisualStyleBackColor = true;
        CheckBoxLeft.CheckedChanged += CheckBoxLeft_CheckedChanged;
        //
        // CheckBoxRight
        //
        CheckBoxRight.Anchor = AnchorStyles.Right;
        CheckBoxRight.AutoSize = true;
        CheckBoxRight.Location = new Point(83, 36);
        CheckBoxRight.Name = "CheckBoxRight";
        CheckBoxRight.Size = new Size(34, 17);
        CheckBoxRight.TabIndex = 3;
        CheckBoxRight.Text = "R";
        CheckBoxRight.TextAlign = ContentAlignment.MiddleRight;
        CheckBoxRight.UseVisualStyleBackColor = true;
        CheckBoxRight.CheckedChanged += CheckBoxRight_CheckedChanged;
        //
        // SideControl
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BorderStyle = BorderStyle.FixedSingle;
        Controls.Add(TableLayoutPanel1);
        DoubleBuffered = true;
        Name = "SideControl";
        Size = new Size(120, 90);
        TableLayoutPanel1.ResumeLayout(false);
        TableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }
}
