/*
 * Shows a route's name, recommended time, like count and visit count. InitData sets the text
 * fields at once and starts SetNums. SetNums fetches the counts asynchronously and, for logged-in
 * users, records a visit before reading the visit total.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

public class RDName : LayoutBaseItem
{
    private RouteDto routeDto;

    private Text title;
    private Text intro;
    private Text selectNums;
    private Text likeNums;

    protected override void Start()
    {
        title = transform.Find("Name").GetComponent<Text>();
        intro = transform.Find("Intro").GetComponent<Text>();
        selectNums = transform.Find("SelectNums").GetComponent<Text>();
        likeNums = transform.Find("LikeNums").GetComponent<Text>();

    }
    // Update is called once per frame
    void Update()
    {
    }

    public void ResetData()
    {
        title.text = "";
        intro.text = "";
        selectNums.text = "";
        likeNums.text = "";

    }

    public void InitData(RouteService routeservice, RouteDto routeDto)
    {
        this.routeDto = routeDto;
        title.text = routeDto.Name;
        intro.text = routeDto.RecommendTime;
        selectNums.text = "";
        likeNums.text ="";
        SetNums();
    }

    public async void SetNums()
    {
        int likeNums = await LoveService.Instance.GetLoveNums(LoveType.Route, routeDto.Id);
        // Counts above 999 are shown as 999+, so 1000 shows 999+ while 999 shows 999.
        this.likeNums.text = $"{(likeNums > 999 ? "999+" : likeNums.ToString())}人赞过";
        // The visit is recorded before the total is read, so the read that follows can include
        // this user's visit.
        if (UserService.Instance.IsLogin())
        {
            await BrowseService.Instance.SetBrowse(BrowseType.Route, routeDto.Id);
        }

        int browseNums = await BrowseService.Instance.GetBrowseNum(BrowseType.Route, routeDto.Id);
        selectNums.text = $"{(browseNums > 999 ? "999+" : browseNums.ToString())}人走过";

    }

}
