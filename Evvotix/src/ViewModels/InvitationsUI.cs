/*
 * Represents one bindable invitation row. InvitationsPageViewModel fills the data fields from the
 * service result and later changes the three UI flags when an accept or reject succeeds. Every
 * setter returns early on an equal value, and string fields are compared ordinally, so letter case
 * counts as a difference. The UI fields raise notices through SetProperty, and the data fields
 * assign the value and then name themselves in the notice.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.ViewModels
{
    public class InvitationsUI : BindableBase
    {
        #region"UI Properties"      
        /// <summary>
        /// True for every row built by the page's load, and set to false once an action on the row
        /// succeeds.
        /// </summary>
        private bool _IsNew;
        public bool IsNew
        {
            get { return _IsNew; }
            set
            {
                if (_IsNew == value)
                {
                    return;
                }
                // SetProperty compares again, so the explicit check above only returns earlier.
                SetProperty(ref _IsNew, value);
            }
        }
        /// <summary>
        /// Set to true after a successful accept or reject, alongside ActionMade.
        /// </summary>
        private bool _IsActionMade;
        public bool IsActionMade
        {
            get { return _IsActionMade; }
            set
            {
                if (_IsActionMade == value)
                {
                    return;
                }
                SetProperty(ref _IsActionMade, value);
            }
        }
        /// <summary>
        /// Null until an action succeeds, then set to the acceptance or rejection text chosen by
        /// the page.
        /// </summary>
        private string _ActionMade;
        public string ActionMade
        {
            get { return _ActionMade; }
            set
            {
                if (string.Equals(_ActionMade, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _ActionMade, value);
            }
        }
        #endregion
        #region"Invitations Object Properties"
        /// <summary>
        /// The key the page uses to find a row after an action; if two rows share an id, the first
        /// one is updated.
        /// </summary>
        private int invitationId;
        public int InvitationId
        {
            get { return invitationId; }
            set
            {
                if (invitationId == value)
                    return;
                invitationId = value;
                OnPropertyChanged(nameof(InvitationId));
            }
        }
        /// <summary>
        /// Ids are kept as strings and copied unchanged from the service result.
        /// </summary>
        private string senderId;
        public string SenderId
        {
            get { return senderId; }
            set
            {
                if (string.Equals(senderId, value, StringComparison.Ordinal))
                    return;
                senderId = value;
                OnPropertyChanged(nameof(SenderId));
            }
        }
        private string senderName;
        public string SenderName
        {
            get { return senderName; }
            set
            {
                if (string.Equals(senderName, value, StringComparison.Ordinal))
                    return;
                senderName = value;
                OnPropertyChanged(nameof(SenderName));
            }
        }
        private string reciverId;
        public string ReciverId
        {
            get { return reciverId; }
            set
            {
                if (string.Equals(reciverId, value, StringComparison.Ordinal))
                    return;
                reciverId = value;
                OnPropertyChanged(nameof(ReciverId));
            }
        }
        private string reciverName;
        public string ReciverName
        {
            get { return reciverName; }
            set
            {
                if (string.Equals(reciverName, value, StringComparison.Ordinal))
                    return;
                reciverName = value;
                OnPropertyChanged(nameof(ReciverName));
            }
        }
        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                if (string.Equals(name, value, StringComparison.Ordinal))
                    return;
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        private string description;
        public string Description
        {
            get { return description; }
            set
            {
                if (string.Equals(description, value, StringComparison.Ordinal))
                    return;
                description = value;
                OnPropertyChanged(nameof(Description));
            }
        }
        /// <summary>
        /// Copied from the service result when the list is built; accepting or rejecting in the
        /// page changes ActionMade and the flags, not this value.
        /// </summary>
        private int status;
        public int Status
        {
            get { return status; }
            set
            {
                if (status == value)
                    return;
                status = value;
                OnPropertyChanged(nameof(Status));
            }
        }
        /// <summary>
        /// A string passed through as received; nothing in this class checks or loads it.
        /// </summary>
        private string avatarImage;
        public string AvatarImage
        {
            get { return avatarImage; }
            set
            {
                if (string.Equals(avatarImage, value, StringComparison.Ordinal))
                    return;
                avatarImage = value;
                OnPropertyChanged(nameof(AvatarImage));
            }
        }
        #endregion
    }
}
