/*
 * Result for one collection exchange entry: its identifiers, route and level, its
 * CollectExchangeState, the awarded ItemResultDto and a list of figure results.
 */
using System; using UnityEngine;
using System.Collections.Generic;

namespace TaldeTec {
    public class CollectExchangeResultDto {
        public string key { get; set; }
        public int id { get; set; }
        public int route_id { get; set; }
        public int level { get; set; }
		public CollectExchangeState state { get; set; }
		public ItemResultDto award { get; set; }
		public List<FigureResultDto> figures { get; set; }
    }
}
