/*
 * Pairs per-student QuizResultViewModel entries, under ListStudentResult, with an Error value.
 */
using System.Collections.Generic;
using Evvotix.Models;
using Evvotix.ViewModels.Data;

namespace Evvotix.DTO
{
    public class QuizResultDTO
    {
        public List<QuizResultViewModel> ListStudentResult { get; set; }

        public Error Error { get; set; }
    }
}
