/*
 * Data record for a place on the exploration map. It holds type and subtype, an introduction, its
 * Unity map position as text, the ids of its events, a completion flag and a Together string.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class ExplorePlaceDto
    {
        public int Id;
        public string Name;
        /// <summary>
        /// Subtype是华丽阁、泊车处、巴士站的话，Type=-1
        /// </summary>
        public int Type;
        public string SubType;
        public string Introduction;
        public string PosInUnityMap;
        public List<int> EventIds;
        public bool isComplete;   
        public string Together;
    }
}
