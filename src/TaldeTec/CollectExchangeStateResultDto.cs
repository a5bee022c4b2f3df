/*
 * Per-exchange state result: exchange id, level, CollectExchangeState and the state of each figure
 * in a list.
 */
using System; using UnityEngine;
using System.Collections.Generic;

namespace TaldeTec { 
    public class CollectExchangeStateResultDto {
        public int exchange_id { get; set; }
        public int level { get; set; }
        public CollectExchangeState state { get; set; }
        public List<FigureStateResultDto> figures { get; set; }
    }
}
