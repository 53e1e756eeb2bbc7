namespace Evvotix.ViewModels.Parent
{
    public partial class KidRegisterViewModel
    {
        /// <summary>
        /// The gender is chosen through SelectedgenderCommand; this command has nothing to load.
        /// </summary>
        private void GetGender()
        {
        }
    }
}
