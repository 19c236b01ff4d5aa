/*
 * A TabControl whose content area can be collapsed by clicking the tab strip, with its sizing
 * values kept in step with an ATabControlCollapsibleViewModel DataContext. On its first render it
 * finds the items-host panel and hooks mouse handlers to it: a left-button release toggles
 * Collapsed, unless the same click changed the selection, in which case the control expands
 * instead. DataContext, HeaderSize, Margin and SizeIsMaximized changes all go through
 * SetVariables, which pushes header size, maximized state and margin to the view model.
 */
namespace GARDETOR.Common.UI.WPF.CustomControls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    public class TabControlCollapsible : TabControl
    {
        public static readonly DependencyProperty CollapsedProperty = DependencyProperty.Register("Collapsed", typeof(bool), typeof(TabControlCollapsible), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty CollapseOnHeaderClickProperty = DependencyProperty.Register("CollapseOnHeaderClick", typeof(bool), typeof(TabControlCollapsible), new PropertyMetadata(true));
        public static readonly DependencyProperty HeaderSizeProperty = DependencyProperty.Register("HeaderSize", typeof(GridLength), typeof(TabControlCollapsible), new PropertyMetadata(GridLength.Auto, HeaderSizeChangedCallback));

        /// <summary>
        /// _initialized is set once the tab panel handlers are attached;
        /// _ignoreMouseUpDueToSelectionChanged spans one press-and-release.
        /// </summary>
        private bool _initialized;
        private bool _ignoreMouseUpDueToSelectionChanged;

        static TabControlCollapsible()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlCollapsible), new FrameworkPropertyMetadata(typeof(TabControlCollapsible)));
        }

        public static readonly DependencyProperty SizeIsMaximizedProperty = DependencyProperty.Register("SizeIsMaximized", typeof(bool), typeof(TabControlCollapsible), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty SizeIsStandardProperty = DependencyProperty.Register("SizeIsStandard", typeof(bool), typeof(TabControlCollapsible), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty SizeStandardValueProperty = DependencyProperty.Register("SizeStandardValue", typeof(double), typeof(TabControlCollapsible), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty SizeMaximumValueProperty = DependencyProperty.Register("SizeMaximumValue", typeof(double), typeof(TabControlCollapsible), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// -1 means no tab had been selected, so a first selection does not expand the control.
        /// </summary>
        private int _lastSelectedIndex = -1;

        public TabControlCollapsible()
        {
            DataContextChanged += TabControlCollapsible_DataContextChanged;
        }

        public bool Collapsed
        {
            get { return (bool)GetValue(CollapsedProperty); }
            set { SetValue(CollapsedProperty, value); }
        }

        public bool CollapseOnHeaderClick
        {
            get { return (bool)GetValue(CollapseOnHeaderClickProperty); }
            set { SetValue(CollapseOnHeaderClickProperty, value); }
        }

        public GridLength HeaderSize
        {
            get { return (GridLength)GetValue(HeaderSizeProperty); }
            set { SetValue(HeaderSizeProperty, value); }
        }

        /// <summary>
        /// Does nothing unless the DataContext is the expected view model, and then forwards to
        /// SetVariables.
        /// </summary>
        private static void HeaderSizeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tc = d as TabControlCollapsible;

            if (!(tc.DataContext is Common.UI.WPF.ViewModels.ATabControlCollapsibleViewModel viewModel)) return;

            SetVariables(tc);
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old view model to the new one, so only
        /// the current DataContext can drive SizeIsMaximized.
        /// </summary>
        private void TabControlCollapsible_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Common.UI.WPF.ViewModels.ATabControlCollapsibleViewModel viewModel = e.OldValue as Common.UI.WPF.ViewModels.ATabControlCollapsibleViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= ATabControlCollapsibleViewModel_PropertyChanged;
            }
            viewModel = e.NewValue as Common.UI.WPF.ViewModels.ATabControlCollapsibleViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += ATabControlCollapsibleViewModel_PropertyChanged;
            }

            SetVariables(this);
        }

        private void ATabControlCollapsibleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Common.UI.WPF.ViewModels.ATabControlCollapsibleViewModel.SizeIsMaximized)))
            {
                SizeIsMaximized = (sender as Common.UI.WPF.ViewModels.ATabControlCollapsibleViewModel).SizeIsMaximized;
            }
        }

        /// <summary>
        /// Matches by property name, so any property called HeaderSize, Margin or SizeIsMaximized
        /// resyncs the view model.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property.Name.Equals(nameof(HeaderSize)) || e.Property.Name.Equals(nameof(Margin)) || e.Property.Name.Equals(nameof(Common.UI.WPF.ViewModels.ATabControlCollapsibleViewModel.SizeIsMaximized)))
            {
                SetVariables(this);
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Sets SizeIsStandard to the opposite of SizeIsMaximized and pushes the values to the view
        /// model. For the default Auto header size, GridLength.Value passes 1.
        /// </summary>
        private static void SetVariables(TabControlCollapsible tc)
        {
            Common.UI.WPF.ViewModels.ATabControlCollapsibleViewModel viewModel = tc.DataContext as Common.UI.WPF.ViewModels.ATabControlCollapsibleViewModel;
            if (viewModel == null) return;

            tc.SizeIsStandard = !tc.SizeIsMaximized;

            viewModel.SetSizeHeaderValue(tc.HeaderSize.Value);
            viewModel.SetSizeIsMaximized(tc.SizeIsMaximized);

            // Only the margins along the axis the tab strip lies on are summed, and NaN counts as
            // 0; for example Dock.Left with margin 5,0,10,0 gives 15.
            if (tc.TabStripPlacement == Dock.Left || tc.TabStripPlacement == Dock.Right)
            {
                viewModel.SetSizeMarginValue((double.IsNaN(tc.Margin.Left) ? 0 : tc.Margin.Left) + (double.IsNaN(tc.Margin.Right) ? 0 : tc.Margin.Right));
            }

            if (tc.TabStripPlacement == Dock.Top || tc.TabStripPlacement == Dock.Bottom)
            {
                viewModel.SetSizeMarginValue((double.IsNaN(tc.Margin.Top) ? 0 : tc.Margin.Top) + (double.IsNaN(tc.Margin.Bottom) ? 0 : tc.Margin.Bottom));
            }
        }

        /// <summary>
        /// The template's panels exist only once the control is rendered, so the handlers are
        /// hooked on the first render instead of in the constructor.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (!_initialized)
            {
                Panel tabPanel = GetItemsHost(this);

                tabPanel.PreviewMouseLeftButtonDown += _tabPanel_PreviewMouseLeftButtonDown;
                tabPanel.MouseLeftButtonUp += _tabPanel_MouseLeftButtonUp;

                // Captures the selection made before rendering, so a later change from it counts
                // as a real switch.
                _lastSelectedIndex = SelectedIndex;

                _initialized = true;
            }

            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Each new press clears the flag, so only a selection change during this press can
        /// suppress the toggle.
        /// </summary>
        private void _tabPanel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _ignoreMouseUpDueToSelectionChanged = false;
        }

        /// <summary>
        /// Clicking the already selected tab changes no selection, so it toggles Collapsed.
        /// </summary>
        private void _tabPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_ignoreMouseUpDueToSelectionChanged) return;

            if (CollapseOnHeaderClick)
            {
                Collapsed = !Collapsed;
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Zu Anfang der Anwendung wird diese Methode schon aufgerufen bevor OnRender ausgeführt wurde.
            if (!_initialized) return;

            // Switching from one selected tab to another always expands, and the flag stops the
            // release of that click from collapsing again.
            if (_lastSelectedIndex != -1)
            {
                _ignoreMouseUpDueToSelectionChanged = true;

                Collapsed = false;
            }

            _lastSelectedIndex = SelectedIndex;

            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/system.windows.media.visualtreehelper.getchild(v=vs.110).aspx
        /// </summary>
        private Panel GetItemsHost(DependencyObject dependencyObject)
        {
            // Checks every direct child first and only then searches one subtree after another, so
            // the first items-host panel found is returned, or null if none exists.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                Panel panel = VisualTreeHelper.GetChild(dependencyObject, i) as Panel;
                if (panel != null && panel.IsItemsHost)
                {
                    return panel;
                }
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);

                Panel result = GetItemsHost(child);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        public bool SizeIsMaximized
        {
            get { return (bool)GetValue(SizeIsMaximizedProperty); }
            set { SetValue(SizeIsMaximizedProperty, value); }
        }

        public bool SizeIsStandard
        {
            get { return (bool)GetValue(SizeIsStandardProperty); }
            set { SetValue(SizeIsStandardProperty, value); }
        }

        public double SizeStandardValue
        {
            get { return (double)GetValue(SizeStandardValueProperty); }
            set { SetValue(SizeStandardValueProperty, value); }
        }

        public double SizeMaximumValue
        {
            get { return (double)GetValue(SizeMaximumValueProperty); }
            set { SetValue(SizeMaximumValueProperty, value); }
        }
    }
}
