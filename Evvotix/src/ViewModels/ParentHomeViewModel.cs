/*
 * Plain data holder pairing an Error result with a list of User records.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.ViewModels
{
    public class ParentHomeViewModel
    {
        public Error Error { get; set; }

        public List<User> ListStudent { get; set; }
    }
}
