/*
 * Plain event object carrying a NetworkState, with no JSON serialization.
 */
using uFrame.Kernel;
using UnityEngine;
namespace TaldeTec
{
    public class NetworkClientEvent
    {
        public NetworkState networkState;
    }
}
