namespace GARDETOR.Common.UI.WPF.Views
{
    /// <summary>
    /// InputPromptTextView: written as the markup compiler would generate it, loading InputPromptTextView.xaml from this
    /// assembly.
    /// </summary>
    public partial class InputPromptTextView
    {
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            XamlComponentLoader.LoadComponent(this, typeof(InputPromptTextView));
        }
    }
}
