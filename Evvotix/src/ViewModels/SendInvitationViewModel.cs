/*
 * Holds one required field, which per its message takes an email address or mobile number;
 * ValidatableBase applies the Required rule.
 */
using Evvotix.Validator;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.ViewModels
{
    public class SendInvitationViewModel : ValidatableBase
    {
        private string studentId;


        [Required(ErrorMessage = "من فضلك قم بإدخال بريد إلكتروني أو رقم موبايل")]
        public string StudentId
        {
            get { return studentId; }
            set
            {
                if (string.Equals(studentId, value))
                {
                    return;
                }
                studentId = value;
                RaisePropertyChanged("StudentId");
            }
        }
    }
}
