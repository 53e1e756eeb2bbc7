/*
 * Bindable state for one avatar in a selection list: its image, id, user type, scale, border and
 * shadow. Setting toggledMode restyles the tile, applying orange border with white button and
 * background when selected and light gray for all three otherwise. Every setter ignores an
 * unchanged value and raises a notification only on change.
 */
using Evvotix.Models;
using Prism.Mvvm;
using System;
using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    public partial class AvatarViewModel : BindableBase
    {
        /// <summary>
        /// Changing the flag rewrites three colour properties through their setters, so each raises
        /// its own notification before "toggledMode" is raised.
        /// </summary>
        private bool _toggledMode;
        public bool toggledMode
        {
            get => _toggledMode;
            set
            {
                if (_toggledMode == value)
                    return;
                _toggledMode = value;
                if (toggledMode)
                {
                    FrameBorderColor = Color.Orange;
                    ButtonBackgroundColor = Color.White;
                    FrameBackground = Color.White;
                }
                else
                {
                    FrameBorderColor = Color.LightGray;
                    ButtonBackgroundColor = Color.LightGray;
                    FrameBackground = Color.LightGray;
                }
                RaisePropertyChanged("toggledMode");
            }
        }

        /// <summary>
        /// Scale 1.0 means normal size; the compare is exact, so only an identical double is
        /// skipped.
        /// </summary>
        private double _AvatarScale = 1.0;
        public double AvatarScale
        {
            get => _AvatarScale;
            set
            {
                if (_AvatarScale == value)
                    return;
                this.SetProperty(ref _AvatarScale, value);
            }
        }

        /// <summary>
        /// The 0.0 converts implicitly to a Thickness of zero on all four sides.
        /// </summary>
        private Thickness _Avatarborder = 0.0;
        public Thickness Avatarborder
        {
            get => _Avatarborder;
            set
            {
                if (_Avatarborder == value)
                    return;
                this.SetProperty(ref _Avatarborder, value);
            }
        }

        private bool _frame;
        public bool AvatarFrameShadow
        {
            get => _frame;
            set
            {
                if (_frame == value)
                    return;
                this.SetProperty(ref _frame, value);
            }
        }

        public Color FrameBackground
        {
            get => _FrameBackground;
            set
            {
                if (_FrameBackground == value)
                    return;

                _FrameBackground = value;

                RaisePropertyChanged("FrameBackground");
            }
        }

        public Color FrameBorderColor
        {
            get => _FrameBorderColor;
            set
            {
                if (_FrameBorderColor == value)
                    return;

                _FrameBorderColor = value;

                RaisePropertyChanged("FrameBorderColor");
            }
        }

        /// <summary>
        /// Not touched by toggledMode; only an explicit assignment changes it.
        /// </summary>
        public Color ButtonBorderColor
        {
            get => _ButtonBorderColor;
            set
            {
                if (_ButtonBorderColor == value)
                    return;
                _ButtonBorderColor = value;
                RaisePropertyChanged("ButtonBorderColor");
            }
        }

        public Color ButtonBackgroundColor
        {
            get => _ButtonBackgroundColor;
            set
            {
                if (_ButtonBackgroundColor == value)
                    return;
                _ButtonBackgroundColor = value;
                RaisePropertyChanged("ButtonBackgroundColor");
            }
        }

        private int id;
        public int Id
        {
            get => id;
            set
            {
                if (id == value)
                    return;

                id = value;
                RaisePropertyChanged("Id");
            }
        }

        private string _UserType;
        public string UserType
        {
            get => _UserType;
            set
            {
                if (string.Equals(_UserType, value, StringComparison.Ordinal))
                    return;

                _UserType = value;
                this.OnPropertyChanged();
            }
        }

        private string image;
        public string Image
        {
            get => image;
            set
            {
                if (string.Equals(image, value, StringComparison.Ordinal))
                    return;

                image = value;
                RaisePropertyChanged("Image");
            }
        }

    }
}
