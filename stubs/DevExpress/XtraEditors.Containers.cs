// Stand-in for DevExpress: labels, buttons and containers of XtraEditors, each on the nearest
// WinForms control. Own code, written from the project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, Horizontal, None, Vertical }

    public enum ImageAlignToText { None, LeftCenter, RightCenter, TopCenter, BottomCenter }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Default and Horizontal size the label to its text; None and Vertical keep the given size.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                // Vertical acts like None here; in DevExpress it keeps the width and wraps the
                // text, growing the height to fit.
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
            }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            int row = Appearance.TextOptions.VAlignment == VertAlignment.Top ? 0 : Appearance.TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 1;
            int col = Appearance.TextOptions.HAlignment == HorzAlignment.Center ? 1 : Appearance.TextOptions.HAlignment == HorzAlignment.Far ? 2 : 0;
            TextAlign = (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton button;
        private Image image;
        private SvgImage svgImage;
        private ImageAlignToText imageToTextAlignment;

        internal SimpleButtonImageOptions(SimpleButton button) { this.button = button; }

        public Image Image { get { return image; } set { image = value; Apply(); } }

        public SvgImage SvgImage { get { return svgImage; } set { svgImage = value; Apply(); } }

        public ImageAlignToText ImageToTextAlignment { get { return imageToTextAlignment; } set { imageToTextAlignment = value; Apply(); } }

        private void Apply()
        {
            button.Image = image ?? svgImage?.Render(new Size(16, 16));
            switch (imageToTextAlignment)
            {
                case ImageAlignToText.LeftCenter: button.TextImageRelation = TextImageRelation.ImageBeforeText; break;
                case ImageAlignToText.RightCenter: button.TextImageRelation = TextImageRelation.TextBeforeImage; break;
                case ImageAlignToText.TopCenter: button.TextImageRelation = TextImageRelation.ImageAboveText; break;
                case ImageAlignToText.BottomCenter: button.TextImageRelation = TextImageRelation.TextAboveImage; break;
                default: button.TextImageRelation = TextImageRelation.Overlay; break;
            }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public SimpleButtonImageOptions ImageOptions { get; }

        /// <summary>Clicks the button from code, shown or not.</summary>
        public new void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }
    }

    /// <summary>A button that stays pressed. A click toggles Checked; with a GroupIndex of 0 or
    /// more it works like a radio button among the CheckButtons of its parent with the same index
    /// (a click checks it and unchecks the others).</summary>
    public class CheckButton : SimpleButton
    {
        private bool isChecked;

        public event EventHandler CheckedChanged;

        public int GroupIndex { get; set; } = -1;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && GroupIndex >= 0 && Parent != null)
                    foreach (Control c in Parent.Controls)
                        if (c is CheckButton other && other != this && other.GroupIndex == GroupIndex)
                            other.Checked = false;
                if (value)
                    BackColor = SystemColors.ControlDark;
                else
                {
                    ResetBackColor();
                    UseVisualStyleBackColor = true;
                    Appearance.ApplyTo(this);
                }
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (GroupIndex < 0 || !Checked) Checked = !Checked;
            base.OnClick(e);
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        private string caption = "";
        private bool showCaption = true;

        /// <summary>The caption; it is empty, so not drawn, while ShowCaption is false.</summary>
        public override string Text
        {
            // While ShowCaption is false, reading Text gives an empty string, whereas DevExpress
            // still returns the caption and only hides the caption bar.
            get { return showCaption ? caption : ""; }
            set
            {
                caption = value ?? "";
                base.Text = showCaption ? caption : "";
            }
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                base.Text = value ? caption : "";
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>Two panels with a movable splitter: side by side when Horizontal (the default),
    /// one above the other otherwise. SplitterPosition is the size of Panel1.</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly Splitter splitter = new Splitter();
        private bool horizontal = true;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            // Docking goes from the last control added to the first, so Panel1 takes its side
            // first, then the splitter, and Panel2 fills the rest.
            Controls.Add(Panel2);
            Controls.Add(splitter);
            Controls.Add(Panel1);
            Arrange();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            Size = new Size(400, 200);
            SplitterPosition = 200;
        }

        public SplitGroupPanel Panel1 { get; }

        public SplitGroupPanel Panel2 { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>
        /// Nothing here reads LookAndFeel, so its settings change nothing, unlike DevExpress, where
        /// they set the control's skin.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool Horizontal
        {
            get { return horizontal; }
            set
            {
                int position = SplitterPosition;
                horizontal = value;
                Arrange();
                SplitterPosition = position;
            }
        }

        public int SplitterPosition
        {
            get { return horizontal ? Panel1.Width : Panel1.Height; }
            set
            {
                if (horizontal) Panel1.Width = value;
                else Panel1.Height = value;
            }
        }

        private void Arrange()
        {
            Panel1.Dock = horizontal ? DockStyle.Left : DockStyle.Top;
            splitter.Dock = Panel1.Dock;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
