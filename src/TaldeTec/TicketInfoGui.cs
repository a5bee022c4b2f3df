/*
 * Shows a ticket's public details (name, intro, terms text and image) for the ticket id passed as
 * the first argument. OnInitDataStart awaits GetTicketInfo, and the data is drawn later in
 * OnAppearEnd. Text heights are only known after layout, so a coroutine forces a rebuild. Over the
 * next three frames it resizes each text's parent, then the title's parent, to fit.
 */
using System.Collections;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
namespace TaldeTec
{
    /// <summary>
    /// 门票详情页
    /// </summary>
    public class TicketInfoGui : BaseGui
    {
        private RectTransform content;
        private Image image;
        private Text pactText;
        private Text infoText;
        private Text nameText;
        private RectTransform title;
        int ticketId;
        TicketService ticketService;
        TicketInfoDto ticketInfoDto;

        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            content = refs["Content"].GetComponent<RectTransform>();
            nameText = refs["Name"].GetComponent<Text>();
            image = refs["Image"].GetComponent<Image>();
            infoText = refs["Intro"].GetComponent<Text>();
            pactText = refs["Pact"].GetComponent<Text>();
            title = refs["Title"].GetComponent<RectTransform>();

            InitHeader(refs);
            ticketService = uFrameKernel.Container.Resolve<TicketService>();
        }

        private async void InitHeader(GameObjectRef refs)
        {
            (await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform)).Init(this,
             "门票详情", GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // A non-numeric first argument makes int.Parse throw.
            ticketId = int.Parse(args[0].ToString());
        }

        public override async void OnInitDataStart()
        {
            ticketInfoDto = await ticketService.GetTicketInfo(ticketId);
            base.OnInitDataStart();
        }

        public override void OnAppearEnd()
        {
            base.OnAppearEnd();
            // InitData reads ticketInfoDto, which OnInitDataStart fills, so this step relies on
            // that fetch having completed first.
            InitData();
        }

        private async void InitData()
        {
            nameText.text = ticketInfoDto.name;
            // 设置字体内容
            infoText.text = ticketInfoDto.intro;
            // Each fitter is applied right after its text changes, so the text rect has its new
            // height before the coroutine measures it.
            infoText.GetComponent<ContentSizeFitter>().SetLayoutVertical();
            pactText.text = ticketInfoDto.desc;
            pactText.GetComponent<ContentSizeFitter>().SetLayoutVertical();

            StartCoroutine(TestEnumerator());

            if (!string.IsNullOrEmpty(ticketInfoDto.image))
            {
                // 加载图片
                Texture2D texture = await AssetCacheService.Instance.LoadTexture2DFromServer(ticketInfoDto.image);
                UnityUtils.ChangeImageSprite(image, texture);
            }

        }

        private IEnumerator TestEnumerator()
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(infoText.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(pactText.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(title.transform.rectTransform());


            // Each wait lets the frame's layout settle before the next parent is measured.
            yield return new WaitForEndOfFrame();
            IntervalHeight(infoText.transform);

            yield return new WaitForEndOfFrame();
            IntervalHeight(pactText.transform);

            yield return new WaitForEndOfFrame();
            var size = title.transform.parent.rectTransform().sizeDelta;
            // The title parent's height is the title height minus its local y, plus half the
            // height of content's grandparent, minus 20. For example, title height 100, local y
            // -40 and grandparent height 600 give 100 + 40 + 300 - 20 = 420.
            title.transform.parent.rectTransform().sizeDelta = new Vector2(size.x, title.rectTransform().sizeDelta.y - title.transform.localPosition.y + content.transform.parent.parent.rectTransform().sizeDelta.y / 2 - 20);

        }

        private void IntervalHeight(Transform trans)
        {
            var size = trans.parent.rectTransform().sizeDelta;
            // The parent's height becomes the child's height minus the child's local y. A 200-high
            // text at local y -50 gives a parent of 250; only the height changes, and the width is
            // kept.
            trans.transform.parent.rectTransform().sizeDelta = new Vector2(size.x, trans.rectTransform().sizeDelta.y - trans.transform.localPosition.y);
        }

    }

}
