/*
 * Picks a font and one of its characters for the sketch editor. SelectedPath is the outline of
 * that character's glyph in that font, in font units of a 100 point size.
 */
using SkiaSharp;
using ZenriVel.CommonControls;

namespace ZenriVel.MotionEffectUI
{
    public class FormSymbolPicker : FormFixedDialog
    {
        private readonly ComboBox comboBoxFont;
        private readonly TextBox textBoxCharacter;

        public FormSymbolPicker()
        {
            Text = "Character or Symbol";
            comboBoxFont = new ComboBox { Name = "comboBoxFont", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
            // No font is selected at start, so SelectedFontName is null until the caller sets it
            // or the user picks one.
            comboBoxFont.Items.AddRange(FontFamily.Families.Select(f => f.Name).OfType<object>().ToArray());
            // MaxLength limits typing to one UTF-16 code unit, so a character needing a surrogate
            // pair cannot be typed.
            textBoxCharacter = new TextBox { Name = "textBoxCharacter", MaxLength = 1, Font = new Font(Font.FontFamily, 24), Text = "A" };
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            tableLayoutPanel.Controls.Add(new Label { Text = "Font:", AutoSize = true });
            tableLayoutPanel.Controls.Add(comboBoxFont);
            tableLayoutPanel.Controls.Add(new Label { Text = "Character:", AutoSize = true });
            tableLayoutPanel.Controls.Add(textBoxCharacter);
            tableLayoutPanel.Controls.Add(buttonOK);
            tableLayoutPanel.Controls.Add(buttonCancel);
            Controls.Add(tableLayoutPanel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(320, 140);
        }

        public string? SelectedFontName
        {
            get => comboBoxFont.SelectedItem?.ToString();
            set => comboBoxFont.SelectedItem = value;
        }

        /// <summary>
        /// The first UTF-16 code unit as a number, such as 65 for "A"; 0 when the box is empty.
        /// </summary>
        public int SelectedSymbolNumber => textBoxCharacter.Text.Length > 0 ? textBoxCharacter.Text[0] : 0;

        /// <summary>
        /// Each read builds a new typeface, a 100-point font and a new path; the typeface and font
        /// are disposed on return, while the returned path belongs to the caller.
        /// </summary>
        public SKPath? SelectedPath
        {
            get
            {
                using SKTypeface typeface = SKTypeface.FromFamilyName(SelectedFontName);
                using SKFont font = new SKFont(typeface, 100);
                ushort glyph = typeface.GetGlyph(SelectedSymbolNumber);
                // Glyph id 0 means the font has no glyph for that character, so null is returned
                // instead of a path.
                return glyph == 0 ? null : font.GetGlyphPath(glyph);
            }
        }
    }
}
