using System.Windows.Input;

namespace TimeMachine.ViewModels
{
    /// <summary>
    /// What every view model shown in the logs viewer offers: Show asks the viewer to close.
    /// </summary>
    public interface ILogViewModel
    {
        event EventHandler Show;

        ICommand CancelCommand { get; }
    }
}
