using UnityEngine;
using uFrame.Attributes;
using UniRx;
using uFrame.Json;
using uFrame.MVVM;
using TaldeTec;

namespace TaldeTec {
    /// <summary>
    /// Use the OpenAwardKnapsackEventBase, to add more implementation
    /// </summary>
    public class OpenAwardKnapsackEvent : OpenAwardKnapsackEventBase {
    }
}
