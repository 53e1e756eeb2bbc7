/*
 * Extends BaseClass with an active flag and an avatar image. The isActive field is public, so
 * writing it directly raises no notification.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.Models
{
	public class ClassStudent :BaseClass
	{
		public bool isActive;
		public bool IsActive
		{
			get { return isActive; }
			set
			{
				if (isActive == value)
					return;

				isActive = value;
				RaisePropertyChanged(nameof(IsActive));
			}
		}

		private string avatarImage;
		public string AvatarImage
		{
			get { return avatarImage; }
			set
			{
				if (String.Equals(avatarImage, value, StringComparison.Ordinal))
					return;

				avatarImage = value;
				RaisePropertyChanged(nameof(AvatarImage));
			}
		}
	}
}
