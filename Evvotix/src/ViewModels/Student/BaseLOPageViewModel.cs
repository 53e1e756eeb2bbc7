/*
 * Prism view model base for pages that show a learning item in a web view. It keeps the item
 * passed in through navigation, snapshots its starting progress, points and status, and turns web
 * view navigations into integer codes held in LOCodeFromNavigation. A code comes from the URL's
 * last path segment, URL-decoded and parsed as JSON. InsertFirstActivity creates the activity
 * record, and the UpdateCurrentLOActivity overloads send updates timed from StartActivity,
 * publishing the points through the event aggregator on success. PreviousStudentPoint is shared by
 * Initialize and PublishPoints, so each subject report carries only the change since the last one.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Student
{
    public class BaseLOPageViewModel : ViewModelBase
    {
        protected ITrackEventsServices _trackEventsServices;
        protected ICloudLogService _cloudLogService;
        private readonly ILOActivityService _lOActivityService;
        private readonly ISettingsService _settingsService;
        /// <summary>
        /// Snapshot of the item taken in Initialize; PreviousStudentPoint is also moved forward by
        /// PublishPoints after each published change in points.
        /// </summary>
        protected double PreviousStudentProgress;
        protected double PreviousStudentPoint;
        protected int PreviousStudentStatus;
        private LOItem lOItem;
        private int locodeFromNavigation;
        private LOActivityDTO loinsertResponse;
        private HtmlWebViewSource _htmlWebview;
        /// <summary>
        /// Start time passed to every update call; it is set at construction and set again in
        /// Initialize.
        /// </summary>
        public DateTime StartActivity;
        /// <summary>
        /// Stays false until the first non-empty iOS navigation, which is skipped without decoding;
        /// later iOS navigations are decoded.
        /// </summary>
        protected bool iOSFirsLoad;
        public LOItem CurrentLOItem
        {
            get
            {
                return this.lOItem;
            }

            set
            {
                // The equality check means reassigning the same item raises no change
                // notification.
                if (object.Equals(this.lOItem, value))
                {
                    return;
                }

                this.lOItem = value;
                this.RaisePropertyChanged(nameof(CurrentLOItem));
            }
        }
        /// <summary>
        /// -1 means no code (the initial value, or an iOS YouTube URL), and 0 means the URL's last
        /// segment was not valid JSON or decoding failed.
        /// </summary>
        public int LOCodeFromNavigation
        {
            get { return locodeFromNavigation; }
            set
            {
                if (locodeFromNavigation == value)
                    return;

                locodeFromNavigation = value;
                OnPropertyChanged();
            }
        }
        public LOActivityDTO loInsertResponse
        {
            get { return loinsertResponse; }
            set
            {
                if (object.Equals(loinsertResponse, value))
                {
                    return;
                }

                loinsertResponse = value;
                OnPropertyChanged();
            }
        }
        public HtmlWebViewSource htmlWebview
        {
            get { return _htmlWebview; }
            set
            {
                if (object.Equals(_htmlWebview, value))
                {
                    return;
                }

                _htmlWebview = value;
                this.RaisePropertyChanged(nameof(htmlWebview));
            }
        }
        public Command<WebNavigatingEventArgs> NavigatingCommand { get; }

        /// <summary>
        /// Set by the container; tells the lesson (LOUpdatedEvent) and the subject index
        /// (SubjectTotalEvent) the points a recorded update earned.
        /// </summary>
        [Unity.Dependency]
        public Prism.Events.IEventAggregator EventAggregator { get; set; }

        private Action _resume;
        private Action _pause;
        public Action ResumeA
        {
            get { return _resume; }
            set
            {
                if (object.Equals(_resume, value))
                {
                    return;
                }

                _resume = value;
                OnPropertyChanged();
            }
        }
        public Action PauseA
        {
            get { return _pause; }
            set
            {
                if (object.Equals(_pause, value))
                {
                    return;
                }

                _pause = value;
                OnPropertyChanged();
            }
        }

        private Uri _url;
        public Uri Url
        {
            get => _url;
            set
            {
                if (_url == value)
                {
                    return;
                }
                SetProperty(ref _url, value);
            }
        }
        /// <summary>
        /// The getter builds a new DelegateCommand on every read, so bindings may not all hold the
        /// same instance.
        /// </summary>
        public DelegateCommand CloseCommand => new DelegateCommand(async () =>
        {
            await NavigationService.GoBackAsync();
        });

        #region ctor

        public BaseLOPageViewModel(
                                    INavigationService navigationService,
                                    IPageDialogService pageDialogService,
                                    IUserDialogs pageDialog,
                                    ISettingsService settingsService,
                                    ILOActivityService lOActivityService,
                                    Prism.Services.Dialogs.IDialogService dialogService,
                                    ILoadingPageService lodingPageService,
                                    ICloudLogService cloudLogService,
                                    ITrackEventsServices trackEventsServices) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _trackEventsServices = trackEventsServices;
            _lOActivityService = lOActivityService;
            _cloudLogService = cloudLogService;
            _settingsService = settingsService;
            StartActivity = DateTime.Now;
            PreviousStudentPoint = 0;
            CurrentLOItem = new LOItem();
            htmlWebview = new HtmlWebViewSource();
            // Any exception inside the handler is caught and logged there, so the async lambda
            // does not raise it.
            NavigatingCommand = new Command<WebNavigatingEventArgs>(async args => await NavigatingHandler(args));
            // Starts at -1, which means no code has been read yet.
            LOCodeFromNavigation = -1;
            loInsertResponse = new LOActivityDTO();


        }

        #endregion

        /// <summary>
        /// The checks run in order: a null or empty URL is ignored, the first iOS navigation only
        /// sets the flag, Android navigations are cancelled and decoded, and later iOS ones are
        /// decoded but not cancelled. On other platforms nothing happens.
        /// </summary>
        protected virtual async Task NavigatingHandler(WebNavigatingEventArgs args)
        {
            try
            {
                if (args is null) return;
                if (string.IsNullOrEmpty(args.Url)) return;
                if (Device.RuntimePlatform == "iOS" && !iOSFirsLoad)
                {
                    iOSFirsLoad = true;
                    return;
                }
                if (Device.RuntimePlatform == "Android")
                {
                    // The navigation is cancelled before decoding, so it stays cancelled even when
                    // the URL yields 0.
                    args.Cancel = true;
                    LOCodeFromNavigation = Decoding(args.Url);
                }
                if (Device.RuntimePlatform == "iOS") LOCodeFromNavigation = Decoding(args.Url);
                if (LOCodeFromNavigation == -1) return;

            }

            catch (Exception ex)
            {
                // The log entry records the exception text together with the current user's id and
                // name.
                var properties = new Dictionary<string, string>();
                properties.Add("BaseLOPageViewModel NavigatingHandler", ex.ToString());
                properties.Add("User Id : ", _settingsService.UserIdSetting);
                properties.Add("User Name : ", _settingsService.UserNameSetting);
                _cloudLogService.LogError(ex, properties);
            }
        }

        #region Methods

        public override void Initialize(INavigationParameters parameters)
        {
            // Without an "LOItem" parameter, the empty item and the start time from the
            // constructor are kept.
            if (parameters.ContainsKey("LOItem"))
            {
                try
                {
                    CurrentLOItem = parameters.GetValue<LOItem>("LOItem");
                    // These values are taken before any update changes the item;
                    // PreviousStudentPoint becomes the baseline for the first subject delta.
                    PreviousStudentProgress = CurrentLOItem.Progress;
                    PreviousStudentPoint = CurrentLOItem.StudentPoints;
                    PreviousStudentStatus = CurrentLOItem.Status;
                    // Resetting the start here means the update duration counts from when the page
                    // received the item, not from construction.
                    StartActivity = DateTime.Now;
                    CurrentLOItem.AcitvityId = 0;
                    _trackEventsServices.TrackStudentLO(CurrentLOItem.Name, CurrentLOItem.Id.ToString(), CurrentLOItem.TypeLabel);
                }
                catch (System.Exception ex)
                {
                    var properties = new Dictionary<string, string>();
                    properties.Add("failed to send firebase event", "BaseLOPageViewModel-Initialize");
                    properties.Add("LO Name :", CurrentLOItem.Name);
                    properties.Add("LOID :", CurrentLOItem.Id.ToString());
                    properties.Add("User Name : ", _settingsService.UserNameSetting);
                    _cloudLogService.LogError(ex, properties);
                }
            }
        }

        /// <summary>
        /// Returns the response only when it is non-null and its error code is 0. It returns null
        /// otherwise, and any exception is swallowed without logging. loInsertResponse still keeps
        /// whatever the service returned, even when the error code is not 0.
        /// </summary>
        public async Task<LOActivityDTO> InsertFirstActivity(LOItem lo)
        {
            try
            {
                loInsertResponse = await _lOActivityService.LOACTIVITYINSERT(lo);
                if (loInsertResponse is null) return null;

                if (loInsertResponse.Error.ErrorCode == 0)
                {
                    return loInsertResponse;
                }
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// The item's points are updated using the caller's code, including -1, before -1 is mapped
        /// to 4 for the service. For example, code -1 gives UpdateStudentPoints(-1) and sends 4.
        /// The method returns true and publishes only when the service reports error code 0;
        /// exceptions give false and publish nothing.
        /// </summary>
        public async Task<bool> UpdateCurrentLOActivity(LOItem lOItem, int code)
        {
            lOItem.UpdateStudentPoints(code);
            if (code == -1) code = 4;

            try
            {
                var status = await _lOActivityService.LOACTIVITYUPDATE(lOItem, code, StartActivity);
                if (status.ErrorCode == 0)
                {
                    PublishPoints(lOItem);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// For an item that carries its own result (a quiz sets its points and progress): the code
        /// follows the progress, 25 percent a step (e.g. 70 gives 2).
        /// </summary>
        public Task<bool> UpdateCurrentLOActivity(LOItem lOItem)
        {
            // Truncating division gives 99 → 3 and 24 → 0, while anything at 100 or above is
            // capped at 4.
            int code = lOItem.Progress >= 100 ? 4 : (int)(lOItem.Progress / 25);
            return UpdateCurrentLOActivity(lOItem, code);
        }

        /// <summary>
        /// The exercise's points and progress are written to the item before the call, so the item
        /// keeps them even if the update fails. The exercise's code is sent unchanged, with no -1
        /// mapping and no UpdateStudentPoints.
        /// </summary>
        public async Task<bool> UpdateCurrentLOActivity(LOItem lOItem, LOExerciseMessage exercise)
        {
            lOItem.StudentPoints = Convert.ToInt32(exercise.points);
            lOItem.Progress = exercise.progress;
            try
            {
                var status = await _lOActivityService.LOACTIVITYUPDATE(lOItem, exercise.code, StartActivity);
                if (status.ErrorCode == 0)
                {
                    PublishPoints(lOItem);
                    return true;
                }
            }
            catch (Exception ex)
            {
                var properties = new Dictionary<string, string>();
                properties.Add("failed to call OnDisappearing", "LOLandScapePageViewModel");
                properties.Add("User Id : ", _settingsService.UserIdSetting);
                properties.Add("User Name : ", _settingsService.UserNameSetting);
                _cloudLogService.LogError(ex, properties);
            }
            return false;
        }

        /// <summary>
        /// After a recorded update: the item's points to its lesson, and what they change since the
        /// last report (e.g. 5 then 10 adds 5, then 5; a later 2 takes 8 off) to its subject.
        /// </summary>
        private void PublishPoints(LOItem lOItem)
        {
            // Without an aggregator nothing is published and PreviousStudentPoint is not moved, so
            // the next report carries the whole change since the last baseline.
            if (EventAggregator == null)
                return;
            EventAggregator.GetEvent<Evvotix.EventAggregator.LOUpdatedEvent>().Publish(lOItem.StudentPoints);
            if (lOItem.StudentPoints != PreviousStudentPoint)
            {
                EventAggregator.GetEvent<Evvotix.EventAggregator.SubjectTotalEvent>().Publish(lOItem.StudentPoints - PreviousStudentPoint);
                PreviousStudentPoint = lOItem.StudentPoints;
            }
        }

        /// <summary>
        /// Splits on '/', URL-decodes the last segment and, when it is valid JSON, returns its
        /// code. For example, a URL ending in %7B%22code%22%3A3%7D decodes to {"code":3} and
        /// returns 3. A URL ending in '/' leaves an empty last segment.
        /// </summary>
        protected int Decoding(string url)
        {
            try
            {
                // On iOS, a URL containing "youtube" returns -1 before any parsing, which is the
                // same value as no code.
                if (Device.RuntimePlatform == "iOS" && url.Contains("youtube"))
                {
                    return -1;
                }
                string[] array = url.Split('/');
                string b = HttpUtility.UrlDecode(array[array.Length - 1]);

                if (Helpers.JsonHelper.IsJsonValid(b))
                {
                    LOMessage lOMessage = JsonConvert.DeserializeObject<LOMessage>(b);
                    return lOMessage.code;
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                // Every failure, such as a deserialization error or a null message, is logged and
                // mapped to 0, the same value as a non-JSON segment.
                var properties = new Dictionary<string, string>();
                properties.Add(ex.Message, "BaseLOPageViewModel");
                properties.Add("User Id : ", _settingsService.UserIdSetting);
                properties.Add("User Name : ", _settingsService.UserNameSetting);
                _cloudLogService.LogError(ex, properties);
                return 0;
            }
        }
        #endregion
    }
}
