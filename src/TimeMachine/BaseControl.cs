using System.Windows;
using TimeMachineCore;

namespace TimeMachine
{
	/// <summary>
	/// Base of the settings controls: the IControl state, each change raising its notification.
	/// </summary>
	public class BaseControl<T> : BaseViewModel, IControl
	{
		#region Properties

		private bool _isEnabled = true;
		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				_isEnabled = value;
				NotifyPropertyChanged("IsEnabled");
			}
		}

		private bool _isRequired;
		public bool IsRequired
		{
			get
			{
				return _isRequired;
			}
			set
			{
				_isRequired = value;
				NotifyPropertyChanged("IsRequired");
			}
		}

		private Visibility _visibility = Visibility.Visible;
		public Visibility Visibility
		{
			get
			{
				return _visibility;
			}
			set
			{
				_visibility = value;
				NotifyPropertyChanged("Visibility");
			}
		}
		#endregion

		/// <summary>
		/// The base control holds no value, so it is always valid.
		/// </summary>
		public virtual bool Validate()
		{
			return true;
		}
	}
}
