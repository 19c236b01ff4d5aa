/*
 * Keeps the selected tab header in the middle of the header row by rotating the tab view models
 * and animating a margin. After the first Loaded, DefineHeaderParameters records the tab count,
 * the width of the first header and a rest margin, and publishes them in DynamicMargin. On a
 * selection change, a worker thread runs ShiftHeader on the UI thread, which copies tabs onto one
 * end of ItemsSource and selects again. SetMargin then slides DynamicMargin step by step on its
 * own thread, removes the copies, resets the margin and restores the selection. The _working flag
 * spans this whole sequence; selection and item changes made during it are undone or ignored.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.UI.WPF.ViewModels;
using System.Collections.ObjectModel;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    public class TabControlDynamicHeader : TabControl
    {
        /// <summary>
        /// Written only by this class, always through the UI thread, as the offset of the header
        /// row.
        /// </summary>
        public static readonly DependencyProperty DynamicMarginProperty = DependencyProperty.Register("DynamicMargin", typeof(Thickness), typeof(TabControlDynamicHeader), new PropertyMetadata(new Thickness()));

        static TabControlDynamicHeader()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlDynamicHeader), new FrameworkPropertyMetadata(typeof(TabControlDynamicHeader)));
        }

        private bool _initiallyLoaded;
        private bool _working;
        /// <summary>
        /// Counts the copies made for one shift. A positive count means copies were appended at the
        /// end and are dropped from the front; a negative count means copies were inserted at the
        /// front and are dropped from the end.
        /// </summary>
        private int _addedItems;
        private ATabPageViewModel _originalSelectedItem;
        /// <summary>
        /// Count, parity, width and margin are measured at rest and reused for every shift until
        /// the item set changes.
        /// </summary>
        private int _initialHeaderElementCount;
        private bool _initialHeaderElementCountIsEven;
        /// <summary>
        /// True while an extra copy of one tab makes an even tab count odd, so that a middle index
        /// exists. The copy stays between shifts and is taken out at the start of the next one.
        /// </summary>
        private bool _addedItemForBeingUneven;
        private double _initialHeaderElementWidth;
        private Thickness _initialHeaderMargin;

        /// <summary>
        /// The first lock serialises selection workers; the second serialises margin animations.
        /// </summary>
        private object _lockSelectionChanged = new object();
        private object _setMarginLock = new object();

        public TabControlDynamicHeader() : base()
        {
            Loaded += TabControlDynamicHeader_Loaded;
        }

        private void TabControlDynamicHeader_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again, for example after the control is re-added to the tree; only
            // the first one measures and shifts.
            if (_initiallyLoaded)
                return;
            else
                _initiallyLoaded = true;

            DefineHeaderParameters();

            ShiftHeader(SelectedItem);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // During a shift, the collection edits move the selection. This puts back the item
            // being centred and skips the base handler.
            if (_working)
            {
                if (_originalSelectedItem != null && !_originalSelectedItem.Equals(SelectedItem))
                    SelectedItem = _originalSelectedItem;

                return;
            }

            // The args and the newly selected item travel to the worker as a two-element array:
            // [0] is the event args and [1] is the item to centre.
            IThread thread = Global.Core.TaskManagement.ThreadFactory.Create(SelectionChangedDoWork, new object[] { e, SelectedItem });
            thread.Start();
        }

        private void SelectionChangedDoWork(object threadObject)
        {
            lock (_lockSelectionChanged)
            {
                // Both calls are marshalled to the UI thread and block the worker, so the rotation
                // is set up before the base selection handling runs.
                ShiftHeader((threadObject as object[])[1]);
                BaseOnSelectionChanged(threadObject);
            }
        }

        private delegate void BaseOnSelectionChangedDelegate(object threadObject);
        
        private void BaseOnSelectionChanged(object threadObject)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new BaseOnSelectionChangedDelegate(BaseOnSelectionChanged), new object[] { threadObject });
                return;
            }

            SelectionChangedEventArgs e = (threadObject as object[])[0] as SelectionChangedEventArgs;
            base.OnSelectionChanged(e);
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_working)
                return;

            if (_addedItemForBeingUneven)
            {
                _addedItemForBeingUneven = false;
                throw new NotImplementedException("Auflistung hat sich geändert, ein Item von diesem Element wurde programmatisch hinzugefügt, es muss wieder geeignet entfernt werden.");
            }
            DefineHeaderParameters();

            base.OnItemsChanged(e);
        }

        private delegate void ShiftAndUpdateHeaderDelegate(object originalSelectedItem);

        private void ShiftHeader(object originalSelectedItem)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new ShiftAndUpdateHeaderDelegate(ShiftHeader), new object[] { originalSelectedItem });
                return;
            }

            // Nothing is shifted before the first Loaded measurement, while another shift is
            // still animating, or when there is no tab to shift.
            if (!_initiallyLoaded || _working || Items.Count == 0)
                return;

            _working = true;

            // Kept for the whole shift so that OnSelectionChanged and
            // UpdateSelectedPropertiesThreadSafe can restore it.
            _originalSelectedItem = originalSelectedItem as ATabPageViewModel;

            int initialIndex = SelectedIndex;
            // All rotation is done on ItemsSource, so the control expects an
            // ObservableCollection<ATabPageViewModel> there.
            ObservableCollection<ATabPageViewModel> itemsSource = ItemsSource as ObservableCollection<ATabPageViewModel>;

            bool cameWithPositionZero = false;
            // Removes the padding copy from the previous shift. If the selected tab is at the last
            // index, index 0 is removed instead so that the selected entry survives, and
            // cameWithPositionZero records that the padding goes back at the front.
            if (_addedItemForBeingUneven)
            {
                if (initialIndex == Items.Count - 1)
                {
                    cameWithPositionZero = true;
                    itemsSource.RemoveAt(0);
                }
                else
                    itemsSource.RemoveAt(Items.Count - 1);

                _addedItemForBeingUneven = false;
            }

            // stepCount is the middle index of the measured row. stepAmount is how many places the
            // selected tab must move: positive means right, negative means left. For example, 5
            // tabs with index 4 selected give 2 and -2.
            int stepCount = _initialHeaderElementCount / 2;
            int stepAmount = stepCount - initialIndex;

            // Taken before any padding is added. The front inserts below keep reading this index
            // while the list grows, so they copy the tail from its last entry backwards.
            int i = Items.Count - 1;


            if (_initialHeaderElementCountIsEven)
            {
                if (cameWithPositionZero)
                {
                    // The padding goes back at the front as a copy of the current last entry. The
                    // selection is set again because inserting at index 0 moved it.
                    itemsSource.Insert(0, itemsSource[Items.Count - 1]);
                    SelectedIndex = initialIndex;
                }
                else
                    itemsSource.Add(itemsSource[0]);

                _addedItemForBeingUneven = true;
            }

            // Example: tabs [A B C D E] with E selected append A and B, giving [A B C D E A B].
            // Dropping the first two later leaves [C D E A B], with E in the middle.
            if (stepAmount < 0)
            {
                // In the even case, copying starts past index 0, because the entry there already
                // has a duplicate as the padding.
                i = _initialHeaderElementCountIsEven ? 1 : 0;
                for (int j = stepAmount; j < 0; j++)
                {
                    itemsSource.Add(itemsSource[i++]);
                    _addedItems++;
                }
            }
            // Example: tabs [A B C D E] with A selected insert E and then D at the front, giving
            // [D E A B C D E] with index 2 selected. Dropping the last two later leaves [D E A B
            // C].
            if (stepAmount > 0)
            {
                for (int j = 0; j < stepAmount; j++)
                {
                    itemsSource.Insert(0, itemsSource[i]);
                    _addedItems--;
                }

                SelectedIndex = stepCount;
            }

            // The header row is displaced by stepAmount header widths; 100-wide headers and
            // stepAmount -2 give -200.
            double newInitialHeaderWidth = _initialHeaderElementWidth * stepAmount;

            // The animation runs on its own thread so the UI thread can draw each step.
            // ShiftHeader returns with _working still true.
            IThread thread = Global.Core.TaskManagement.ThreadFactory.Create(SetMargin, newInitialHeaderWidth);
            thread.Start();
        }

        private delegate void RemoveAddedItemsThreadSafeDelegate();

        private void RemoveAddedItemsThreadSafe()
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new RemoveAddedItemsThreadSafeDelegate(RemoveAddedItemsThreadSafe));
                return;
            }

            ObservableCollection<ATabPageViewModel> itemsSource = ItemsSource as ObservableCollection<ATabPageViewModel>;
            // The same number of entries is removed from the end opposite to where the copies
            // went, which leaves the rotated order with the selected tab in the middle.
            if (_addedItems > 0)
            {
                for (int i = 0; i < _addedItems; i++)
                    itemsSource.RemoveAt(0);
            }
            if (_addedItems < 0)
            {
                for (int i = _addedItems; i < 0; i++)
                    itemsSource.RemoveAt(Items.Count - 1);
            }
            _addedItems = 0;
        }

        private void SetMargin(object threadData)
        {
            lock (_setMarginLock)
            {
                double difference = (double)threadData;

                // Step size in device-independent units per 5 ms tick; it is signed below to
                // follow the direction.
                int change = 7;

                Thickness t = new Thickness();
                // The start margin holds the row displaced by difference. With a rest margin of 0,
                // difference -200 starts Right at -200, and +200 starts Left at -200.
                if (difference < 0)
                {
                    t.Left = _initialHeaderMargin.Left;
                    t.Right = _initialHeaderMargin.Right + difference;
                }
                if (difference > 0)
                {
                    t.Left = _initialHeaderMargin.Left - difference;
                    t.Right = _initialHeaderMargin.Right;
                }

                SetMarginThreadSafe(t);

                int direction = difference < 0 ? -1 : 1;
                change *= direction;

                // Each tick moves Left and Right by 7 in opposite directions until the displaced
                // side reaches rest. Starting from Right -200, the 29th tick passes 0, and the
                // clamp then sets Right to rest and Left to rest plus difference.
                while ((difference > 0 || t.Right < _initialHeaderMargin.Right) && (difference < 0 || t.Left < _initialHeaderMargin.Left))
                {
                    Global.Core.TaskManagement.ThreadManager.Sleep(new TimeSpan(0, 0, 0, 0, 5));

                    t.Left += change;
                    t.Right -= change;

                    if (difference < 0 && t.Right > _initialHeaderMargin.Right)
                    {
                        t.Left = _initialHeaderMargin.Left + difference;
                        t.Right = _initialHeaderMargin.Right;
                    }
                    if (difference > 0 && t.Left > _initialHeaderMargin.Left)
                    {
                        t.Left = _initialHeaderMargin.Left;
                        t.Right = _initialHeaderMargin.Right - difference;
                    }

                    SetMarginThreadSafe(t);
                }

                // Dropping the copies removes the same header width the margin has just slid by,
                // so resetting the margin afterwards returns the row to rest with the selected tab
                // centred.
                RemoveAddedItemsThreadSafe();

                SetMarginThreadSafe(_initialHeaderMargin);
            }

            // _working is cleared only after the selection has been restored, outside the margin
            // lock.
            UpdateSelectedPropertiesThreadSafe();

            _working = false;
        }

        private delegate void SetSelectedPropertiesThreadSafeDelegate();

        private void UpdateSelectedPropertiesThreadSafe()
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetSelectedPropertiesThreadSafeDelegate(UpdateSelectedPropertiesThreadSafe));
                return;
            }

            // Restores the tab chosen before the shift; IndexOf gives the first position of that
            // item in the rotated list.
            SelectedItem = _originalSelectedItem;
            SelectedIndex = Items.IndexOf(_originalSelectedItem);

            _originalSelectedItem = null;
        }

        private delegate void SetMarginThreadSafeDelegate(Thickness t);
        private void SetMarginThreadSafe(Thickness t)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetMarginThreadSafeDelegate(SetMarginThreadSafe), t);
                return;
            }

            DynamicMargin = t;
        }

        private void DefineHeaderParameters()
        {
            if (!_initiallyLoaded || _working)
                return;

            _initialHeaderElementCount = Items.Count;
            _initialHeaderElementCountIsEven = Items.Count % 2 == 0;

            // Every header is taken to be as wide as the first TabItem found in the visual tree.
            // The width is 0 if none has been generated yet.
            TabItem firstTabItem = GetTabItem(this);
            _initialHeaderElementWidth = firstTabItem != null ? firstTabItem.ActualWidth : 0;

            _initialHeaderMargin = new Thickness();
            // For an even count, both sides rest at minus half a header width; for example, 4
            // headers 100 wide give -50 and -50. Odd counts rest at zero.
            if (_initialHeaderElementCountIsEven)
            {
                _initialHeaderMargin.Left = -_initialHeaderElementWidth / 2;
                _initialHeaderMargin.Right = _initialHeaderMargin.Left;
            }

            DynamicMargin = _initialHeaderMargin;
        }

        public Thickness DynamicMargin
        {
            get { return (Thickness)GetValue(DynamicMarginProperty); }
            set { SetValue(DynamicMarginProperty, value); }
        }

        private TabItem GetTabItem(DependencyObject dependencyObject)
        {
            // A TabItem among the direct children wins. Otherwise the children's subtrees are
            // searched in order, each by the same rule.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                TabItem tabItem = VisualTreeHelper.GetChild(dependencyObject, i) as TabItem;

                if (tabItem != null)
                    return tabItem;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                DependencyObject d = VisualTreeHelper.GetChild(dependencyObject, i);

                TabItem tabItem = GetTabItem(d);
                if (tabItem != null)
                    return tabItem;
            }

            return null;
        }
    }
}
