/*
 * Holds one subject's text and a selection flag. Setting IsClick goes through SetProperty, which
 * stores the new value in isClick.
 */
using InstituteSystem.Models;
using InstituteSystem.Services;

namespace InstituteSystem.MyModels
{
    public partial class SelectedSubject : BindableModel
    {
        public string SubjectDetails { get; set; }
        bool isClick;
        public bool IsClick
        {
            get
            {
                return isClick;
            }
            set
            {
                SetProperty(ref isClick, value);
            }
        }
    }
}
