/*
 * A label-based clickable control that acts as an ICommand source: a click runs Command with
 * CommandParameter, and IsEnabled follows the command's CanExecute. When Command changes,
 * OnCommandChanged moves the CanExecuteChanged handler from the old command to the new one and
 * reads CanExecute once to set the starting state. Later notifications arrive in
 * Command_CanExecuteChanged, which first moves onto the control's own dispatcher. It then calls
 * SetCanExecute, which moves onto the application main-thread dispatcher before it writes
 * IsEnabled.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    public class ButtonScrollCompatible : LabelClickable, ICommandSource
    {
        public static readonly DependencyProperty ActivatedProperty = DependencyProperty.Register("Activated", typeof(bool), typeof(ButtonScrollCompatible), new PropertyMetadata(false));

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(ButtonScrollCompatible), new PropertyMetadata(null, OnCommandChanged));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(ButtonScrollCompatible), new PropertyMetadata(null));
        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(ButtonScrollCompatible), new PropertyMetadata(null));

        static ButtonScrollCompatible()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonScrollCompatible), new FrameworkPropertyMetadata(typeof(ButtonScrollCompatible)));
            // The solution to this problem is overriding DefaultStyleKey dependency property
        }

        public bool Activated
        {
            get { return (bool)GetValue(ActivatedProperty); }
            set { SetValue(ActivatedProperty, value); }
        }

        /// <summary>
        /// Called through the base class's click hook; with no Command a click does nothing.
        /// CanExecute is not asked again here, so the command runs with whatever CommandParameter
        /// holds at click time.
        /// </summary>
        protected override void ClickEventRaising()
        {
            if (Command != null)
            {
                Command.Execute(CommandParameter);
            }
        }

        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            // Subscriptions move with the value in the property changed callback, so values set by
            // binding or SetValue directly also get the CanExecuteChanged handler.
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        /// <summary>
        /// Static change callback shared by all instances, so the instance comes from d. Clearing
        /// Command only removes the old handler; IsEnabled keeps the last value it was given.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ButtonScrollCompatible button = (ButtonScrollCompatible)d;
            ICommand oldCommand = e.OldValue as ICommand;
            if (oldCommand != null)
            {
                oldCommand.CanExecuteChanged -= button.Command_CanExecuteChanged;
            }
            ICommand newCommand = e.NewValue as ICommand;
            if (newCommand != null)
            {
                newCommand.CanExecuteChanged += button.Command_CanExecuteChanged;
                // Without this first query the control would keep the previous command's enabled
                // state until the new command first raises CanExecuteChanged.
                button.SetCanExecute(newCommand.CanExecute(button.CommandParameter));
            }
        }

        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        public IInputElement CommandTarget
        {
            get
            {
                return (IInputElement)GetValue(CommandTargetProperty);
            }
            set
            {
                SetValue(CommandTargetProperty, value);
            }
        }

        private void Command_CanExecuteChanged(object sender, EventArgs e)
        {
            // CanExecuteChanged may be raised on any thread; Invoke re-enters this handler
            // synchronously on the control's dispatcher before any dependency property is read.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new EventHandler(Command_CanExecuteChanged), sender, e);
                return;
            }
            // Covers a notification that arrives after Command has been cleared.
            if (Command == null)
            {
                return;
            }
            bool canExecute = Command.CanExecute(CommandParameter);
            SetCanExecute(canExecute);
        }

        private delegate void SetCanExecuteDelegate(bool canExecute);

        /// <summary>
        /// Public, so callers can also set the enabled state directly. It marshals onto the
        /// application main-thread dispatcher and writes IsEnabled only when the value differs. For
        /// example, false while enabled sets IsEnabled to false, while true while enabled returns
        /// at once.
        /// </summary>
        public void SetCanExecute(bool canExecute)
        {
            if (!GARDETOR.Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                GARDETOR.Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetCanExecuteDelegate(SetCanExecute), canExecute);
                return;
            }
            if (IsEnabled == canExecute)
            {
                return;
            }
            IsEnabled = canExecute;
        }
    }
}
