using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace Evvotix.Models
{
    /// <summary>
    /// One role on the old log-in page's role picker: its name, the role id it passes on to the
    /// registration page, and whether it is the chosen one.
    /// </summary>
    public class UserTypeModel : BindableBase
    {
        public string usertype { get; set; }
        public string Role { get; set; }

        private bool _toggledMode;
        public bool toggledMode
        {
            get => _toggledMode;
            set => SetProperty(ref _toggledMode, value);
        }
    }

    /// <summary>
    /// The roles the old log-in page offers: student, parent, teacher.
    /// </summary>
    public class UserTypeList
    {
        public ObservableCollection<UserTypeModel> UserTypes { get; } = new ObservableCollection<UserTypeModel>
        {
            new UserTypeModel { usertype = nameof(UserRole.Student), Role = UserRole.Student.ToString() },
            new UserTypeModel { usertype = nameof(UserRole.Parent), Role = UserRole.Parent.ToString() },
            new UserTypeModel { usertype = nameof(UserRole.Teacher), Role = UserRole.Teacher.ToString() },
        };
    }
}
