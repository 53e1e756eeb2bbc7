/*
 * Holds the class id entered when adding a class, with a Required annotation for validation and a
 * change notification on every new value.
 */
using Evvotix.Validator;
using System.ComponentModel.DataAnnotations;
using System;

namespace Evvotix.ViewModels
{
    public class AddClassViewModel : ValidatableBase
    {

        
       
        private string classId;
       
        
        /// <summary>
        /// With default DataAnnotations rules, a null, empty or whitespace-only ClassId fails this
        /// check and yields the given message.
        /// </summary>
        [Required(ErrorMessage = "من فضلك قم بإدخال رقم الفصل")]
        public string ClassId
        {
            get => classId;
            set
            {
                if (string.Equals(classId, value, StringComparison.Ordinal))
                    return;

                classId = value;
                RaisePropertyChanged("ClassId");
            }
        }

    }
}
