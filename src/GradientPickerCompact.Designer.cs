namespace ZenriVel.MotionEffectUI
{
    partial class GradientPickerCompact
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonChooseLeft = new System.Windows.Forms.Button();
            this.buttonCopyLeft = new System.Windows.Forms.Button();
            this.buttonSwap = new System.Windows.Forms.Button();
            this.buttonCopyRight = new System.Windows.Forms.Button();
            this.buttonChooseRight = new System.Windows.Forms.Button();
            this.buttonRandomLeft = new System.Windows.Forms.Button();
            this.buttonRandomRight = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonStatic = new System.Windows.Forms.RadioButton();
            this.radioButtonTransition = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSaved = new System.Windows.Forms.Label();
            this.buttonAddFav = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.listBoxFavs = new ZenriVel.CommonControls.ListBoxReorderable();
            this.buttonRandomCenter = new System.Windows.Forms.Button();
            this.buttonTransparentLeft = new System.Windows.Forms.Button();
            this.buttonTransparentRight = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 6;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.Controls.Add(this.buttonChooseLeft, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonCopyLeft, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonSwap, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonCopyRight, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonChooseRight, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonRandomLeft, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.buttonRandomRight, 4, 3);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.listBoxFavs, 5, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonRandomCenter, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.buttonTransparentLeft, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.buttonTransparentRight, 3, 3);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(249, 96);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // buttonChooseLeft
            // 
            this.buttonChooseLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonChooseLeft.AutoSize = true;
            this.buttonChooseLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonChooseLeft.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.color_swatch16;
            this.buttonChooseLeft.Location = new System.Drawing.Point(4, 25);
            this.buttonChooseLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
            this.buttonChooseLeft.Name = "buttonChooseLeft";
            this.buttonChooseLeft.Size = new System.Drawing.Size(22, 22);
            this.buttonChooseLeft.TabIndex = 0;
            this.buttonChooseLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonChooseLeft.UseVisualStyleBackColor = true;
            this.buttonChooseLeft.Click += new System.EventHandler(this.ButtonChooseLeft_Click);
            // 
            // buttonCopyLeft
            // 
            this.buttonCopyLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCopyLeft.AutoSize = true;
            this.buttonCopyLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCopyLeft.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.double_arrow_left16;
            this.buttonCopyLeft.Location = new System.Drawing.Point(34, 25);
            this.buttonCopyLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
            this.buttonCopyLeft.Name = "buttonCopyLeft";
            this.buttonCopyLeft.Size = new System.Drawing.Size(22, 22);
            this.buttonCopyLeft.TabIndex = 1;
            this.buttonCopyLeft.UseVisualStyleBackColor = true;
            this.buttonCopyLeft.Click += new System.EventHandler(this.ButtonCopyLeft_Click);
            // 
            // buttonSwap
            // 
            this.buttonSwap.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSwap.AutoSize = true;
            this.buttonSwap.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSwap.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.swap_23x17;
            this.buttonSwap.Location = new System.Drawing.Point(60, 24);
            this.buttonSwap.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSwap.Name = "buttonSwap";
            this.buttonSwap.Size = new System.Drawing.Size(29, 23);
            this.buttonSwap.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonSwap, "Swap colors");
            this.buttonSwap.UseVisualStyleBackColor = true;
            this.buttonSwap.Click += new System.EventHandler(this.ButtonSwap_Click);
            // 
            // buttonCopyRight
            // 
            this.buttonCopyRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonCopyRight.AutoSize = true;
            this.buttonCopyRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCopyRight.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.double_arrow_right16;
            this.buttonCopyRight.Location = new System.Drawing.Point(93, 25);
            this.buttonCopyRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
            this.buttonCopyRight.Name = "buttonCopyRight";
            this.buttonCopyRight.Size = new System.Drawing.Size(22, 22);
            this.buttonCopyRight.TabIndex = 3;
            this.buttonCopyRight.UseVisualStyleBackColor = true;
            this.buttonCopyRight.Click += new System.EventHandler(this.ButtonCopyRight_Click);
            // 
            // buttonChooseRight
            // 
            this.buttonChooseRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonChooseRight.AutoSize = true;
            this.buttonChooseRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonChooseRight.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.color_swatch16;
            this.buttonChooseRight.Location = new System.Drawing.Point(123, 25);
            this.buttonChooseRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
            this.buttonChooseRight.Name = "buttonChooseRight";
            this.buttonChooseRight.Size = new System.Drawing.Size(22, 22);
            this.buttonChooseRight.TabIndex = 4;
            this.buttonChooseRight.UseVisualStyleBackColor = true;
            this.buttonChooseRight.Click += new System.EventHandler(this.ButtonChooseRight_Click);
            // 
            // buttonRandomLeft
            // 
            this.buttonRandomLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonRandomLeft.AutoSize = true;
            this.buttonRandomLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRandomLeft.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.RandomColor16;
            this.buttonRandomLeft.Location = new System.Drawing.Point(4, 74);
            this.buttonRandomLeft.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.buttonRandomLeft.Name = "buttonRandomLeft";
            this.buttonRandomLeft.Size = new System.Drawing.Size(22, 22);
            this.buttonRandomLeft.TabIndex = 6;
            this.buttonRandomLeft.UseVisualStyleBackColor = true;
            this.buttonRandomLeft.Click += new System.EventHandler(this.ButtonRandomLeft_Click);
            // 
            // buttonRandomRight
            // 
            this.buttonRandomRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonRandomRight.AutoSize = true;
            this.buttonRandomRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRandomRight.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.RandomColor16;
            this.buttonRandomRight.Location = new System.Drawing.Point(123, 74);
            this.buttonRandomRight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.buttonRandomRight.Name = "buttonRandomRight";
            this.buttonRandomRight.Size = new System.Drawing.Size(22, 22);
            this.buttonRandomRight.TabIndex = 8;
            this.buttonRandomRight.UseVisualStyleBackColor = true;
            this.buttonRandomRight.Click += new System.EventHandler(this.ButtonRandomRight_Click);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::ZenriVel.MotionEffectUI.Properties.Resources.TransparentBackgroundTile;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel3.SetColumnSpan(this.panel1, 5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 48);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(141, 25);
            this.panel1.TabIndex = 5;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel1_Paint);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel1, 5);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.radioButtonStatic, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonTransition, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(148, 19);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // radioButtonStatic
            // 
            this.radioButtonStatic.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonStatic.AutoSize = true;
            this.radioButtonStatic.Location = new System.Drawing.Point(85, 0);
            this.radioButtonStatic.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.radioButtonStatic.Name = "radioButtonStatic";
            this.radioButtonStatic.Size = new System.Drawing.Size(63, 19);
            this.radioButtonStatic.TabIndex = 9;
            this.radioButtonStatic.Text = "1 Color";
            this.radioButtonStatic.UseVisualStyleBackColor = true;
            // 
            // radioButtonTransition
            // 
            this.radioButtonTransition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonTransition.AutoSize = true;
            this.radioButtonTransition.Checked = true;
            this.radioButtonTransition.Location = new System.Drawing.Point(3, 0);
            this.radioButtonTransition.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonTransition.Name = "radioButtonTransition";
            this.radioButtonTransition.Size = new System.Drawing.Size(76, 19);
            this.radioButtonTransition.TabIndex = 10;
            this.radioButtonTransition.TabStop = true;
            this.radioButtonTransition.Text = "Transition";
            this.radioButtonTransition.UseVisualStyleBackColor = true;
            this.radioButtonTransition.CheckedChanged += new System.EventHandler(this.RadioButtonTransition_CheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.labelSaved, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonAddFav, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonDelete, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(149, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(100, 22);
            this.tableLayoutPanel2.TabIndex = 14;
            // 
            // labelSaved
            // 
            this.labelSaved.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSaved.AutoSize = true;
            this.labelSaved.Location = new System.Drawing.Point(6, 3);
            this.labelSaved.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.labelSaved.Name = "labelSaved";
            this.labelSaved.Size = new System.Drawing.Size(38, 15);
            this.labelSaved.TabIndex = 11;
            this.labelSaved.Text = "Saved";
            // 
            // buttonAddFav
            // 
            this.buttonAddFav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddFav.AutoSize = true;
            this.buttonAddFav.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAddFav.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAddFav.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonAddFav.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.plus_16;
            this.buttonAddFav.Location = new System.Drawing.Point(50, 0);
            this.buttonAddFav.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.buttonAddFav.Name = "buttonAddFav";
            this.buttonAddFav.Size = new System.Drawing.Size(22, 22);
            this.buttonAddFav.TabIndex = 12;
            this.toolTip1.SetToolTip(this.buttonAddFav, "Add");
            this.buttonAddFav.UseVisualStyleBackColor = false;
            this.buttonAddFav.Click += new System.EventHandler(this.ButtonAddFav_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.AutoSize = true;
            this.buttonDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDelete.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.DeleteHS;
            this.buttonDelete.Location = new System.Drawing.Point(76, 0);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(22, 22);
            this.buttonDelete.TabIndex = 13;
            this.toolTip1.SetToolTip(this.buttonDelete, "Delete");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // listBoxFavs
            // 
            this.listBoxFavs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxFavs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxFavs.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.listBoxFavs.FormattingEnabled = true;
            this.listBoxFavs.Location = new System.Drawing.Point(149, 22);
            this.listBoxFavs.Margin = new System.Windows.Forms.Padding(0);
            this.listBoxFavs.Name = "listBoxFavs";
            this.tableLayoutPanel3.SetRowSpan(this.listBoxFavs, 3);
            this.listBoxFavs.Size = new System.Drawing.Size(100, 74);
            this.listBoxFavs.TabIndex = 15;
            this.listBoxFavs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ListBoxFavs_DrawItem);
            // 
            // buttonRandomCenter
            // 
            this.buttonRandomCenter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonRandomCenter.AutoSize = true;
            this.buttonRandomCenter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRandomCenter.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.RandomColor16;
            this.buttonRandomCenter.Location = new System.Drawing.Point(64, 74);
            this.buttonRandomCenter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.buttonRandomCenter.Name = "buttonRandomCenter";
            this.buttonRandomCenter.Size = new System.Drawing.Size(21, 22);
            this.buttonRandomCenter.TabIndex = 7;
            this.buttonRandomCenter.UseVisualStyleBackColor = true;
            this.buttonRandomCenter.Click += new System.EventHandler(this.ButtonRandomCenter_Click);
            // 
            // buttonTransparentLeft
            // 
            this.buttonTransparentLeft.AutoSize = true;
            this.buttonTransparentLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonTransparentLeft.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.DeleteHS;
            this.buttonTransparentLeft.Location = new System.Drawing.Point(34, 74);
            this.buttonTransparentLeft.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.buttonTransparentLeft.Name = "buttonTransparentLeft";
            this.buttonTransparentLeft.Size = new System.Drawing.Size(22, 22);
            this.buttonTransparentLeft.TabIndex = 16;
            this.buttonTransparentLeft.UseVisualStyleBackColor = true;
            this.buttonTransparentLeft.Click += new System.EventHandler(this.ButtonTransparentStart_Click);
            // 
            // buttonTransparentRight
            // 
            this.buttonTransparentRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTransparentRight.AutoSize = true;
            this.buttonTransparentRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonTransparentRight.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.DeleteHS;
            this.buttonTransparentRight.Location = new System.Drawing.Point(93, 74);
            this.buttonTransparentRight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.buttonTransparentRight.Name = "buttonTransparentRight";
            this.buttonTransparentRight.Size = new System.Drawing.Size(22, 22);
            this.buttonTransparentRight.TabIndex = 17;
            this.buttonTransparentRight.UseVisualStyleBackColor = true;
            this.buttonTransparentRight.Click += new System.EventHandler(this.ButtonTransparentEnd_Click);
            // 
            // GradientPickerCompact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MinimumSize = new System.Drawing.Size(200, 96);
            this.Name = "GradientPickerCompact";
            this.Size = new System.Drawing.Size(249, 96);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button buttonChooseLeft;
        private System.Windows.Forms.Button buttonCopyLeft;
        private System.Windows.Forms.Button buttonSwap;
        private System.Windows.Forms.Button buttonCopyRight;
        private System.Windows.Forms.Button buttonChooseRight;
        private System.Windows.Forms.Button buttonRandomLeft;
        private System.Windows.Forms.Button buttonRandomCenter;
        private System.Windows.Forms.Button buttonRandomRight;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButtonStatic;
        private System.Windows.Forms.RadioButton radioButtonTransition;
        private System.Windows.Forms.Label labelSaved;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button buttonAddFav;
        private ZenriVel.CommonControls.ListBoxReorderable listBoxFavs;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonTransparentLeft;
        private System.Windows.Forms.Button buttonTransparentRight;
    }
}
