/*
 * Bindable holder for a list of question view models and their count, raising change notifications
 * for both. Initialize copies the given list into a new observable collection and sets the count.
 * Remove swaps in an empty collection. CreateIterator returns a QuestionIterator that reads the
 * live QuestionList.
 */
using Prism.Mvvm;
using Evvotix.ViewModels.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Evvotix.ViewModels.Design.Iterator
{
    public class QuestionCollectionPattern: BindableBase
    {

        private int questionsCount;
        public int QuestionsCount
        {              
            get { return questionsCount; }
            set
            {
                if (questionsCount == value)
                    return;
                questionsCount = value;
                RaisePropertyChanged("QuestionsCount");
            }
        }


        private ObservableCollection<QuestionViewModel> questionList;
        public ObservableCollection<QuestionViewModel> QuestionList
        {
            get { return questionList; }
            set
            {
                if (object.Equals(QuestionList, value))
                    return;
                questionList = value;
                RaisePropertyChanged("QuestionList");
            }
        }

        /// <summary>
        /// The ObservableCollection constructor copies the list, so later changes to the passed
        /// list do not show here. A null list throws.
        /// </summary>
        public void Initialize(List<QuestionViewModel> _questions)
        {
            QuestionList = new ObservableCollection<QuestionViewModel>(_questions);
            QuestionsCount = _questions.Count;
        }

        /// <summary>
        /// Only the list is replaced; QuestionsCount keeps its previous value.
        /// </summary>
        public void Remove()
        {
            QuestionList = new ObservableCollection<QuestionViewModel>();
        }
        public Iterator<QuestionViewModel> CreateIterator()
        {
            return new QuestionIterator(this);
        }
    }
}
