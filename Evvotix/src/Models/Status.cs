/*
 * Bindable status with an id and a name. Setters return early on an equal value, comparing the
 * name ordinally, so only real changes notify.
 */
using System;
using Prism.Mvvm;

namespace Evvotix.Models
{
	public class Status :BindableBase
	{
		private int _StatusId;
		public int StatusId
		{
			get { return _StatusId; }
			set
			{
				if (_StatusId == value)
					return;

				_StatusId = value;
				RaisePropertyChanged(nameof(StatusId));
			}
		}

		private string _StatusName;
		public string StatusName
		{
			get { return _StatusName; }
			set
			{
				if (String.Equals(_StatusName, value, StringComparison.Ordinal))
					return;

				_StatusName = value;
				RaisePropertyChanged(nameof(StatusName));
			}
		}
	}
}
