/*
 * Serializable service entry holding a name, an intro text and a picture reference, all as plain
 * strings with no logic.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    /*----------------------------------------服务dto------------------------------------------*/
    [Serializable]
    public class ServeDto
    {
        public string Name { get; set; }
        public string Intro { get; set; }
        public string ServePicture { get; set; }
    }
}
