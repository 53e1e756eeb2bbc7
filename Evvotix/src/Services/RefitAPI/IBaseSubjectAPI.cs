/*
 * Declares a cancellable Refit GET for the subjects available to a grade, with the grade sent as a
 * string query value.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IBaseSubjectApi
    {
        [Get("/LMS.asmx/LMS_GetAvailableSubject")]
        Task<HttpResponseMessage> LMS_GetAvailableSubject(string grade, CancellationToken cancellationToken);
    }
}
