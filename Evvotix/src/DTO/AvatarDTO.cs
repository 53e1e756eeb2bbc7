/*
 * Wraps a list of Avatar items with an Error.
 */
using Evvotix.Models;
using System.Collections.Generic;

namespace Evvotix.DTO
{
    public class AvatarDTO
    {
        public List<Avatar> ListAvatar { get; set; }
        public Error Error { get; set; }
    }
}
