using System.ComponentModel;

namespace TimeMachineCore
{
	/// <summary>
	/// Base of every view model: raises PropertyChanged for the name it is given.
	/// </summary>
	public class BaseViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public void NotifyPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
