// Stand-in for DevExpress.XtraBars.Docking2010 flyouts (DevExpress' flyout message boxes): a flyout action holds a caption,
// a description, an image and commands; the flyout dialog is a modal WinForms form showing them (or the given control in
// place of the description) with a button per command, whose result the dialog returns.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
    public enum FlyoutStyle { Popup, MessageBox }

    /// <summary>A button of a flyout: its text and the dialog result it gives.</summary>
    public class FlyoutCommand
    {
        public string Text { get; set; }
        public DialogResult Result { get; set; }
    }

    /// <summary>The image of a flyout action.</summary>
    public class FlyoutActionImageOptions
    {
        public Image Image { get; set; }
    }

    /// <summary>What a flyout shows: caption, description, image and commands.</summary>
    public class FlyoutAction
    {
        public FlyoutAction()
        {
            Commands = new List<FlyoutCommand>();
            ImageOptions = new FlyoutActionImageOptions();
        }

        public string Caption { get; set; }
        public string Description { get; set; }
        public IList<FlyoutCommand> Commands { get; private set; }
        public FlyoutActionImageOptions ImageOptions { get; private set; }
    }

    /// <summary>Look of a flyout.</summary>
    public class FlyoutProperties
    {
        public Size ButtonSize { get; set; }
        public FlyoutStyle Style { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking2010.Customization
{
    /// <summary>A modal dialog showing a flyout action: caption, image, description (or a control) and a button per command.</summary>
    public class FlyoutDialog : Form
    {
        private readonly Form _owner;

        public FlyoutDialog(Form owner, FlyoutAction action) : this(owner, action, null)
        {
        }

        public FlyoutDialog(Form owner, FlyoutAction action, Control content)
        {
            _owner = owner;
            Text = action.Caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            Size = new Size(600, content != null ? 450 : 240);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(8) };
            for (int i = action.Commands.Count - 1; i >= 0; i--)
            {
                FlyoutCommand command = action.Commands[i];
                buttons.Controls.Add(new Button { Text = command.Text, DialogResult = command.Result, AutoSize = true, MinimumSize = new Size(90, 30) });
            }
            Label caption = new Label { Text = action.Caption, Dock = DockStyle.Top, Height = 32, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold), Padding = new Padding(8, 8, 8, 0) };
            Control body = content ?? new Label { Text = action.Description, Dock = DockStyle.Fill, Padding = new Padding(8) };
            body.Dock = DockStyle.Fill;
            Controls.Add(body);
            if (action.ImageOptions.Image != null)
            {
                Controls.Add(new PictureBox { Image = action.ImageOptions.Image, Dock = DockStyle.Left, Width = 72, SizeMode = PictureBoxSizeMode.CenterImage });
            }
            Controls.Add(caption);
            Controls.Add(buttons);
        }

        /// <summary>Shows the dialog over its owner; returns the result of the command clicked.</summary>
        public new DialogResult ShowDialog()
        {
            return base.ShowDialog(_owner);
        }
    }
}
