// The Player's part of the game's prefabs that a blank placeholder cannot guess: how many entries
// an array field holds where the game indexes them (slots of a row, wheel segments, level badges).
// Unity's prefab files are not here; each count below is the one the code that reads it expects.
using UnityEngine;

namespace TaldeTecPlayer
{
    public static class Prefabs
    {
        public static void Register()
        {
            // MineAwardView lays two awards to a row (ItemCount).
            EngineHost.PrefabArrayLengths["AwardGroupItem.Awards"] = 2;
        }
    }
}
