/*
 * Defines a student type based on BaseStudent that adds no members; both of its constructors only
 * pass their arguments on to the base.
 */
using System.Collections.Generic;
using Evvotix.ViewModels;
using Evvotix.Models;

namespace Evvotix.ViewModels.Pages
{
    public class LimitedStudent:BaseStudent
    {
        public LimitedStudent()
        {
        }
        public LimitedStudent(User currentUser, List<Governorate> governorates,List<AvatarViewModel> avatarList =null) : base(currentUser,governorates,avatarList)
        {

        }
    }
}
