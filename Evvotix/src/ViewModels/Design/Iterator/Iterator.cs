/*
 * Contract for index-based traversal of a collection, forward and backward, plus filtering into a
 * list with an optional predicate.
 */
using System;
using System.Collections.Generic;

namespace Evvotix.ViewModels.Design.Iterator
{
    public interface Iterator<T>
    {
        bool hasNext();
        void next();
        int currentIndex();
        bool hasPrevious();
        void Previous();
        T current();
        List<T> filter(Func<T, bool> predicate=null);
    }
}
