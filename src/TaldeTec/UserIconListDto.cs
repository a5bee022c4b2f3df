/*
 * Wraps a string-to-string dictionary in result and extends DtoInfo.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;

namespace TaldeTec
{
    //用户图标目录
    [Serializable]
    public class UserIconListDto : DtoInfo
    {
        public Dictionary<string,string> result;
    }
}
