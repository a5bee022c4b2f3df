/*
 * Lets a user place numbered markers on the map and turn them into a route line. Input is read
 * only while IsWork is set. A right-click adds a marker. D turns the positions of the markers that
 * still exist into points divided by the map scale, draws them and stores them as a string in
 * SettingService.RouteLine. F flips a flag that SetWork applies to the place objects.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;
using ICSharpCode.SharpZipLib.Zip;
using uFrame;
using FensaBex;

public class RoutePosTool : MonoBehaviour
{
    public bool IsWork = false;
    public GameObject PosItem;
    public Transform ParentrTransform;
    public MapControl mapControl;
    public DrawLineByImage drawLineByImage;
    public GameObject UserPos;
    public GameObject[] Places;
    float curScale => mapControl != null ? mapControl.curScale : 0;

    private List<Vector2> directionPosList = new List<Vector2>();
    private List<Transform> posList = new List<Transform>();
    int index = 0;
    private bool isShow;

    /// <summary>
    /// Turning work mode on hides the user marker and shows or hides every place according to the
    /// current F toggle. Turning it off shows the user marker and leaves the places as they are.
    /// </summary>
    public void SetWork(bool isWork)
    {
        IsWork = isWork;
        UserPos.SetActive(!IsWork);
        if (!isWork)
            return;
        for(int i = 0; i < Places.Length; i++)
        { 
            Places[i].SetActive(isShow);
        }


    }
    // Update is called once per frame
    void Update()
    {
        if (!IsWork) return;
        if (Input.GetMouseButtonDown(1))
        {
            AddPos();
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            directionPosList.Clear();
            List<Transform> ss = new List<Transform>();
            for (int i = 0; i < posList.Count; i++)
            {
                // Markers destroyed since they were placed compare as false under Unity's object
                // check and are skipped.
                if (posList[i])
                {
                    ss.Add(posList[i]);

                }
            }

            for (int i = 0; i < ss.Count; i++)
            {
                Debugger.Log(ss[i].localPosition);
                // Dividing by the current map scale makes the points independent of zoom: at scale
                // 2, a marker at (100, 40) becomes (50, 20).
                Vector2 directionPos = (Vector2)ss[i].localPosition / (curScale * Vector2.one);
                Debugger.Log(directionPos);
                directionPosList.Add(directionPos);
            }
       


           drawLineByImage.SetNodeList(directionPosList,curScale,10000);

           SaveLine();

        }
        if(Input.GetKeyDown(KeyCode.F))
        {
            // The flag changes place visibility only on the next SetWork(true) call.
            isShow = !isShow;
        }

    }


    private void AddPos()
    {
        GameObject pos = GameObject.Instantiate(PosItem);
        pos.SetActive(true);
        pos.transform.SetParent(ParentrTransform,false);
        // Each marker after the first starts at the previous marker's position; the first keeps
        // the prefab's position.
        if(index!=0)
        {
            pos.transform.localPosition =posList[posList.Count-1].transform.localPosition;
        }
        posList.Add(pos.transform);
        index++;
        // Labels count from 1 in the order the markers were placed.
        pos.GetComponent<ToolDrawLinePos>().Order.text = index.ToString();
    }


    /// <summary>
    /// Joins the points as x,y pairs separated by |, so (1,2) and (3,4) give 1,2|3,4. An empty list
    /// gives an empty string.
    /// </summary>
    private void SaveLine()
    {

        string APIString = "";

        for (int i = 0; i < directionPosList.Count; i++)
        {
            if (i != directionPosList.Count - 1)
                APIString += string.Format("{0},{1}", directionPosList[i].x, directionPosList[i].y) + "|";
            else
                APIString += string.Format("{0},{1}", directionPosList[i].x, directionPosList[i].y);
        }



        Debugger.Log(APIString);
        SettingService.Instance.RouteLine = APIString;

    }


}
