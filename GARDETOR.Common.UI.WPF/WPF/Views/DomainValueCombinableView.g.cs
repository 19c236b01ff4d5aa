namespace GARDETOR.Common.UI.WPF.Views
{
    /// <summary>
    /// DomainValueCombinableView: written as the markup compiler would generate it, loading
    /// DomainValueCombinableView.xaml from this assembly.
    /// </summary>
    public partial class DomainValueCombinableView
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
            XamlComponentLoader.LoadComponent(this, typeof(DomainValueCombinableView));
        }
    }
}
