/*
 * Loads a teacher's monthly activity report and turns it into two Microcharts bar charts, one for
 * quizzes and one for assignments, then loads the teacher's subjects and classes and exposes their
 * counts. OnAppearing starts the chain through RunSafe: the report is fetched first (report type 1
 * feeds the quiz chart, type 2 the assignment chart), then subjects, then classes, each awaited
 * before the next begins. DrawGraph reads the report collections and writes the chart properties,
 * reusing the two private entry lists on every redraw. Every collection is swapped whole for a new
 * instance rather than edited, so bound views get one change notification per load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Microcharts;
using Prism.Navigation;
using Prism.Services;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Listactivity = Evvotix.DTO.Teacher.Listactivity;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using SkiaSharp;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Teacher
{
    /// <summary>
    /// View model behind the teacher activity report page; it holds chart models, report lists,
    /// subjects and classes for binding.
    /// </summary>
    public class TeacherActivityReportPageViewModel : ViewModelBase
    {
        #region Properties
        #region Dependency Injection Service
        /// <summary>
        /// Report service used to fetch the monthly activity data for both report types.
        /// </summary>
        private ITeacherReportService teacherReportService = null;
        /// <summary>
        /// The setter raises a change notification only when a different instance is assigned;
        /// assigning the same service again does nothing.
        /// </summary>
        public ITeacherReportService _TeacherReportService
        {
            get => teacherReportService;
            set
            {
                if (Object.Equals(teacherReportService, value))
                    return;

                teacherReportService = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Teacher service supplying the subject and class lists.
        /// </summary>
        private ITeacherServices teacherServices = null;
        public ITeacherServices _teacherServices
        {
            get => teacherServices;
            set
            {
                if (Object.Equals(teacherServices, value))
                    return;

                teacherServices = value;

                OnPropertyChanged();
            }
        }
        #endregion



        #region Graph Properties 
        /// <summary>
        /// Rebuilt with the same five colours at the start of every DrawGraph call.
        /// </summary>
        public List<Color> Barcolors { get; set; }
        /// <summary>
        /// Bars of the quiz chart; cleared and refilled each time DrawGraph runs with "Quiz".
        /// </summary>
        List<ChartEntry> _entries = new List<ChartEntry>();
        private List<ChartEntry> entries
        {
            get => _entries;
            set
            {
                if (Object.Equals(entries, value))
                    return;

                _entries = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Bars of the assignment chart; cleared and refilled each time DrawGraph runs with
        /// "Assignment".
        /// </summary>
        List<ChartEntry> _assignmententries = new List<ChartEntry>();
        private List<ChartEntry> Assignmententries
        {
            get => _assignmententries;
            set
            {
                if (Object.Equals(Assignmententries, value))
                    return;

                _assignmententries = value;

                OnPropertyChanged();
            }
        }
        public Color CurrentBarColor { get; set; }
        int _SubjectCount = 0;
        /// <summary>
        /// Set from SubjectsList.Count after each subject load, so it stays 0 until a non-empty
        /// list arrives.
        /// </summary>
        public int SubjectCount
        {
            get => _SubjectCount;
            set
            {
                if (_SubjectCount == value)
                    return;

                SetProperty(ref _SubjectCount, value);
            }
        }
        int _ClassCount = 0;
        /// <summary>
        /// Set from Classes.Count after each class load, following the same rule as SubjectCount.
        /// </summary>
        public int ClassCount
        {
            get => _ClassCount;
            set
            {
                if (_ClassCount == value)
                    return;

                SetProperty(ref _ClassCount, value);
            }
        }

        BarChart quizgraphModel;
        /// <summary>
        /// A new BarChart is assigned on each quiz redraw, so the bound chart view sees a new
        /// reference and refreshes.
        /// </summary>
        public BarChart QuizGraphModel
        {
            get => quizgraphModel;
            set
            {
                if (Equals(quizgraphModel, value))
                    return;

                SetProperty(ref quizgraphModel, value);
            }
        }
        #endregion
        #region Binded Properties
        BarChart assignmentGraphModel;
        public BarChart AssignmentGraphModel
        {
            get => assignmentGraphModel;
            set
            {
                if (Equals(assignmentGraphModel, value))
                    return;

                SetProperty(ref assignmentGraphModel, value);
            }
        }
        private ObservableCollection<Subject> _subjects = new ObservableCollection<Subject>();
        /// <summary>
        /// Replaced only when the service returns at least one subject; otherwise the previous
        /// collection stays.
        /// </summary>
        public ObservableCollection<Subject> SubjectsList
        {
            get => _subjects;
            set
            {
                if (Object.Equals(SubjectsList, value))
                    return;

                SetProperty(ref _subjects, value);
            }
        }

        private ObservableCollection<Listteacherclass> _classes = new ObservableCollection<Listteacherclass>();
        public ObservableCollection<Listteacherclass> Classes
        {
            get => _classes;
            set
            {
                if (Object.Equals(Classes, value))
                    return;

                SetProperty(ref _classes, value);
            }
        }
        private ObservableCollection<Listactivity> _ReportsQuizList = new ObservableCollection<Listactivity>();
        /// <summary>
        /// Monthly quiz activity rows, one per month, which DrawGraph turns into bars.
        /// </summary>
        public ObservableCollection<Listactivity> ReportsQuizList
        {
            get => _ReportsQuizList;
            set
            {
                if (Object.Equals(ReportsQuizList, value))
                    return;

                SetProperty(ref _ReportsQuizList, value);
            }
        }
        private ObservableCollection<Listactivity> _ReportsAssignmentsList = new ObservableCollection<Listactivity>();
        /// <summary>
        /// Monthly assignment activity rows, read by DrawGraph in its "Assignment" case.
        /// </summary>
        public ObservableCollection<Listactivity> ReportsAssignmentsList
        {
            get => _ReportsAssignmentsList;
            set
            {
                if (Object.Equals(ReportsAssignmentsList, value))
                    return;

                SetProperty(ref _ReportsAssignmentsList, value);
            }
        }
        #endregion
        #endregion
        #region Hide Route Navigating With Dependcy Injection
        /// <summary>
        /// Passes the shared services to the base class and keeps the two teacher services this
        /// page needs.
        /// </summary>
        public TeacherActivityReportPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService, ITeacherReportService TeacherReportService, ITeacherServices teacherServices,Prism.Services.Dialogs.IDialogService dialogService, ILoadingPageService lodingPageService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _TeacherReportService = TeacherReportService;
            _teacherServices = teacherServices;
        }
        #endregion
        /// <summary>
        /// Runs the whole load each time the page appears, so data is fetched again on every return
        /// to the page.
        /// </summary>
        public override async void OnAppearing()
        {

            await RunSafe(GetIntializeData());


        }
        /// <summary>
        /// The three loads run one after another; the report is awaited before subjects and classes
        /// are requested.
        /// </summary>
        private async Task GetIntializeData()
        {
            await GetTeacherAcvitiyReport();
            await GetSubjects();
            await GetClassesData();

        }
        private async Task GetClassesData()
        {

            // If the result is null or its list is empty, Classes keeps its earlier contents and
            // ClassCount repeats the earlier count, 0 on a first load.
            var classes = await _teacherServices.GetTeacherClassesList();
            if (classes != null)
            {
                if (classes.ListTeacherClass.Count > 0)
                    Classes = new ObservableCollection<Listteacherclass>(classes.ListTeacherClass);
            }
            ClassCount = Classes.Count;
        }
        private async Task GetSubjects()
        {
            // default(CancellationToken) is CancellationToken.None, so this request cannot be
            // cancelled from here.
            var GetSubjectsDTO = await _teacherServices.GetSubjectsListAlternative(default(CancellationToken));
            if (GetSubjectsDTO != null)
            {
                if (GetSubjectsDTO.SubjectList.Count > 0)
                    SubjectsList = new ObservableCollection<Subject>(GetSubjectsDTO.SubjectList);
            }
            SubjectCount = SubjectsList.Count;
        }

        /// <summary>
        /// Builds the chart for the given report type from the matching report collection; any
        /// string other than "Quiz" or "Assignment" leaves both charts unchanged.
        /// </summary>
        private void DrawGraph(string Type)
        {
            List<string> labels = new List<string>();
            Barcolors = new List<Color> {Color.Red, Color.LightBlue, Color.Green, Color.Orange, Color.Blue};
            switch (Type)
            {
                case "Quiz":
                    {

                        labels.Clear();
                        // Clearing first keeps bars from an earlier load from piling up when the
                        // page appears again.
                        entries.Clear();
                        foreach (Listactivity item in ReportsQuizList)
                        {
                            Random random = new Random();
                            int colorindex = random.Next(Barcolors.Count);
                            CurrentBarColor = Barcolors[colorindex];
                            labels.Add(item.Month);

                            // Each month's bar height and value label both come from
                            // NumberOfAssignments; for example a month with 7 gives a bar of
                            // height 7f labelled "7" under its Month text, drawn in light blue
                            // with blue text.
                            entries.Add(new ChartEntry(Convert.ToSingle(item.NumberOfAssignments))
                            {
                                Label = item.Month,
                                ValueLabel = Convert.ToDouble(item.NumberOfAssignments).ToString(),
                                Color = SKColor.Parse(Color.LightBlue.ToHex()),
                                TextColor = SKColor.Parse("#3498db")
                            });
                        }
                       
                        // Horizontal labels at size 28 in black, animated; a new chart is built
                        // after all quiz entries are added.
                        QuizGraphModel = new BarChart { Entries = entries, ValueLabelOrientation = Orientation.Horizontal, LabelTextSize = 28, IsAnimated = true, LabelOrientation = Orientation.Horizontal, PointMode = PointMode.Circle, LabelColor = SKColor.Parse("#000000") }; ;
                        break;
                    }
                case "Assignment":
                    {

                        labels.Clear();
                        // Same clearing step as the quiz case, applied to the assignment entries.
                        Assignmententries.Clear();
                        foreach (Listactivity item in ReportsAssignmentsList)
                        {
                            Random random = new Random();
                            int colorindex = random.Next(Barcolors.Count);
                            CurrentBarColor = Barcolors[colorindex];
                            labels.Add(item.Month);
                            Assignmententries.Add(new ChartEntry(Convert.ToSingle(item.NumberOfAssignments))
                            {
                                Label = item.Month,
                                ValueLabel = Convert.ToDouble(item.NumberOfAssignments).ToString(),
                                Color = SKColor.Parse(Color.LightBlue.ToHex()),
                                TextColor = SKColor.Parse("#3498db")
                            });
                            // Assigned inside the loop, so after the last row AssignmentGraphModel
                            // holds a chart over the full Assignmententries list.
                            AssignmentGraphModel = new BarChart { Entries = Assignmententries, ValueLabelOrientation = Orientation.Horizontal, LabelTextSize = 28, IsAnimated = true, LabelOrientation = Orientation.Horizontal, PointMode = PointMode.Circle, LabelColor = SKColor.Parse("#000000") };

                        }
                        break;
                    }


            }
        }
        /// <summary>
        /// Fetches both monthly reports and draws a chart for each one that has rows.
        /// </summary>
        private async Task GetTeacherAcvitiyReport()
        {
            // Any exception in either request or in drawing is caught and dropped below, leaving
            // the lists and charts as they were.
            try
            {
                CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
                // Report type 1 fills the quiz list; a null result or null ListActivity throws
                // here, so the assignment request below is then never made.
                var QuizData = await _TeacherReportService.GetTeacherMonthlyActivityReportService(1, cancellationTokenSource.Token);
                // An empty month list keeps the previous quiz data and chart rather than clearing
                // them.
                if (QuizData.ListActivity.Count > 0)
                {
                    ReportsQuizList = new ObservableCollection<Listactivity>(QuizData.ListActivity);
                    DrawGraph("Quiz");
                }
                // Report type 2 fills the assignment list, sharing the same token source as the
                // quiz request.
                var AssignmentsData = await _TeacherReportService.GetTeacherMonthlyActivityReportService(2, cancellationTokenSource.Token);
                // As with quizzes, an empty result leaves the earlier assignment data and chart in
                // place.
                if (AssignmentsData.ListActivity.Count > 0)
                {
                    ReportsAssignmentsList = new ObservableCollection<Listactivity>(AssignmentsData.ListActivity);
                    DrawGraph("Assignment");
                }

            }
            catch (Exception)
            {
            }

        }

    }
    }
