// Replacement server for the app's ASMX web service: the lesson quiz (the Learning area).
// Real work: hands out the lesson's questions as an attempt, scores the submitted answers against
// the questions' key and keeps the result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace LmsServer.Ops
{
    [LmsOps]
    public static class QuizOps
    {
        /// <summary>Seconds the app's timer gives per question.</summary>
        public const int SecondsPerQuestion = 60;

        /// <summary>
        /// QuizVM for a quiz object (type 9): its lesson's questions, a new attempt (QuizUserId) and
        /// the time allowed. QuizId 0 with 10007 when the lesson has no questions; a premium quiz of an
        /// unsubscribed subject is refused like any premium object (10017).
        /// </summary>
        public static object LMS_GetNewQuiz(LmsRequest r)
        {
            var store = r.Store;
            var user = store.FindUser(r.RequireStr("UserId")) ?? throw new LmsBadParameterException("UserId");
            var lo = store.FindLO(r.Int("LOId"));
            if (lo == null || lo.Type != 9)
            {
                return new { QuizId = 0, Error = LmsError.Of(10007, "quiz not found") };
            }
            var refusal = LearningOps.PremiumRefusal(store, user, lo);
            if (refusal != null)
            {
                return new { QuizId = 0, Error = refusal };
            }
            var questions = store.Questions.Where(q => q.LessonId == lo.LessonId).OrderBy(q => q.QuestionId).ToList();
            if (questions.Count == 0)
            {
                return new { QuizId = 0, Error = LmsError.Of(10007, "quiz not found") };
            }

            var attempt = new QuizAttempt
            {
                QuizUserId = store.QuizAttempts.Count == 0 ? 1 : store.QuizAttempts.Max(q => q.QuizUserId) + 1,
                UserId = user.UserId,
                LOId = lo.Id,
                LessonId = lo.LessonId,
                QuestionIds = questions.Select(q => q.QuestionId).ToList(),
                Started = DateTime.Now
            };
            store.QuizAttempts.Add(attempt);
            return QuizJson(store, user.UserId, lo, attempt, questions, LmsError.Ok());
        }

        /// <summary>
        /// Scores an attempt (GetQuizAnswer, or QuizAnswer in the form version: the app's QuizAnswer
        /// as JSON) against the questions' CorrectChoice; the app's own QuizDegree is not trusted.
        /// An attempt is scored once. Error at top level.
        /// </summary>
        public static object LMS_SubmitQuizAnswer(LmsRequest r)
        {
            if (r.Int("StudentActivityId") > 0)
            {
                return ClassesOps.SubmitClassQuiz(r);
            }
            var store = r.Store;
            string userId = r.RequireStr("UserId");
            string json = r.Str("GetQuizAnswer") ?? r.Str("QuizAnswer");
            if (string.IsNullOrEmpty(json))
            {
                throw new LmsBadParameterException("GetQuizAnswer");
            }
            JsonElement answer;
            try
            {
                answer = JsonDocument.Parse(json).RootElement;
            }
            catch (JsonException)
            {
                throw new LmsBadParameterException("GetQuizAnswer");
            }
            int quizUserId = answer.TryGetProperty("QuizUserId", out var id) && id.ValueKind == JsonValueKind.Number ? id.GetInt32() : 0;
            var attempt = store.QuizAttempts.FirstOrDefault(q => q.QuizUserId == quizUserId
                && string.Equals(q.UserId, userId, StringComparison.OrdinalIgnoreCase));
            if (attempt == null)
            {
                return LmsError.Of(10007, "quiz not found");
            }
            if (attempt.Submitted)
            {
                return LmsError.Of(10003, "already submitted");
            }

            if (answer.TryGetProperty("ListQuestionsAnswer", out var list) && list.ValueKind == JsonValueKind.Array)
            {
                foreach (var item in list.EnumerateArray())
                {
                    int questionId = item.TryGetProperty("QuestionId", out var q) ? q.GetInt32() : 0;
                    int choice = item.TryGetProperty("UserChoice", out var c) ? c.GetInt32() : 0;
                    if (attempt.QuestionIds.Contains(questionId))
                    {
                        attempt.Answers[questionId] = choice;
                    }
                }
            }
            attempt.Score = attempt.QuestionIds.Count(qid =>
                attempt.Answers.TryGetValue(qid, out int choice) && store.Questions.First(q => q.QuestionId == qid).CorrectChoice == choice);
            attempt.TimeSpent = answer.TryGetProperty("TimeSpent", out var spent) && spent.ValueKind == JsonValueKind.Number ? spent.GetInt32() : 0;
            attempt.Submitted = true;
            LmsHost.Log("quiz " + quizUserId + " of " + userId + ": " + attempt.Score + " / " + attempt.QuestionIds.Count);
            return LmsError.Ok();
        }

        /// <summary>
        /// A scored attempt as QuizVM: the questions with the user's choices, StudentDegree the
        /// server's score and QuizDegree the number of questions.
        /// </summary>
        public static object LMS_GetStudentQuizResultDetails(LmsRequest r)
        {
            if (r.Int("ActivityId") > 0)
            {
                return ClassesOps.ClassQuizResultDetails(r);
            }
            var store = r.Store;
            var attempt = store.QuizAttempts.FirstOrDefault(q => q.QuizUserId == r.Int("QuizUserId"));
            if (attempt == null || !attempt.Submitted)
            {
                return new { QuizId = 0, Error = LmsError.Of(10007, "quiz not found") };
            }
            var questions = attempt.QuestionIds.Select(qid => store.Questions.First(q => q.QuestionId == qid)).ToList();
            return QuizJson(store, attempt.UserId, store.FindLO(attempt.LOId), attempt, questions, LmsError.Ok());
        }

        private static object QuizJson(LmsStore store, string userId, LearningObject lo, QuizAttempt attempt, List<Question> questions, LmsError error)
        {
            var lesson = store.FindLesson(lo.LessonId);
            var subject = store.SubjectOfLesson(lo.LessonId);
            // A question's explanatory object is its lesson's explanation (the first object of type 0).
            var explanation = store.ObjectsOf(lesson).Where(o => o.Type == 0).OrderBy(o => o.Id).FirstOrDefault();
            return new
            {
                QuizId = lo.Id,
                attempt.QuizUserId,
                SubjectId = subject?.SubjectId,
                lesson.UnitId,
                lo.LessonId,
                Duration = questions.Count * SecondsPerQuestion,
                QuizDegree = questions.Count,
                StudentDegree = attempt.Submitted ? attempt.Score : 0,
                ListQuestion = questions.Select(q => new
                {
                    q.QuestionId,
                    q.QuestionType,
                    q.QuestionText,
                    ImageExtension = "",
                    q.CorrectChoice,
                    UserChoice = attempt.Answers.TryGetValue(q.QuestionId, out int choice) ? choice : 0,
                    q.Hint,
                    ExplanatoryLO = explanation == null ? null : new
                    {
                        explanation.Id,
                        explanation.Name,
                        explanation.Type,
                        explanation.TypeLabel,
                        explanation.MyFile,
                        explanation.Thum,
                        explanation.W,
                        explanation.H,
                        explanation.LessonId,
                        lesson.UnitId,
                        Subject = subject?.SubjectId,
                        explanation.Orientation,
                        explanation.Premium
                    },
                    q.ListChoice
                }).ToList(),
                Error = error
            };
        }
    }
}
