/*
 * Carries app configuration: the terms and current term, environment, media path, a hashing key,
 * competition and rules links, the And_ver, IOS_ver and Hua_ver version numbers and a ForceUpdate
 * flag, alongside an Error.
 */
using Evvotix.Models;
using System.Collections.Generic;

namespace Evvotix.DTO
{
    public class AppConfigDTO
    {
        public List<Term> Term { get; set; }
        public int CurrentTerm { get; set; }
        public int Environment { get; set; }
        public string MediaPath { get; set; }
        public string HashPassworfKey { get; set; }
        public Error Error { get; set; }
        public string CompetitionUrl { get; set; }
        public string RulesAndCondiationsUrl { get; set; }
        public double And_ver { get; set; }
        public double IOS_ver { get; set; }
        public double Hua_ver { get; set; }
        public bool ForceUpdate { get; set; }
    }
}
