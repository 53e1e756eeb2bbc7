/*
 * Records an LO activity: the insert returns an LOActivityDTO, and the update adds an int code and
 * a start time.
 */
using Evvotix.DTO;
using Evvotix.Models;
using System;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface ILOActivityService
    {
        Task<LOActivityDTO> LOACTIVITYINSERT(LOItem model);

        Task<Error> LOACTIVITYUPDATE(LOItem model, int code, DateTime startActivity);
    }
}
