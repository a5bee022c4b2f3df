/*
 * Declares the image cache service, adding nothing to its base class.
 */
using FensaBex.Common;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ImageCacheService : ImageCacheServiceBase
    {

    }
}
