/*
 * Pairs a list of Governorate entries, under ListGovernorat, with an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class GovernoratDTO
    {
        public List<Governorate> ListGovernorat{ get; set; }

        public Error Error { get; set; }
    }
}
