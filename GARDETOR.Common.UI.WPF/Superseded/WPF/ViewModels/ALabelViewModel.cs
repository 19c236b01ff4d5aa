/*
 * Base view model for a clickable label with an optional pop-up. Left and right clicks from the
 * view close an open pop-up and, unless execution is blocked, run the overridable Execute or
 * ExecuteRight on a new thread, routing exceptions to BasicFrame.EH. Closing the pop-up blocks
 * execution for 700 ms through a timer. Pop-up content is built on the main thread by
 * CreatePopUpChild when first read, and it is discarded each time the pop-up opens so the next
 * read rebuilds it.
 */
namespace GARDETOR.Common.UI.WPF.ViewModels
{
    using System;
    using System.Windows;
    using GARDETOR.Common.Core;
    using GARDETOR.Common.Core.TaskManagement;
    using GARDETOR.Global.Core.TaskManagement;


    public class ALabelViewModel : AViewModel
    {
        private string _labelText = "";
        private FrameworkElement _popUpChild;
        private ITimer _executeBlockTimer;
        /// <summary>
        /// True for a short time after the pop-up closes; InternalExecute and InternalExecuteRight
        /// do nothing while it is set.
        /// </summary>
        private bool _blockExecute;
        private bool _popUpVisible;
        private bool _isMouseOver;
        private bool _supportsRightClick;


        public ALabelViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
        }

        public void InternalExecute(object sender, RoutedEventArgs eventArgs)
        {
            // Closing an open pop-up here sets _blockExecute, so a click made while the pop-up is
            // open only closes it, and the check below returns.
            if (PopUpVisible)
            {
                PopUpVisible = false;
            }

            if (_blockExecute)
            {
                return;
            }

            object [] parameters = new object [2];
            parameters[0] = sender;
            parameters[1] = eventArgs;
            // Execute runs on a new thread, so overrides that touch WPF objects have to go through
            // the dispatcher.
            ThreadFactory.Create(ExecuteAsync, parameters).Start();
        }

        private void ExecuteAsync(object parameters)
        {
            try
            {
                object[] sP = parameters as object[];
                Execute(sP[0], sP[1] as RoutedEventArgs);
                // Clicked is raised on the worker thread, and only when Execute returned without
                // throwing.
                Clicked?.Invoke(this);
            }
            catch (Exception e)
            {
                // Exceptions, including the NotImplementedException of the base Execute, go to the
                // frame's handler instead of ending the thread.
                BasicFrame.EH.HandleException(e);
            }
        }

        public virtual void Execute(object sender, RoutedEventArgs eventArgs)
        {
            throw new NotImplementedException();
        }

		public void InternalExecuteRight(object sender, RoutedEventArgs eventArgs)
		{
			if (PopUpVisible)
			{
				PopUpVisible = false;
			}

			if (_blockExecute)
			{
				return;
			}

			object[] parameters = new object[2];
			parameters[0] = sender;
			parameters[1] = eventArgs;
			ThreadFactory.Create(ExecuteAsyncRight, parameters).Start();
		}

		private void ExecuteAsyncRight(object parameters)
		{
			try
			{
				object[] sP = parameters as object[];
				// Same path as the left click, but no Clicked event follows a right-click
				// execution.
				ExecuteRight(sP[0], sP[1] as RoutedEventArgs);
			}
			catch (Exception e)
			{
				BasicFrame.EH.HandleException(e);
			}
		}

		public virtual void ExecuteRight(object sender, RoutedEventArgs eventArgs)
		{
			throw new NotImplementedException();
		}

        public virtual string LabelText
        {
            get { return _labelText; }
            set
            {
                _labelText = value;
                FirePropertyChanged("LabelText");
            }
        }

        public FrameworkElement PopUpChild
        {
            get
            {
                if (_popUpChild == null)
                {
                    // Created on the main thread on the first read after the pop-up opened; if
                    // CreatePopUpChild returns null, it is requested again on every read.
                    _popUpChild = CreatePopUpChildThreadSave();
                }

                return _popUpChild;
            }
            set
            {
                _popUpChild = value;
                FirePropertyChanged("PopUp");
            }
        }

        private void ExecuteBlockTimerCallback(object userData)
        {
            _blockExecute = false;
        }

        public bool PopUpVisible
        {
            get { return _popUpVisible; }
            set
            {
                SetPopUpVisible(value);
            }
        }

        private void SetPopUpVisible(bool value)
        {
            // Repeated assignments of the same value neither start the block timer nor raise
            // notifications.
            if (_popUpVisible == value) return;

            // just closed
            if (_popUpVisible)
            {
                _blockExecute = true;
                // The timer clears _blockExecute through ExecuteBlockTimerCallback after 700 ms.
                _executeBlockTimer = TimerFactory.Create(ExecuteBlockTimerCallback, new TimeSpan(0, 0, 0, 0, 700), new TimeSpan(-1L), null);
            }

            _popUpVisible = value;

            if (_popUpVisible)
            {
                // Opening discards the previous content, so the next PopUpChild read builds it
                // anew.
                _popUpChild = null;
            }

            FirePropertyChanged("PopUpVisible");

            if (!_popUpVisible)
            {
                // popup was closed, thats why i call the event
                PopUpClosed?.Invoke(this);
            }
        }

        public event ALabelViewModelClicked Clicked;

		public event ALabelViewModelPopUpClosed PopUpClosed;

        private delegate FrameworkElement CreatePopUpChildThreadSaveDelegate();

        private FrameworkElement CreatePopUpChildThreadSave()
        {
            if (!ApplicationMainThreadDispatcher.CheckAccess())
            {
                return ApplicationMainThreadDispatcher.Invoke(new CreatePopUpChildThreadSaveDelegate(CreatePopUpChildThreadSave)) as FrameworkElement;
            }
            return CreatePopUpChild();
        }

        private delegate void SetPopUpVisibleDelegate(bool value);

        /// <summary>
        /// Override to supply pop-up content; this class calls it only through
        /// CreatePopUpChildThreadSave, on the main thread.
        /// </summary>
        protected virtual FrameworkElement CreatePopUpChild()
        {
            return null;
        }

        public virtual bool IsMouseOver
        {
            get { return _isMouseOver; }
            set
            {
                _isMouseOver = value;
                FirePropertyChanged("IsMouseOver");
            }
        }

        public bool SupportsRightClick
        {
            get { return _supportsRightClick; }
            set
            {
                _supportsRightClick = value;
                FirePropertyChanged("SupportsRightClick");
            }
        }
    }
}
