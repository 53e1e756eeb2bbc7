/*
 * Supplies the side menu's four entries and navigates to a report page when one is chosen. The
 * constructor builds FlyoutUIModel items with Ids 1 to 4 and a command that hands the chosen value
 * to FlyoutItemSelected. FlyoutItemSelected maps that Id to a page name and navigates through the
 * injected INavigationService.
 */
using Prism.Commands;
using Prism.Navigation;
using Evvotix.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Report
{

    public class SideMenuViewModel : ViewModelBase
    {
        /// <summary>
        /// The constructor calls ViewModelBase's parameterless constructor, so this stored instance
        /// is the navigation service the class uses.
        /// </summary>
        private INavigationService _navigationService;
        private List<FlyoutUIModel> flyoutItemsList;
        public List<FlyoutUIModel> FlyoutItemsList
        {
            get => flyoutItemsList;
            set
            {
                if (object.Equals(FlyoutItemsList, value))
                {
                    return;
                }
                SetProperty(ref flyoutItemsList, value);
            }
        }

        private DelegateCommand<object> _FlyoutItemSelectedCommand;
        public DelegateCommand<object> FlyoutItemSelectedCommand
        {
            get => _FlyoutItemSelectedCommand;
            set
            {
                if (Equals(_FlyoutItemSelectedCommand, value))
                {
                    return;
                }
                _FlyoutItemSelectedCommand = value;
                OnPropertyChanged(nameof(FlyoutItemSelectedCommand));
            }
        }


        public SideMenuViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;

            // These Ids are the values FlyoutItemSelected switches on. A new entry needs a
            // matching case there; otherwise it falls to the default and opens the calendar page.
            FlyoutItemsList = new List<FlyoutUIModel>()
            {
                new FlyoutUIModel(){Id = 1,Title = "جدول الاستخدام",Icon = "calender.png"},
                new FlyoutUIModel(){Id = 2,Title = "الانشطة الاخيرة",Icon = "clock.png"},
                new FlyoutUIModel(){Id = 3,Title = "تقرير تفصيلي عن مستوى تقدمي في موادي",Icon = "papertxt.png"},
                new FlyoutUIModel(){Id = 4,Title = "تقرير تفصيلي عن مستوى تقدمي في دروسي",Icon = "paper.png"},


            };
            // FlyoutItemSelected unboxes the parameter to int, so the binding must supply the
            // item's Id and not the item itself.
            FlyoutItemSelectedCommand = new DelegateCommand<object>(async (obj) => await FlyoutItemSelected(obj));
        }


        /// <summary>
        /// A null parameter does nothing. Ids 1 to 4 open their own pages, and any other int, such
        /// as 5, opens the calendar page as Id 1 does. A non-int parameter makes the unboxing cast
        /// throw InvalidCastException. The catch drops that together with any navigation failure,
        /// and no message is shown.
        /// </summary>
        private async Task FlyoutItemSelected(object obj)
        {
            try
            {
                if (obj != null)
                {
                    switch ((int)obj)
                    {
                        case 1:
                            await _navigationService.NavigateAsync("StudentProgressCalendarPage");
                            break;
                        case 2:
                            await _navigationService.NavigateAsync("StudentProgressTimelinePage");
                            break;
                        case 3:
                            await _navigationService.NavigateAsync("StudentSubjectProgressReportPage");
                            break;
                        case 4:
                            await _navigationService.NavigateAsync("SubjectProgressPage");
                            break;
                        default:
                            await _navigationService.NavigateAsync("StudentProgressCalendarPage");
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
