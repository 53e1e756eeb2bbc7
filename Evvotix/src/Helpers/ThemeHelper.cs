using System.Linq;
using Xamarin.Forms;
using Evvotix.Models;
using Evvotix.Themes;

namespace Evvotix.Helpers
{
    /// <summary>
    /// Puts the role's theme dictionary over the application's resources, in place of the theme
    /// set before. A theme with no dictionary leaves the current one.
    /// </summary>
    public static class ThemeHelper
    {
        public static Theme? CurrentTheme { get; private set; }

        public static void SetAppTheme(Theme theme)
        {
            ResourceDictionary dictionary;
            switch (theme)
            {
                case Theme.Student:
                    dictionary = new StudentTheme();
                    break;
                case Theme.Parent:
                    dictionary = new ParentTheme();
                    break;
                case Theme.Teacher:
                    dictionary = new TeacherTheme();
                    break;
                case Theme.DefaultLight:
                    dictionary = new DefaultLightTheme();
                    break;
                default:
                    return;
            }

            var merged = Application.Current.Resources.MergedDictionaries;
            foreach (var previous in merged.Where(d => d.GetType().Namespace == typeof(StudentTheme).Namespace).ToList())
                merged.Remove(previous);
            merged.Add(dictionary);
            CurrentTheme = theme;
        }
    }
}
