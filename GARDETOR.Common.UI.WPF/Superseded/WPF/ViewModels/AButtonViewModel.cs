/*
 * Button view model that runs a bound ICommand, or falls back to ALabelViewModel's Execute when
 * none is set, and keeps IsEnabled in step with the command's CanExecute for the current
 * CommandParameter.
 */
namespace GARDETOR.Common.UI.WPF.ViewModels
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using GARDETOR.Common.Core;


    public class AButtonViewModel : ALabelViewModel
    {
        private bool _activated;
        private ICommand _command;
        private object _commandParameter;


        public AButtonViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
        }

        public virtual bool Activated
        {
            get { return _activated; }
            set
            {
                if (_activated == value)
                {
                    return;
                }
                _activated = value;
                FirePropertyChanged("Activated");
            }
        }

        public ICommand Command
        {
            get { return _command; }
            set
            {
                // The old command is unhooked first, so it no longer changes this button's
                // IsEnabled after being replaced.
                if (_command != null)
                {
                    _command.CanExecuteChanged -= _command_CanExecuteChanged;
                }
                
                _command = value;
                
                if (_command != null)
                {
                    _command.CanExecuteChanged += _command_CanExecuteChanged;
                    // CanExecute is evaluated at once, so IsEnabled is correct without waiting for
                    // the command to raise CanExecuteChanged; when the command is set to null,
                    // IsEnabled keeps its last value.
                    _command_CanExecuteChanged(_command, EventArgs.Empty);
                }
            }
        }

        public object CommandParameter
        {
            get { return _commandParameter; }
            set
            {
                _commandParameter = value;
                // CanExecute may depend on the parameter, so a new parameter re-evaluates
                // IsEnabled.
                if(_command != null)
                {
                    _command_CanExecuteChanged(_command, EventArgs.Empty);
                }
            }
        }

        private void _command_CanExecuteChanged(object sender, EventArgs e)
        {
            IsEnabled = _command.CanExecute(CommandParameter);
        }

        public override void Execute(object sender, RoutedEventArgs eventArgs)
        {
            // Reached on the worker thread that InternalExecute starts; a set command takes
            // precedence, and the base Execute is then not called.
            if (Command != null)
            {
                Command.Execute(CommandParameter);
                return;
            }
            base.Execute(sender, eventArgs);
        }
    }
}
