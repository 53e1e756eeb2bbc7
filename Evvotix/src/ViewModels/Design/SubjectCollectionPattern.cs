/*
 * Holds the subjects an iterator walks. Initialize stores a copy of the given list, Remove
 * replaces it with an empty one, and CreateIterator returns a FilterSubjectIterator that reads
 * this collection live.
 */
using Rg.Plugins.Popup.Enums;
using Evvotix.Models;
using Evvotix.ViewModels.Design.Iterator;
using System.Collections.Generic;

namespace Evvotix.ViewModels.Design
{
    public class SubjectCollectionPattern
    {
        public IEnumerable<Subject> subjects { get; set; }
        /// <summary>
        /// A null list throws from the List constructor.
        /// </summary>
        public void Initialize(List<Subject> _subjects)
        {
            subjects = new List<Subject>(_subjects);
        }
        public void Remove()
        {
            subjects = new List<Subject>();
        }
        public Iterator<Subject> CreateIterator()
        {
            return new FilterSubjectIterator(this);
        }
    }
}
