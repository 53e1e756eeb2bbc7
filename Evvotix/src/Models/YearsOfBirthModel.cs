using System.Collections.Generic;

namespace Evvotix.Models
{
    /// <summary>
    /// The birth-year list offered on the profile forms. YOB starts empty, not null, so entries
    /// can be added straight away.
    /// </summary>
    public class YearsOfBirthModel
    {
        public List<YearsOfBirth> YOB { get; set; } = new List<YearsOfBirth>();
    }
}
