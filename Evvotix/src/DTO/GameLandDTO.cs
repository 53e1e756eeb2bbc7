/*
 * Pairs a list of GameLand entries with an Error value.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class GameLandDTO
    {
        public Error Error { get; set; }
        public List<GameLand> GameLands { get; set; }
    }
}
