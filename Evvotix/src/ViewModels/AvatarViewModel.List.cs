using System.Collections.Generic;
using System.Collections.ObjectModel;
using Evvotix.Models;

namespace Evvotix.ViewModels
{
    /// <summary>
    /// The profile forms also use an AvatarViewModel as the holder of the avatars the service
    /// offers for the role, with the one the form chose.
    /// </summary>
    public partial class AvatarViewModel
    {
        private ObservableCollection<Avatar> _avatarsList = new ObservableCollection<Avatar>();
        private Avatar _selectedAvatar;

        public ObservableCollection<Avatar> AvatarsList
        {
            get => _avatarsList;
            set => SetProperty(ref _avatarsList, value);
        }

        public Avatar SelectedAvatar
        {
            get => _selectedAvatar;
            set => SetProperty(ref _selectedAvatar, value);
        }

        public void IntializeAvatarsList(List<Avatar> avatars)
        {
            AvatarsList = new ObservableCollection<Avatar>(avatars ?? new List<Avatar>());
        }
    }
}
