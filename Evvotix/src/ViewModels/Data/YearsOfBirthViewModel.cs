/*
 * Provides a list of birth years for selection. It starts at the current year and goes back 100
 * years, newest first, giving 101 entries, and each entry uses the year as both id and text. The
 * constructor builds the list and sets the position to 1. SelectedYearsOfBirth starts null and is
 * not tied to the position in this class.
 */
using Prism.Mvvm;
using Evvotix.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Evvotix.ViewModels.Data
{
    public class YearsOfBirthViewModel : BindableBase
    {
        ObservableCollection<YearsOfBirth> _yearsOfBirthList;
        YearsOfBirth _SelectedYearsOfBirth;
        int yOBPosition;
        public YearsOfBirthViewModel()
        {
            // The empty list created here is immediately replaced by the result of
            // InitilizeYOBList.
            List<YearsOfBirth> YOBList = new List<YearsOfBirth>();
            YOBList = InitilizeYOBList();
            YearsOfBirthList = new ObservableCollection<YearsOfBirth>(YOBList);
            // Position 1 is the second entry, the year before the current one, for example 2023
            // when the current year is 2024.
            YOBPostion = 1;
        }
        public ObservableCollection<YearsOfBirth> YearsOfBirthList
        {
            get => _yearsOfBirthList;
            set
            {
                if (Equals(YearsOfBirthList, value))
                {
                    return;
                }
                _yearsOfBirthList = value;
                RaisePropertyChanged("YearsOfBirthList");
            }
        }
        public YearsOfBirth SelectedYearsOfBirth
        {
            get => _SelectedYearsOfBirth;
            set
            {
                if (Equals(_SelectedYearsOfBirth, value))
                {
                    return;
                }
                _SelectedYearsOfBirth = value;
                RaisePropertyChanged("SelectedYearsOfBirth");
            }
        }
        public int YOBPostion
        {
            get => yOBPosition;
            set
            {
                if (yOBPosition == value)
                {
                    return;
                }
                yOBPosition = value;
                RaisePropertyChanged("YOBPostion");
            }
        }
        public List<YearsOfBirth> InitilizeYOBList()
        {
            List<YearsOfBirth> _yearsOfBirthList = new List<YearsOfBirth>();
            // i runs from 0 to 100 inclusive, so the list has 101 entries. If the current year is
            // Y, the first entry is Y and the last is Y-100.
            for (int i = 0; i <= 100; i++)
            {
                _yearsOfBirthList.Add(new YearsOfBirth { id = DateTime.Now.Year - i, name = (DateTime.Now.Year - i).ToString() });
            }
            return _yearsOfBirthList;
        }
    }
}
