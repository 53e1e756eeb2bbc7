/*
 * Cursor over a QuestionCollectionPattern's QuestionList that starts at index 0 and moves with
 * next and Previous. current reads the item at the cursor from the collection as it stands when
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evvotix.ViewModels.Design.Iterator
{
    public class QuestionIterator : Iterator<QuestionViewModel>
    {

        public QuestionCollectionPattern QuestionCollection { get; set; }
        private int index;

        public QuestionIterator(QuestionCollectionPattern questionCollection)
        {
            this.QuestionCollection = questionCollection;
        }
        public QuestionViewModel current()
        {
            return QuestionCollection.QuestionList.ToList()[index];
        }

        public List<QuestionViewModel> filter(Func<QuestionViewModel, bool> predicate = null)
        {
            return QuestionCollection.QuestionList.Where(predicate ?? (s => true)).ToList();
        }

        public bool hasNext()
        {
            // Holds for indexes 0 to Count-1. For example, with 3 questions it turns false once
            // the index reaches 3.
            return index < QuestionCollection.QuestionList.ToList().Count;
        }

        public void next()
        {
            index++;
        }
        /// <summary>
        /// Returns a one-based position; for example, index 0 gives 1.
        /// </summary>
        public int currentIndex()
        {
            return index + 1;
        }
        public bool hasPrevious()
        {
            return index >= 0;
        }

        public void Previous()
        {
            index--;
        }

       
    }
}
