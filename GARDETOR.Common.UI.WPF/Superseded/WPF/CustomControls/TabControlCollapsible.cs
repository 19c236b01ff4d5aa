/*
 * A TabControl with a two-way-bindable Collapsed flag, which a click on the tab strip toggles and
 * a change of tab clears. On first render it finds the panel that hosts the tab headers and hooks
 * its left-button events. Before that, selection changes are ignored. When a press selects a
 * different tab, OnSelectionChanged sets a flag that makes the following button-up skip the
 * toggle, so switching tabs always leaves the control expanded. Clicking the tab that is already
 * selected toggles Collapsed, as long as CollapseOnHeaderClick is true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    /// <summary>
    /// A <see cref="System.Windows.Controls.TabControl"/> that only shows tabs when Collapsed is false.
    /// </summary>
    public class TabControlCollapsible : System.Windows.Controls.TabControl
    {
        /// <summary>
        /// Identifies the CollapsedProperty.
        /// </summary>
        public static readonly DependencyProperty CollapsedProperty = DependencyProperty.Register("Collapsed", typeof(bool), typeof(TabControlCollapsible), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Identifyes the CollapseOnHeaderClickProperty.
        /// </summary>
        public static readonly DependencyProperty CollapseOnHeaderClickProperty = DependencyProperty.Register("CollapseOnHeaderClick", typeof(bool), typeof(TabControlCollapsible), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the HeaderSizeDependencyProperty.
        /// </summary>
        public static readonly DependencyProperty HeaderSizeProperty = DependencyProperty.Register("HeaderSize",
            typeof(GridLength), typeof(TabControlCollapsible), new PropertyMetadata(GridLength.Auto));

        /// <summary>
        /// Holds -1 until the first render, or while nothing is selected, so that a change from no
        /// selection does not expand the control.
        /// </summary>
        private int _lastSelectedIndex = -1;
        private bool _initialized = false;
        /// <summary>
        /// Set by a selection change and cleared by each press on the header panel, so it affects
        /// only the button-up of the press that changed the tab.
        /// </summary>
        private bool _ignoreMouseUpDueToSelectionChanged = false;

        /// <summary>
        /// Static constructor of the TabControlCollapsible class.
        /// </summary>
        static TabControlCollapsible()
        {
            // Makes the control look up a style keyed by its own type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlCollapsible), new FrameworkPropertyMetadata(typeof(TabControlCollapsible)));
        }

        /// <summary>
        /// Whether this tab control is collapsed.
        /// </summary>
        public bool Collapsed
        {
            get
            {
                return (bool)GetValue(CollapsedProperty);
            }
            set
            {
                SetValue(CollapsedProperty, value);
            }
        }

        /// <summary>
        /// Whether this tab control is collapsed on header click.
        /// </summary>
        public bool CollapseOnHeaderClick
        {
            get
            {
                return (bool)GetValue(CollapseOnHeaderClickProperty);
            }
            set
            {
                SetValue(CollapseOnHeaderClickProperty, value);
            }
        }

        /// <summary>
        /// Size of the header.
        /// </summary>
        public GridLength HeaderSize
        {
            get
            {
                return (GridLength)GetValue(HeaderSizeProperty);
            }
            set
            {
                SetValue(HeaderSizeProperty, value);
            }
        }

        /// <summary>
        /// Occurs when this element is rendered.
        /// </summary>
        /// <param name="drawingContext">The context to render.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Render is the first point here at which the template's visual tree can be searched.
            // The template must supply a Panel with IsItemsHost set, and the hooks are attached
            // only once.
            if (!_initialized)
            {
                var tabPanel = GetItemsHost(this) as Panel;

                tabPanel.PreviewMouseLeftButtonDown += this._tabPanel_PreviewMouseLeftButtonDown;
                tabPanel.MouseLeftButtonUp += this._tabPanel_MouseLeftButtonUp;

                // Records the selection that exists at hookup, so a later change can be told apart
                // from an initial one.
                _lastSelectedIndex = this.SelectedIndex;

                _initialized = true;
            }

            base.OnRender(drawingContext);
        }

        private void _tabPanel_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The tunnelling press reaches the panel before the tab item handles it and changes
            // the selection, so clearing the flag here happens before OnSelectionChanged can set
            // it.
            _ignoreMouseUpDueToSelectionChanged = false;
        }

        private void _tabPanel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_ignoreMouseUpDueToSelectionChanged)
            {
                return;
            }

            if (this.CollapseOnHeaderClick)
            {
                this.Collapsed = !this.Collapsed;
            }
        }

        /// <summary>
        /// Occurs when the selection changed.
        /// </summary>
        /// <param name="e">Selection changed arguments.</param>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (!_initialized)
            {
                return;
            }

            // Going from index 0 to 2 expands the control and suppresses the toggle. Going from -1
            // to 0 changes nothing.
            if (_lastSelectedIndex != -1)
            {
                _ignoreMouseUpDueToSelectionChanged = true;

                this.Collapsed = false;
            }

            _lastSelectedIndex = this.SelectedIndex;

            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Checks the direct children first, then searches each child depth-first. A host found
        /// directly under a node therefore wins over a deeper one, and null means no items host was
        /// found.
        /// </summary>
        private Panel GetItemsHost(DependencyObject dependencyObject)
        {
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
                Panel panel = GetItemsHost(child);

                if (panel != null)
                {
                    return panel;
                }
            }

            return null;
        }
    }
}
