/*
 * Iterator over a SubjectCollectionPattern's subjects that moves forward by index and filters with
 * an optional predicate. Only current, hasNext, next and filter read the collection.
 */
using Evvotix.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evvotix.ViewModels.Design.Iterator
{
    class FilterSubjectIterator : Iterator<Subject>
    {
        public SubjectCollectionPattern SubjectHistory { get; set; }
        private int index;

        public FilterSubjectIterator(SubjectCollectionPattern subjectHistory)
        {
            this.SubjectHistory = subjectHistory;
        }

        public Subject current()
        {
            // Each call copies the sequence into a new list before indexing, so it reads the
            // current contents of subjects. An index equal to Count throws, so check hasNext
            // first.
            return SubjectHistory.subjects.ToList()[index];
        }

        public bool hasNext()
        {
            return index < SubjectHistory.subjects.ToList().Count;
        }

        public void next()
        {
            index++;
        }

        /// <summary>
        /// A null predicate is replaced by one that accepts every subject, so the result is a list
        /// copy of all of them.
        /// </summary>
        public List<Subject> filter(Func<Subject, bool> predicate = null)
        {
            return SubjectHistory.subjects.Where(predicate ?? (s => true)).ToList();
        }
        public int currentIndex()
        {
            return 0;
        }

        public bool hasPrevious()
        {
            return default;
        }

        public void Previous()
        {
        }
    }
}
