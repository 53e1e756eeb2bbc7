/*
 * A local store of User records with list-all, get by string id, add-or-edit, update and delete,
 * all asynchronous.
 */
using Evvotix.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.LocalRepository
{
    public interface ILocalUserService
    {
        Task<IEnumerable<User>> GetUsersAsync();

        Task<User> GetUser(string id);

        Task AddOrEditUser(User contact);

        Task UpdateUser(User contact);

        Task DeleteUser(User contact);
    }
}
