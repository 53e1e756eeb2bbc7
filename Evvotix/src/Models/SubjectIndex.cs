/*
 * Extends Subject with a subject's unit list, the Arabic progress and score texts shown for it, a
 * points fraction and a way to add points. The texts and the fraction are computed on each read
 * from SubjectName, SubjectPoints and StudentPoints. Their private setters store nothing and only
 * raise a change when given a value that differs from the current result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;
using EvvoTix.Core.Utilities;
using Newtonsoft.Json;
using Evvotix.ViewModels;

namespace Evvotix.Models
{
    public class SubjectIndex : Subject
    {
        #region Data

        List<Unit> _listUnit;
        public List<Unit> ListUnit
        {
            get { return _listUnit; }
            set
            {
                // Equals on two lists compares references, so assigning a new list with the same
                // items still notifies, while editing the held list does not.
                if (Equals(ListUnit, value))
                    return;
                _listUnit = value;
                OnPropertyChanged(PropertyNameConstants.ListUnit);
            }
        }

        public string SubjectTitleText
        {
            get => $"{"مستوي تقدمي في "} {SubjectName}";
            private set
            {
                if (string.Equals(SubjectTitleText, value, StringComparison.Ordinal))
                    return;
                OnPropertyChanged(PropertyNameConstants.SubjectTitleText);
            }
        }

        public string SubjectScoreText
        {
            get => $"{"مجموع الدرجات "}";
            private set
            {
                if (string.Equals(SubjectScoreText, value, StringComparison.Ordinal))
                    return;
                OnPropertyChanged(PropertyNameConstants.SubjectScoreText);
            }
        }

        public string SubjectScorePoints
        {
            // Rounds StudentPoints with Convert.ToInt32, which rounds halves to even:
            // SubjectPoints "90" and 44.5 points give "90\44" before the unit word.
            get => $"{SubjectPoints}\\{Convert.ToInt32(StudentPoints)} {"درجة "}";
            private set
            {
                if (string.Equals(SubjectScorePoints, value, StringComparison.Ordinal))
                    return;
                OnPropertyChanged(PropertyNameConstants.SubjectScorePoints);
            }
        }

        bool _isEnglish;
        public bool IsEnglish
        {
            // Recomputed on every read from SubjectId by a case-sensitive match on "Eng"; the
            // result overwrites the field, so a value set earlier is replaced on the next read.
            get { return string.IsNullOrEmpty(SubjectId) ? _isEnglish = false : _isEnglish = SubjectId.Contains("Eng") ? true : false; }
            set
            {
                if (_isEnglish == value)
                    return;

                _isEnglish = value;
                RaisePropertyChanged();
            }
        }
        public double CalculatedProgress
        {
            // Gives the same fraction as Progress, without the *100 and /100 steps.
            get => StudentPoints / Convert.ToDouble(SubjectPoints);
            private set
            {
                if (CalculatedProgress == value)
                    return;
                OnPropertyChanged(PropertyNameConstants.CalculatedProgress);
            }
        } 
        #endregion

        #region Helper Methods

        public void UpdateStudentPoint(double points)
        {
            StudentPoints += points;
        }
        #endregion
    }
}
