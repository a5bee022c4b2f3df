/*
 * Keeps one selection marker visible among the parallel objs and selects arrays, which are matched
 * by index, and reports the chosen index through OnSelectIndex. Start applies DefaultIndex and
 * registers the click handlers, so DefaultIndex must be set before Start runs.
 */
using System;
using System.Threading.Tasks;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class CheckBox : MonoBehaviour
    {
        public Action<int> OnSelectIndex;
        private int defaultIndex;

        public int DefaultIndex 
        {
            get { return defaultIndex; }
            set { defaultIndex = value; }
        }
        public Transform[] objs;

        public Transform[] selects;

        public Image[] Icons;
        private void Start()
        {
            for (int i = 0; i < objs.Length;i++)
            {
                this.selects[i].gameObject.SetActive(i == this.defaultIndex);
                EventTriggerListener.Get(objs[i]).OnClick += this.OnClick;
            }
            OnSelectIndex?.Invoke(defaultIndex);
        }

        public async Task SetIcons(System.Collections.Generic.Dictionary<string, string> icons)
        {
            
            // Keys are 1-based strings, so key "1" fills Icons[0]; a missing key leaves that icon
            // unchanged, and each texture is awaited before the next load starts.
            for (int i = 1; i < Icons.Length + 1; i++)
            {
                if (icons.ContainsKey(i.ToString()))
                {
                    var tex =  await AssetCacheService.Instance.LoadTexture2DFromServer(icons[i.ToString()]);
                    UnityUtils.ChangeImageSprite(Icons[i-1],tex);                    
                }
            }
        }

        private void OnClick(GameObject obj)
        {
            for (int i = 0; i < this.objs.Length; i++)
            {
                // Clicks are matched by name, so objs that share a name are all marked and each
                // one raises OnSelectIndex.
                this.selects[i].gameObject.SetActive(this.objs[i].name == obj.name);
                if (this.objs[i].name == obj.name)
                {
                    OnSelectIndex?.Invoke(i);
                }
            }
        }

        public void SetIndex(int index)
        {
            for (int i = 0; i < this.objs.Length; i++)
            {
                // No range check is made: an index outside objs hides every marker but is still
                // reported.
                this.selects[i].gameObject.SetActive(i==index);
               
            }
            OnSelectIndex?.Invoke(index);
        }
      
    }
}
