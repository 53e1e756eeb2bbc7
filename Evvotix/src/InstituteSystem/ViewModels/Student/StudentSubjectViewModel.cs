/*
 * Exposes a command that switches the shared SettingManager.ColumnsFlex setting between one and
 * two columns.
 */
using ImageTestSupport.Views;
using InstituteSystem.Helper;
using InstituteSystem.Messages;
using InstituteSystem.Models;
using InstituteSystem.MyModels;
using InstituteSystem.Pages;
using InstituteSystem.Pages.Student;
using InstituteSystem.Services;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Windows.Input;
using Xstrings = InstituteSystem.Helper.StringsResource;


namespace InstituteSystem.ViewModels.Student
{
    public partial class StudentSubjectViewModel
    {
        private Command _switchColumns;
        /// <summary>
        /// Built on first read and then cached, so every binding gets the same Command instance.
        /// </summary>
        public ICommand SwitchColumns => _switchColumns ??= new Command(async () => await OnSwitchColumns());
        private Task OnSwitchColumns()
        {
            // Only 1 becomes 2; any other value becomes 1, so 1 gives 2, 2 gives 1 and 3 gives 1.
            SettingManager.ColumnsFlex = SettingManager.ColumnsFlex == 1 ? 2 : 1;
            return Task.CompletedTask;
        }
    }
}
