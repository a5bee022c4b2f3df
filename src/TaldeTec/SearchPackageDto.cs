/*
 * Plain data shapes for search: recommended and hot keyword lists, a result page with a city name
 * and items holding id, name, title and image, and a history entry of a name with its cache time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TaldeTec
{
    public class SearchPackageDto
    {
        public string[] recom { get; set; }
        public string[] hot { get; set; }
    }

    public class SearchPackageResultDto
    {
        public string city_name { get; set; }
        public List<SearchResultItemDto> list { get; set; }
    }

    public class SearchResultItemDto
    {
        public int id { get; set; }
        public string name { get; set; }
        public string title { get; set; }
        public string image { get; set; }
    }

    public class SearchPackageHistoryDto
    {
        public string name { get; set; }
        public DateTime CacheTime { get; set; }
    }
}
