/*
 * Holds the display state of one recent-lesson entry for a student view and tells bound UI when
 * any field changes. Each property setter compares the new value with its backing field and
 * returns early when they are equal. Otherwise it stores the value and raises PropertyChanged with
 * the property's name through OnPropertyChanged. No property is computed from another, so callers
 * must set each one themselves, including the progress text.
 */
using System.ComponentModel;

namespace Evvotix.ViewModels.Student;

public class RecentLessonsUI : INotifyPropertyChanged
{
    private string _SubjectId;
    public string SubjectId
    {
        get { return _SubjectId; }
        set
        {
            // Because of this equality guard, assigning the current value raises no event and
            // bindings are not refreshed needlessly. Strings compare by content, and assigning
            // null over null is also skipped.
            if (_SubjectId == value)
                return;

            _SubjectId = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SubjectId)));
        }
    }

    private string _IconOfList;
    public string IconOfList
    {
        get { return _IconOfList; }
        set
        {
            if (_IconOfList == value)
                return;

            _IconOfList = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(IconOfList)));
        }
    }

    private int _LessonId;
    public int LessonId
    {
        get { return _LessonId; }
        set
        {
            if (_LessonId == value)
                return;

            _LessonId = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(LessonId)));
        }
    }

    private string _LessonName;
    public string LessonName
    {
        get { return _LessonName; }
        set
        {
            if (_LessonName == value)
                return;

            _LessonName = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(LessonName)));
        }
    }

    private double _UserPoints;
    public double UserPoints
    {
        get { return _UserPoints; }
        set
        {
            // This is an exact double comparison, and NaN never equals itself, so assigning NaN
            // raises the event every time.
            if (_UserPoints == value)
                return;

            _UserPoints = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(UserPoints)));
        }
    }

    private int _LessonPoints;
    public int LessonPoints
    {
        get { return _LessonPoints; }
        set
        {
            if (_LessonPoints == value)
                return;

            _LessonPoints = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(LessonPoints)));
        }
    }

    private double _Progress;
    public double Progress
    {
        get { return _Progress; }
        set
        {
            if (_Progress == value)
                return;

            _Progress = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Progress)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Progress"));
        }
    }

    /// <summary>
    /// The progress text is set on its own, so changing Progress does not update it.
    /// </summary>
    private string _ProgressPercentage;
    public string ProgressPercentage
    {
        get { return _ProgressPercentage; }
        set
        {
            if (_ProgressPercentage == value)
                return;

            _ProgressPercentage = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ProgressPercentage)));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
    {
        // The delegate is copied to a local first, so a subscriber removed on another thread
        // between the null check and the call cannot cause a null reference.
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
            handler.Invoke(this, eventArgs);
    }
}
