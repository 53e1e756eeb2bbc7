/*
 * Turns each subject's progress into a prize row made of a cup image and four medal images, all
 * built from the subject id. Each medal is flagged as reached or not, and one is flagged as the
 * current band. The output keeps input order with one row per item, and an empty list gives an
 * empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evvotix.ViewModels;

namespace Evvotix.Extensions
{
    public static class SubjectProgressToPrizeProgressExtension
    {
        private static string BaseUrl { get; set; } = $"https://www.learning-rewards.example/media/lmsApp/rewards/";
        /// <summary>
        /// Built fresh on each access, and its order sets the order of every PrizesList.
        /// </summary>
        private static List<string> PrizesName => new List<string>
        {
            "pronz",
            "silver",
            "gold",
            "platin"
        };

        public static List<PrizesListViewModel> ConvertToPrizesList(this List<SubjectprogressViewModel> items)
        {
            var result = new List<PrizesListViewModel>();

            foreach (var item in items)
            {
                // The image key is SubjectId up to its first '_', or the whole id if there is
                // none. For "MATH_7" the cup is .../MATH_cub.png and the first medal is
                // .../math_pronz.png, because only medal keys are lowercased. IsActive compares
                // progress with 19, 39, 59 and 79 per medal, and LastActive picks the medal whose
                // IsWithin band (1–20, 21–40, 41–60, 61–80) matches.
                var prize = new PrizesListViewModel
                {
                    SubjectName = item.SubjectName,
                    CupImageSource = $"{BaseUrl}{new string(item.SubjectId.TakeWhile(c => c != '_').ToArray())}_cub.png",
                    PrizesList = PrizesName.Select(p => new PrizeViewModel
                    {
                        Source = $"{BaseUrl}{new string(item.SubjectId.TakeWhile(c => c != '_').ToArray()).ToLower()}_{p}.png",
                        IsActive = (item.progress.IsGreaterThan(19) && p == "pronz") ||

                                   (item.progress.IsGreaterThan(39) && p == "silver") ||
                                   (item.progress.IsGreaterThan(59) && p == "gold") ||
                                   (item.progress.IsGreaterThan(79) && p == "platin") ||
                                   (item.progress > 79 && p == "cup"),
                        LastActive =

                            (item.progress.IsWithin(1, 20) && p == "pronz") ||
                            (item.progress.IsWithin(21, 40) && p == "silver") ||
                            (item.progress.IsWithin(41, 60) && p == "gold") ||
                            (item.progress.IsWithin(61, 80) && p == "platin") ||
                            (item.progress.IsWithin(81, 100) && p == "cup"),
                    }).ToList()
                };
                result.Add(prize);
            }
            return result;
        }
    }
}
