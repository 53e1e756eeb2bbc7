/*
 * Holds a force-update flag and, separately, a flyout entry's id, title and icon.
 */
namespace Evvotix.Models
{
    public class AppUpdateConfigrationValuesModel
    {

        public bool ForceUpdate { get; set; }
    }

    public class FlyoutUIModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
    }
}
