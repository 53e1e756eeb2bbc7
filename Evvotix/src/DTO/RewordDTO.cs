/*
 * Holds a list of rewards plus an Error. Each reward has an identity, an owner, a title and
 * description, an image reference, a date and a flag marking it as new.
 */
using System;
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class RewardDTO
    {
        public List<Reward> Rewards { get; set; }
        public Error Error { set; get; }
    }

    public class Reward
    {
        public int Id { get; set; }
        public string UserId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime myDate { get; set; }
        public string Image { get; set; }
        public bool IsNew { set; get; }
    }
}
