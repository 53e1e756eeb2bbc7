/*
 * Holds Governorate entries with a BaseDTO in err instead of an Error object.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class GovernoratesDTO
    {
        public List<Governorate> Governorates { get; set; }
        public BaseDTO err { get; set; }
    }
}
