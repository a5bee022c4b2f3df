/*
 * Plain data record for one AR scan entry: an id, an icon path, introduction text and a list of
 * pictures.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class ARScanDto 
    {
        public int Id;
        public string PathIcon; 
        public string Introduce;
        public List<string> Pictures;
    }
}
