namespace GARDETOR.Common.UI
{
    /// <summary>
    /// A dialog window shown to a user.
    /// </summary>
    public abstract class ADialog : IDialog
    {
        /// <summary>
        /// Shows dialog that runs modally until user picks one of OK or Cancel buttons.
        /// </summary>
        /// <returns>Result of the dialog.</returns>
        public abstract DialogResultGI ShowDialog();

        /// <summary>
        /// Shows dialog that runs modally until user picks one of OK or Cancel buttons.
        /// </summary>
        /// <param name="owner">Owner window of the dialog. Dialog is positioned in center of this window.</param>
        /// <returns>Result of the dialog.</returns>
        public abstract DialogResultGI ShowDialog(IWindow owner);

        /// <summary>
        /// Dialog's title.
        /// </summary>
        public string Title { get; set; }
    }
}
