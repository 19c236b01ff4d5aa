/*
 * A label-based control that acts as an ICommand source by keeping its IsEnabled in step with the
 * assigned command's CanExecute. OnCommandChanged moves the CanExecuteChanged subscription from
 * the old command to the new one and sets the initial enabled state. Later CanExecuteChanged
 * events are handled by Command_CanExecuteChanged, which rereads CanExecute and passes the result
 * to SetCanExecute. Both of those methods re-run themselves on the application main-thread
 * dispatcher when called from another thread. Activated is a plain flag with no logic here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
	public class ButtonGI : LabelGI, ICommandSource
	{
		#region Private delegates

		/// <summary>
		/// Lets SetCanExecute hand itself and its bool argument to Dispatcher.Invoke.
		/// </summary>
		private delegate void SetCanExecuteDelegate(bool canExecute);

		#endregion

		#region Dependency properties

		public static readonly DependencyProperty ActivatedProperty = DependencyProperty.Register("Activated", typeof(bool), typeof(ButtonGI), new PropertyMetadata(false));
		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(ButtonGI), new PropertyMetadata(null, OnCommandChanged));
		public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(ButtonGI), new PropertyMetadata(null));
		public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(ButtonGI), new PropertyMetadata(null));
		#endregion

		#region Public properties

		public bool Activated
		{
			get { return (bool)GetValue(ActivatedProperty); }
			set { SetValue(ActivatedProperty, value); }
		}

		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set
			{
				// Subscription is handled in OnCommandChanged so that bindings and styles that set
				// CommandProperty directly are covered too.
				SetValue(CommandProperty, value);
			}
		}

		public object CommandParameter
		{
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}

		public IInputElement CommandTarget
		{
			get { return (IInputElement)GetValue(CommandTargetProperty); }
			set { SetValue(CommandTargetProperty, value); }
		}
		#endregion

		static ButtonGI()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonGI), new FrameworkPropertyMetadata(typeof(ButtonGI)));

			
		}

		private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The old command must be unhooked before replacing it, or its CanExecuteChanged
			// would keep updating this button.
			ButtonGI button = (ButtonGI)d;
			ICommand oldCommand = e.OldValue as ICommand;
			if (oldCommand != null)
			{
				oldCommand.CanExecuteChanged -= button.Command_CanExecuteChanged;
			}

			// When Command is set to null, nothing resets IsEnabled, so the button keeps the last
			// CanExecute result it received.
			ICommand newCommand = e.NewValue as ICommand;
			if (newCommand != null)
			{
				newCommand.CanExecuteChanged += button.Command_CanExecuteChanged;
				// The state is evaluated immediately so the button is correct before any event
				// fires. CommandParameter has no change callback, so changing it later is only
				// seen on the next CanExecuteChanged.
				button.SetCanExecute(newCommand.CanExecute(button.CommandParameter));
			}
		}

		private void Command_CanExecuteChanged(object sender, EventArgs e)
		{
			// Dependency properties can only be read on the UI thread.
			if (GARDETOR.Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess() == false)
			{
				// Invoke is synchronous, so the calling thread waits while the handler runs again
				// on the UI thread.
				GARDETOR.Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new EventHandler(Command_CanExecuteChanged), new object[] { sender, e });
				return;
			}

			ICommand command = Command;
			// Command may have been cleared by the time the marshalled call runs.
			if (command == null)
			{
				return;
			}

			bool cancanExecute = command.CanExecute(CommandParameter);
			SetCanExecute(cancanExecute);
		}

		public void SetCanExecute(bool canExecute)
		{
			if (GARDETOR.Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess() == false)
			{
				GARDETOR.Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetCanExecuteDelegate(SetCanExecute), new object[] { canExecute });
				return;
			}

			// Skips the write when the state is unchanged, so IsEnabled is not set again without
			// need.
			if (this.IsEnabled == canExecute)
			{
				return;
			}
			this.IsEnabled = canExecute;
		}
	}
}
