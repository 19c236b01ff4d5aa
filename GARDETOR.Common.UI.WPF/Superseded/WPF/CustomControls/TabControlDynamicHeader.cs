/*
 * A tab control that keeps the selected tab in the middle of its header row by rotating its
 * ObservableCollection<ATabPageViewModel> ItemsSource until the selected item sits at index
 * Count/2. When the real count is even, it appends the first item again so the count becomes odd,
 * and DynamicMargin shifts the row by half a tab width. While it rearranges, the _working flag
 * mutes its own selection, items and items-source handlers. Nothing runs before Loaded, which
 * computes placement and then makes the first shift.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GARDETOR.Common.UI.WPF.ViewModels;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    public class TabControlDynamicHeader : TabControl
    {
        private bool _loaded;
        /// <summary>
        /// True only when the real item count is even and above zero; it decides whether
        /// ShiftAndUpdateHeader appends a duplicate.
        /// </summary>
        private bool _evenItemsCount;
        /// <summary>
        /// Set for the whole of ShiftAndUpdateHeader so that the collection moves and the
        /// SelectedIndex reset it causes are not handled again.
        /// </summary>
        private bool _working;
        /// <summary>
        /// True while the last item is the appended duplicate; it is removed at the start of the
        /// next shift and left out of RealItemsCount.
        /// </summary>
        private bool _itemProgrammaticalyAdded;

        public static readonly DependencyProperty DynamicMarginProperty = DependencyProperty.Register("DynamicMargin", typeof(Thickness), typeof(TabControlDynamicHeader), new PropertyMetadata(new Thickness()));

        static TabControlDynamicHeader()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlDynamicHeader), new FrameworkPropertyMetadata(typeof(TabControlDynamicHeader)));
            // The solution to this problem is overriding DefaultStyleKey dependency property
        }

        public TabControlDynamicHeader()
        {
            // Both ShiftAndUpdateHeader and UpdateHeaderPlacement return early until this handler
            // sets _loaded, because tab widths can only be measured once the visual tree exists.
            Loaded += TabControlDynamicHeader_Loaded;
        }

        void TabControlDynamicHeader_Loaded(object sender, RoutedEventArgs e)
        {
            _loaded = true;
            UpdateHeaderPlacement();
            ShiftAndUpdateHeader();
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (_working)
                return;
            base.OnItemsSourceChanged(oldValue, newValue);
        }

        /// <summary>
        /// The shift runs before the base raises SelectionChanged; selection changes made during
        /// the shift skip the base entirely.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (_working)
                return;
            ShiftAndUpdateHeader();
            base.OnSelectionChanged(e);
        }

        private int RealItemsCount
        {
            // Example: four tabs plus the appended duplicate give Items.Count 5 and RealItemsCount
            // 4.
            get { return Items.Count - (_itemProgrammaticalyAdded ? 1 : 0); }
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_working)
                return;
            UpdateHeaderPlacement();
            base.OnItemsChanged(e);
        }

        private void ShiftAndUpdateHeader()
        {
            if (!_loaded)
                return;
            _working = true;
            // ItemsSource must be this exact collection type; otherwise items is null and the
            // RemoveAt or Move below throws once there are items.
            ObservableCollection<ATabPageViewModel> items = ItemsSource as ObservableCollection<ATabPageViewModel>;
            if (_itemProgrammaticalyAdded)
            {
                // The duplicate is removed first so the rotation below works on the real items
                // only.
                items.RemoveAt(Items.Count - 1);
                _itemProgrammaticalyAdded = false;
            }
            if (Items.Count == 0)
            {
                _working = false;
                return;
            }
            // Worked example: [a,b,c,d] with d selected (index 3) gives lastIndex 2 and
            // numberPlus1 (4+2-3)%4 = 3. Three moves give [b,c,d,a], with d at index 2, and the
            // even count then appends b.
            int lastIndex = Items.Count / 2;
            int numberPlus1 = (Items.Count + lastIndex - SelectedIndex) % Items.Count;
            for (int i = 0; i < numberPlus1; i++)
            {
                // Each Move takes the last item to the front, rotating the collection right by
                // one.
                items.Move(Items.Count - 1, 0);
            }
            if (_evenItemsCount)
            {
                // The same view model instance is added a second time, so it shows as two tabs.
                items.Add(items[0]);
                _itemProgrammaticalyAdded = true;
            }
            SelectedIndex = lastIndex;
            _working = false;
        }

        private void UpdateHeaderPlacement()
        {
            if (!_loaded || _working)
                return;
            // Needs at least one generated TabItem in the visual tree. For example, a tab width of
            // 80 gives margins Left -40 and Right -40.
            _evenItemsCount = RealItemsCount != 0 && RealItemsCount % 2 == 0;
            if (_evenItemsCount)
            {
                double width = GetTabItem(this).ActualWidth;
                DynamicMargin = new Thickness { Left = -width / 2, Right = -width / 2 };
            }
            else
            {
                DynamicMargin = new Thickness();
            }
        }

        public Thickness DynamicMargin
        {
            get { return (Thickness)GetValue(DynamicMarginProperty); }
            set { SetValue(DynamicMarginProperty, value); }
        }

        /// <summary>
        /// First checks all direct children for a TabItem, then recurses into each child in order;
        /// it returns the first match or null.
        /// </summary>
        private TabItem GetTabItem(DependencyObject dependencyObject)
        {
            //Search for tab item
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                TabItem child = VisualTreeHelper.GetChild(dependencyObject, i) as TabItem;
                if (child != null)
                    return child;
            }
            //Search deeper
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);
                TabItem grandChild = GetTabItem(child);
                if (grandChild != null)
                    return grandChild;
            }
            return null;
        }
    }
}
