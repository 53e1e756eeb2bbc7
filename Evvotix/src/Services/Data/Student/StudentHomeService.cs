/*
 * Loads data for a student's home screen: recent lessons, the student's subjects in several
 * shapes, and searchable class subjects. Each public method starts from an empty result and calls
 * a private helper. The helper builds the request, registers a cancellation source in runningTasks
 * and awaits RemoteRequestAsync. The public method then deserializes the body only for 2xx
 * responses. A single subjects endpoint, LMS_GetStudentSubject, serves four public methods, each
 * reading the same response into a different type, so a change to that endpoint's payload affects
 * all four.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FFImageLoading.Common;
using FluentValidation.Results;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.RefitAPI;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Student
{
    public class StudentHomeService : BaseService, IStudentHomeService
    {
        /// <summary>
        /// Client for the student home endpoints, created per service instance against
        /// ApiConstants.BaseLMS.
        /// </summary>
        IApiService<IStudentHome> authApi =
            new ApiService<IStudentHome>(ApiConstants.BaseLMS);

        public StudentHomeService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {

        }
        /// <summary>
        /// Returns recent lessons for the given user. A non-2xx response yields the empty
        /// RecentLessonsDTO created first.
        /// </summary>
        public async Task<RecentLessonsDTO> GetStudentHomeService(string UserId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            RecentLessonsDTO ModelReturn = new RecentLessonsDTO();

            HttpResponseMessage Response = await GetStudentHomeData(UserId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<RecentLessonsDTO>(Response);
            }

            return ModelReturn;

        }
        /// <summary>
        /// Reads the subject response as SubjectIndex items. On failure the caller gets an empty
        /// list, so it can iterate without a null check.
        /// </summary>
        public async Task<List<SubjectIndex>> GetStudentSubjectService(string StudentId, CancellationToken cancellationToken)
        {
            System.Collections.Generic.List<SubjectIndex> ModelReturn = new System.Collections.Generic.List<SubjectIndex>();

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            HttpResponseMessage Response = await GetStudentSubjectsData(StudentId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<List<SubjectIndex>>(Response);
            }

            return ModelReturn;
        }

        /// <summary>
        /// Same request as GetStudentSubjectService, deserialized into StudentSubjectListDTO items.
        /// Here the caller's token is the one handed to the helper.
        /// </summary>
        public async Task<List<StudentSubjectListDTO>> GetStudentSubjectListService(string StudentId,CancellationToken cancellationToken)
        {
            System.Collections.Generic.List<StudentSubjectListDTO> ModelReturn = new System.Collections.Generic.List<StudentSubjectListDTO>();

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(7000);
            HttpResponseMessage Response = await GetStudentSubjectsData(StudentId, cancellationToken);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<System.Collections.Generic.List<StudentSubjectListDTO>>(Response);
            }

            return ModelReturn;
        }

        /// <summary>
        /// A third reading of the subject endpoint, this time as Subject models. A failed call
        /// returns an empty list.
        /// </summary>
        public async Task<System.Collections.Generic.List<Subject>> GetStudentSubjectList(string StudentId, CancellationToken cancellationToken)
        {
            System.Collections.Generic.List<Subject> ModelReturn = new System.Collections.Generic.List<Subject>();

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(7000);
            HttpResponseMessage Response = await GetStudentSubjectsData(StudentId, cancellationToken);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<System.Collections.Generic.List<Subject>>(Response);
            }

            return ModelReturn;
        }


        /// <summary>
        /// Grade and UserRole are forwarded unchanged to LMS_GetSearchSubject together with the
        /// user id. A non-2xx response returns the empty SearchClassSubjectsDTO.
        /// </summary>
        public async Task<SearchClassSubjectsDTO> GetStudentSearchSubjectListService(string UserId,int grade,int UserRole, CancellationToken cancellationToken)
        {
            SearchClassSubjectsDTO ModelReturn = new SearchClassSubjectsDTO();

            HttpResponseMessage Response = await GetStudentSearchSubjects(UserId,grade, UserRole, cancellationToken);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<SearchClassSubjectsDTO>(Response);
            }

            return ModelReturn;
        }

        private async Task<HttpResponseMessage> GetStudentSearchSubjects(string UserId, int grade, int UserRole, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            // The source armed here fires after 7000 ms (7 seconds), and it is the one registered
            // in runningTasks below.
            cancellationTokenSource.CancelAfter(7000);
            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetSearchSubject(UserId,grade, UserRole,cancellationToken),3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }

        /// <summary>
        /// Wraps the subject list in StudentSubjecstDTO by filling only its Subjects property. When
        /// the call fails, the DTO is returned exactly as its constructor leaves it.
        /// </summary>
        public async Task<StudentSubjecstDTO> GetStudentSubjectListServiceRefac(string StudentId, CancellationToken cancellationToken)
        {
            StudentSubjecstDTO ModelReturn = new StudentSubjecstDTO();

            HttpResponseMessage Response = await GetStudentSubjectsData(StudentId, cancellationToken);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn.Subjects = await SerializeObjectAsync<System.Collections.Generic.List<SubjectIndex>>(Response);
            }

            return ModelReturn;
        }

        private async Task<HttpResponseMessage> GetStudentHomeData(string UserId, CancellationToken cancellationToken)
        {
            
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(7000);
            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetStudentRecentLessons(UserId, cancellationToken),3);

            // Each helper registers its own source under the new task's Id before awaiting, so the
            // entry exists for the whole time the request runs.
            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }
        /// <summary>
        /// Shared by all four subject methods. Any change to its arguments or endpoint changes what
        /// each of them receives.
        /// </summary>
        private async Task<HttpResponseMessage> GetStudentSubjectsData(string StudentId, CancellationToken cancellationToken)
        {
            
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(7000);

            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetStudentSubject(StudentId, cancellationToken),3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }

    }
}
