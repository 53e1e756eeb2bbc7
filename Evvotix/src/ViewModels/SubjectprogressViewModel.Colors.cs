using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    /// <summary>
    /// The backing field of the subject's ring colour.
    /// </summary>
    public partial class SubjectprogressViewModel
    {
        private Color _SubjectColor;
    }
}
