/*
 * Test driver for a TableView on the same GameObject: it registers a row callback that renames
 * each row object to its index, plus an empty click handler, and then calls InitList with
 * viewCount.
 */
using UnityEngine;
using static FensaBex.Common.Delegates;

namespace FensaBex.Common
{
    public class TableViewTest : MonoBehaviour
    {
        TableView tableView;
        public int viewCount = 4;
        // Use this for initialization
        void Start()
        {
            tableView = gameObject.GetComponent<TableView>();
            tableView.SetItemCallBack = new NotifierGoInt(ItemCall);
            tableView.SetOnClickBack = new NotifierGoInt(OnClick);

            tableView.InitList(viewCount);

        }

        void ItemCall(GameObject go,int index){
            go.name = index.ToString();
        }

        void OnClick(GameObject go,int index){

        }

        // Update is called once per frame
        void Update()
        {
            
        }
    }
}
