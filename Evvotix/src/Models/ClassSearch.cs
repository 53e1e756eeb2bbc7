/*
 * Search-result variant of BaseClass that adds an avatar image and a Status object; each notifies
 * only on change.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.Models
{
    public class ClassSearch : BaseClass
    {
        private string avatarImag;
        public string AvatarImg
        {
            get { return avatarImag; }
            set
            {
                if (String.Equals(avatarImag, value, StringComparison.Ordinal))
                    return;

                avatarImag = value;
                RaisePropertyChanged(nameof(AvatarImg));
            }
        }

        private Status _Status;
        public Status Status
        {
            get { return _Status; }
            set
            {
                // Status does not override Equals, so this compares references. A different Status
                // instance with the same id and name still counts as a change.
                if (Equals(_Status, value))
                    return;

                _Status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }
    }
}
