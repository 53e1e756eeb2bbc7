/*
 * Holds subject progress view models, the student's points as a double, total points as an
 * integer, two other reward point values and an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;
using Evvotix.ViewModels;


namespace Evvotix.DTO
{
    public class PrizesDTO
    {
        public List<SubjectprogressViewModel> SubjectProgress { get; set; }

        public double StudentPoints { get; set; }

        public int TotalPoints { get; set; }

        public int OtherRewardPointsValue { get; set; }

        public int OtherRewardPointsMaxValue { get; set; }
        public Error Error { get; set; }
    }
}
