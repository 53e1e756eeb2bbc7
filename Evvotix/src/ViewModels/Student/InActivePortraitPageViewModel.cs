using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.Razor;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Student
{
    /// <summary>
    /// Shows an inactive item in portrait; it records no activity and sends no points.
    /// </summary>
    public class InActivePortraitPageViewModel : BaseLOPageViewModel
    {
        public InActivePortraitPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
                                            IUserDialogs pageDialog, ISettingsService settingsService,
                                            ILOActivityService lOActivityService,
                                            IQuizService quizService, IDialogService dialogService, ILoadingPageService lodingPageService
                                            ,ICloudLogService cloudLogService,ITrackEventsServices trackEventsServices) :
                                            base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService, dialogService, lodingPageService,cloudLogService,trackEventsServices)
        {
        }

        /// <summary>
        /// Overridden as empty so that web navigation never triggers the base handling or an
        /// activity update.
        /// </summary>
        protected override async System.Threading.Tasks.Task NavigatingHandler(WebNavigatingEventArgs args)
        {
            // do nothing for this like
        }
        public override void Initialize(INavigationParameters parameters)
        {
            // Without an item the page stays blank, because no HTML source is ever set.
            if (parameters.ContainsKey("LOItem"))
            {
                CurrentLOItem = parameters.GetValue<LOItem>("LOItem");
                ApplyInActiveLOFlow();
            }
        }

        private void ApplyInActiveLOFlow()
        {
            // Generate The New HTML Template
            GenerateWebViewTemplate();
        }
        /// <summary>
        /// Update The HTML WebView by Update Model of Current LO Item
        /// </summary>
        private void GenerateWebViewTemplate()
        {
            // Create Template from InActive LO Template , and pass current LoItem 
            var templates = new InActiveLOTemplate() { Model = CurrentLOItem };

            // get HTML Content from Created Templates
            var htmlString = templates.GenerateString();

            // Assgin HTML to Current HTML Source,this HTML SOURCE Binded to LOItem Page HTML Source
            htmlWebview = new HtmlWebViewSource { Html = htmlString };
        }

        /// <summary>
        /// Overridden as empty so that leaving this page skips the base class work on leaving.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
        }
    }
}
