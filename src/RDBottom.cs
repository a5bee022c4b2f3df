/*
 * Drives a bottom bar with comment and like counts, a like button, a comment button and a comment
 * input field, all found by child path in Start. InitData with arguments stores the target id and
 * types, then refreshes the counts from the comment and love services. The refresh runs again
 * after a successful like and whenever an UpdateNumsEvent_Send arrives for the same comment type.
 * Submitted text is published as a RouteCommentEvent_Send.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RDBottom : LayoutBaseItem
{
    private int typeId = 0;
    private CommentType commentType;
    private LoveType loveType;

    private Text commentsNumsText;
    private Text likeNumsText;
    private Image likeIcon;
    private InputField input;
    private int commentNums;
    private int likeNums;
    private GameObject likeBtn;
    private GameObject replyBtn;
    private const string LoveIconName = "Love";
    private const string UnLoveIconName = "UnLove";

    protected override void Start()
    {
        likeBtn = transform.Find("LikeBtn").gameObject;
        replyBtn = transform.Find("CommentBtn").gameObject;
        EventTriggerListener.Get(likeBtn).OnClick += OnClick;
        EventTriggerListener.Get(replyBtn).OnClick += OnClick;
        commentsNumsText = transform.Find("CommentBtn/Num").GetComponent<Text>();
        likeNumsText = transform.Find("LikeBtn/Num").GetComponent<Text>();
        likeIcon = transform.Find("LikeBtn/Icon").GetComponent<Image>();
        input = transform.Find("InputField").GetComponent<InputField>();
        input.onEndEdit.AddListener(OnEndEdit);
        // The subscription is tied to this component's lifetime by AddTo. It refreshes only when
        // the event's comment type matches the one stored by InitData.
        MessageBrokerExtensions.ReceiveEvent<UpdateNumsEvent_Send>(MessageBrokerExtensions.Singer).Subscribe(x =>
        {
            if (x.CommentType == this.commentType)
            {
                this.InitData();
            }
        }).AddTo(this);
    }

    /// <summary>
    /// routeservice is not used; only the id and the two types are kept for later refreshes.
    /// </summary>
    public void InitData(RouteService routeservice, int id, CommentType commentType, LoveType loveType)
    {
        typeId = id;
        this.commentType = commentType;
        this.loveType = loveType;
        InitData();
    }


    void OnEndEdit(string arg)
    {
        // Text is published only when the touch keyboard reports Done and the text is not empty;
        // the field is then cleared.
        if (input.touchScreenKeyboard.status == TouchScreenKeyboard.Status.Done && !string.IsNullOrEmpty(arg))
        {
            MessageBrokerExtensions.PublishEvent(MessageBrokerExtensions.Singer, new RouteCommentEvent_Send() { RouteId = typeId, Comment = arg, CommentType = this.commentType });
            this.input.text = "";
        }
    }

    /// <summary>
    /// This is async void, so callers cannot await it. The comment count, like state and like count
    /// are fetched one after another, and each label updates as its value arrives.
    /// </summary>
    public async void InitData()
    {
        commentNums = await CommentService.Instance.GetCommentNums(commentType, typeId);
        commentsNumsText.text = commentNums.ToString();
        if (UserService.Instance.IsLogin())
        {
            bool isLove = await LoveService.Instance.GetLove(loveType, typeId);
            ShowIcon(likeIcon, isLove ? LoveIconName : UnLoveIconName);
            likeNumsText.color = isLove ? Color.red : Color.black;
        }
        else
        {
            ShowIcon(likeIcon, UnLoveIconName);
            likeNumsText.color = Color.black;
        }
        likeNums = await LoveService.Instance.GetLoveNums(loveType, typeId);
        // Counts of 999 or more are shown as "999+".
        if (likeNums >= 999)
        {
            likeNumsText.text = "999+";
        }
        else
        {
            likeNumsText.text = likeNums.ToString();
        }
    }

    private void OnClick(GameObject obj)
    {
        if (obj == this.likeBtn)
        {
            AddLike();
        }
        else if (obj == this.replyBtn)
        {
            // The comments window is opened with Route types whatever commentType was stored.
            GuiManager.Instance.Open<CommentsGui>(CommentType.Route, LoveType.Route, this.typeId);
        }
    }

    private async void ShowIcon(Image image, string imageName)
    {
        Texture2D texture2D = await ResourceService.Instance.LoadTexture2DAsync(imageName);
        image.ChangeImageSprite(texture2D);
    }

    async void AddLike()
    {
        // The counts and icon are refreshed only when SetLove returns true.
        if (await LoveService.Instance.SetLove(loveType, typeId))
        {
            InitData(); 
        }
    }
}
