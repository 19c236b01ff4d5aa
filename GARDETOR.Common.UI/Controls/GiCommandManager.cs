/*
 * Janus command manager with two helpers. Each helper creates a command from a key and label and
 * attaches an optional picture. It then appends the command to a command bar or to another
 * command's submenu, and returns it so that deeper levels can be built on it.
 */
using System.ComponentModel;
using System.Drawing;

using Janus.Windows.UI.CommandBars;

namespace GARDETOR.Common.UI.Controls
{
    public class GiCommandManager : UICommandManager
    {
        private IContainer components = null;

        /// <summary>
        /// Constructeur hérité de Janus.Windows.UI.CommandBars.UICommandManager
        /// </summary>
        public GiCommandManager()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers with the given container so that disposing the container also disposes this
        /// manager.
        /// </summary>
        public GiCommandManager(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// An Image instance goes to the command's Image, and only an object whose exact type is
        /// Icon goes to Icon. Any other object is ignored and the command is still added.
        /// </summary>
        public UICommand AddMenu(ref UICommandBar command, string Key, string Libelle, object Image)
        {
            UICommand subcommand = new UICommand(Key, Libelle);

            if (Image != null)
            {
                if (Image is System.Drawing.Image)
                {
                    subcommand.Image = (Image)Image;
                }
                else if (Image.GetType() == typeof(System.Drawing.Icon))
                {
                    subcommand.Icon = (Icon)Image;
                }
            }

            command.Commands.Add(subcommand);

            return subcommand;
        }

        /// <summary>
        /// Same as AddMenu, but nests the new command under an existing command, and the picture
        /// may be left out.
        /// </summary>
        public UICommand addSousMenu(ref UICommand command, string Key, string Libelle, object Image = null)
        {
            UICommand subcommand = new UICommand(Key, Libelle);

            if (Image != null)
            {
                if (Image is System.Drawing.Image)
                {
                    subcommand.Image = (Image)Image;
                }
                else if (Image.GetType() == typeof(System.Drawing.Icon))
                {
                    subcommand.Icon = (Icon)Image;
                }
            }

            command.Commands.Add(subcommand);

            return subcommand;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)

                    components.Dispose();

            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
