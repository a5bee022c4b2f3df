/*
 * Declares an empty system service with no members of its own.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using BestHTTP;
using FensaBex.Common;

namespace TaldeTec
{
    public class HubService:SystemService
    {
        
    }
}
