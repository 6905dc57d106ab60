/*
 * Adds a settable sequence of values to the base control and raises a ValuesCollection change
 * notification on every assignment, so bindings refresh.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace TimeMachine
{
	public class CollectionControl<T> : BaseControl<T>
	{
		#region Properties

		private IEnumerable<T> _valuesCollection;
		public IEnumerable<T> ValuesCollection
		{
			get
			{
				return _valuesCollection;
			}
			set
			{
				_valuesCollection = value;
				NotifyPropertyChanged("ValuesCollection");
			}

		}
		#endregion
	}
}
